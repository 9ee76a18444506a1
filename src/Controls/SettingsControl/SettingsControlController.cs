/*
 * Turns the settings model's current values into enable flags and label text that a bound view
 * watches through property-change notifications. The constructor runs the change handler once with
 * a null column to set every flag, then subscribes so later model changes keep them in step. A
 * null column refreshes all groups, while a named column refreshes only the group that depends on
 * it. Each property raises PropertyChanged only when its value actually changes.
 */
using System.Data;
using AnalyzerInterface;

namespace EvleLin.Controls.SettingsControl
{
    public class SettingsControlController : NotifyPropertyChangeImpl, ISettingsControlController
    {
        /// <summary>
        /// Supplies SettingsRow and the SettingsChanged event that drives every property below.
        /// </summary>
        private readonly ISettingsDataModel _model;

        public SettingsControlController(ISettingsDataModel model)
        {
            _model = model;

            // Called once before subscribing, with a null column, so all flags and texts match the
            // row from the start.
            _model_SettingsChanged(_model, null);
            _model.SettingsChanged += _model_SettingsChanged;
        }

        #region UI Bindable Properties
        private bool _interestRateFixedValueEnabled;
        private bool _interestRateAutoValueEnabled;
        private bool _graphFromEnabled;
        private bool _plot3Enabled;
        private bool _plot4Enabled;
        /// <summary>
        /// Plots 1 and 2 start enabled and 3 and 4 disabled, but the initial handler call
        /// overwrites all four from NumPlots.
        /// </summary>
        private bool _plot1Enabled = true;
        private bool _plot2Enabled = true;

        private string _graphFromText = "";
        private string _graphToText = "";


        /// <summary>
        /// col is null after bulk loads and resets, and is a specific column after a single edit;
        /// matching is by ColumnName.
        /// </summary>
        private void _model_SettingsChanged(object sender, DataColumn col)
        {
            var allCols = col == null;
            var row = _model.SettingsRow;
            var tab = row.Table as SettingsDataSet.SettingsDataTable;

            // For example, NumPlots = 2 enables plots 1 and 2 and disables 3 and 4; 0 or less
            // disables all four.
            if (allCols || col.ColumnName == tab.NumPlotsColumn.ColumnName)
            {
                var np = _model.SettingsRow.NumPlots;
                Plot1Enabled = np > 0;
                Plot2Enabled = np > 1;
                Plot3Enabled = np > 2;
                Plot4Enabled = np > 3;
            }

            // Only Custom enables the from/to inputs. The two Earliest modes show fixed labels,
            // Custom shows the row's dates in the current culture's short date format, and any
            // other type leaves the labels as they were.
            if (allCols || col.ColumnName == tab.DateRangeTypeColumn.ColumnName)
            {
                var drt = (DateRangeTypeId)_model.SettingsRow.DateRangeType;
                GraphFromToEnabled = drt == DateRangeTypeId.Custom;
                if (drt == DateRangeTypeId.Earliest_Latest)
                {
                    GraphFromText = "Now";
                    GraphToText = "Earliest Exp";
                }
                else if (drt == DateRangeTypeId.Earliest_Furthest)
                {
                    GraphFromText = "Now";
                    GraphToText = "Latest Exp";
                }
                if (drt == DateRangeTypeId.Custom)
                {
                    GraphFromText = row.DateFrom.ToShortDateString();
                    GraphToText   = row.DateTo.ToShortDateString();
                }
            }

            // Any type other than Fixed or SpreadsAutomation disables both interest-rate inputs.
            if (allCols || col.ColumnName == tab.InterestRateTypeColumn.ColumnName)
            {
                var irt = (InterestRateTypeId)_model.SettingsRow.InterestRateType;
                InterestRateFixedValueEnabled = irt == InterestRateTypeId.Fixed;
                InterestRateAutoValueEnabled = irt == InterestRateTypeId.SpreadsAutomation;
            }
        }

        /// <summary>
        /// Every setter in this region follows the same pattern: an equal value returns early, so
        /// bindings get no redundant PropertyChanged.
        /// </summary>
        public bool GraphFromToEnabled
        {
            get { return _graphFromEnabled; }
            set
            {
                if (value == _graphFromEnabled) return;
                _graphFromEnabled = value;
                RaisePropertyChanged(nameof(GraphFromToEnabled));
            }
        }

        /// <summary>
        /// Compared by string value, so setting the same text again raises nothing.
        /// </summary>
        public string GraphFromText
        {
            get { return _graphFromText; }
            set
            {
                if (value == _graphFromText) return;
                _graphFromText = value;
                RaisePropertyChanged(nameof(GraphFromText));
            }
        }

        public string GraphToText
        {
            get { return _graphToText; }
            set
            {
                if (value == _graphToText) return;
                _graphToText = value;
                RaisePropertyChanged(nameof(GraphToText));
            }
        }

        public bool InterestRateFixedValueEnabled
        {
            get { return _interestRateFixedValueEnabled; }
            set
            {
                if (value == _interestRateFixedValueEnabled) return;
                _interestRateFixedValueEnabled = value;
                RaisePropertyChanged(nameof(InterestRateFixedValueEnabled));
            }
        }

        public bool InterestRateAutoValueEnabled
        {
            get { return _interestRateAutoValueEnabled; }
            set
            {
                if (value == _interestRateAutoValueEnabled) return;
                _interestRateAutoValueEnabled = value;
                RaisePropertyChanged(nameof(InterestRateAutoValueEnabled));
            }
        }

        public bool Plot1Enabled
        {
            get { return _plot1Enabled; }
            set
            {
                if (value == _plot1Enabled) return;
                _plot1Enabled = value;
                RaisePropertyChanged(nameof(Plot1Enabled));
            }
        }

        public bool Plot2Enabled
        {
            get { return _plot2Enabled; }
            set
            {
                if (value == _plot2Enabled) return;
                _plot2Enabled = value;
                RaisePropertyChanged(nameof(Plot2Enabled));
            }
        }

        public bool Plot3Enabled
        {
            get { return _plot3Enabled; }
            set
            {
                if (value == _plot3Enabled) return;
                _plot3Enabled = value;
                RaisePropertyChanged(nameof(Plot3Enabled));
            }
        }

        public bool Plot4Enabled
        {
            get { return _plot4Enabled; }
            set
            {
                if (value == _plot4Enabled) return;
                _plot4Enabled = value;
                RaisePropertyChanged(nameof(Plot4Enabled));
            }
        }
        #endregion
    }
}
