/*
 * Shows a settings dialog whose editors are bound to columns of one settings row. The binding
 * source is the row table's DefaultView, and updates use OnPropertyChanged, so each edit is
 * written into the model as soon as the control's value changes. Visible and Enabled states are
 * bound instead to properties of a controller built on the same model. The skin gallery works in a
 * loop: a click writes the Skin column, and the model's SettingsChanged event then checks the
 * matching gallery item. Focusing a control shows help text keyed by its bound column name, and
 * the page reset buttons gather the same column names and ask the model to reload defaults for
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using AnalyzerInterface;
using EvleLin.Properties;
using EvleLin.Utils;

namespace EvleLin.Controls.SettingsControl {
    public partial class SettingsForm : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Source of the settings row that every data binding, reset and skin change goes through.
        /// </summary>
        private readonly ISettingsDataModel _model;
        /// <summary>
        /// Supplies the boolean properties bound to Visible and Enabled below; it is created from
        /// the same model, so it reads the same row the editors write.
        /// </summary>
        private readonly ISettingsControlController _controller;

        public ISettingsDataModel SettingsModel { get { return _model; } }

        /// <summary>
        /// InitializeComponent must run first because every statement below touches
        /// designer-created controls. The combos are filled before BindControls runs, and the focus
        /// handlers are attached last.
        /// </summary>
        public SettingsForm(ISettingsDataModel model) {
            InitializeComponent();
            _model = model;
            _controller = new SettingsControlController(_model);

            // fill combos
            Utilities.FillComboWithEnum<PricingModelId>(icbPricingModel);
            Utilities.FillComboWithEnum<DateRangeTypeId>(icbDateRange);
            Utilities.FillComboWithEnum<OptionVolatilityTypeId>(icbOptionVolSource);
            Utilities.FillComboWithEnum<UpdateRate>(icbPriceUpdating);
            Utilities.FillComboWithEnum<InterestRateTypeId>(icbInterestRateType);
            Utilities.FillComboWithEnum<PriceFormatType>(icbFracPricesFormat);
            Utilities.FillComboWithEnum<ExpectedMoveCalculation>(icbExpectedMoveCalc);
            Utilities.FillComboWithEnum<NumPlotsType>(icbNumPlots);
            Utilities.FillComboWithEnum<ProxFutures>(icbMaxFutures);
            // Both decimal-place combos offer only the ints 2, 3 and 4, which become the values
            // written to the ProbDecimals and GreeksDecimals columns through the bindings.
            cbPlacesForGreeks.Properties.Items.AddRange(new[] { 2, 3, 4 });
            cbPlacesForProb.Properties.Items.AddRange(new[] { 2, 3, 4 });

            // gallery control
            SetSkinGalleryCheck(_model.SettingsRow.Skin);
            // Gallery clicks are the only path from the UI to the Skin column; the reverse path is
            // _model_SettingsChanged.
            galleryControlSkins.Gallery.ItemClick += Gallery_ItemClick;

            // model event
            _model.SettingsChanged += _model_SettingsChanged;

            // bind to the model
            BindControls();

            //Attach the "GotFocus" event handler to a method

            foreach (XtraTabPage Page in xtraTabControl1.TabPages) {
                // Only direct children of each tab page get the handler, the same set
                // ResetPageDefaults scans, so a control nested inside a panel on a page neither
                // shows help nor takes part in a page reset.
                foreach (Control ctl in Page.Controls) {
                    ctl.GotFocus += Ctl_GotFocus;
                }
            }
        }

        /// <summary>
        /// Shows help for the focused control by looking up a resource string whose key is the
        /// bound column name; for example, focusing spinBarsBack looks up the key equal to the
        /// BarsBack column name. Controller bindings are skipped because their source is not a
        /// DataView.
        /// </summary>
        private void Ctl_GotFocus(Object sender, EventArgs e) {
            //Loop through the Control bindings and show the help text of the bound setting
            foreach (Binding bind in ((Control)sender).DataBindings) {
                // Only bindings to settingsView count, which separates setting columns from the
                // controller's Visible and Enabled bindings on the same control.
                if (bind.DataSource is DataView) {
                    if (!string.IsNullOrEmpty(bind.BindingMemberInfo.BindingField)) {

                        string tip = Properties.Resources.ResourceManager.GetString(
                                     bind.BindingMemberInfo.BindingField);

                        // A missing resource clears the label instead of leaving the previous
                        // control's help text on screen.
                        lblHelp.Text = (!string.IsNullOrEmpty(tip)) ? tip : "";
                    }
                }
            }

        }

        /// <summary>
        /// Collects the column names bound to the page's direct child controls and hands them to
        /// the model to restore defaults for just those columns. Controls bound only to the
        /// controller add nothing, and a control with two DataView bindings would add two names.
        /// </summary>
        private void ResetPageDefaults(DevExpress.XtraTab.XtraTabPage page) {
            var lst = new List<string>();
            foreach (Control ctl in page.Controls) {
                foreach (Binding bind in ctl.DataBindings) {
                    if (bind.DataSource is DataView) {
                        var info = bind.BindingMemberInfo;
                        if (!string.IsNullOrEmpty(info.BindingField)) {
                            lst.Add(info.BindingField);
                        }
                    }
                }
            }
            // The new values come back to the editors through their OnPropertyChanged bindings,
            // and a Skin change would also reach the gallery through SettingsChanged.
            _model.LoadDefaultSettings(lst.ToArray());
        }

        /// <summary>
        /// A null column means the whole row changed, so the skin check is refreshed then as well
        /// as when just the Skin column changed. Other columns need no handling here because the
        /// bindings update their editors.
        /// </summary>
        private void _model_SettingsChanged(object sender, DataColumn col) {
            var all = col == null;
            SettingsDataSet.SettingsRow row = _model.SettingsRow;
            var dataTable = row.Table as SettingsDataSet.SettingsDataTable;
            if (all || col.ColumnName == dataTable.SkinColumn.ColumnName)
                SetSkinGalleryCheck(row.Skin);
        }

        private void Gallery_ItemClick(object sender, GalleryItemClickEventArgs e) {
            // The item caption is stored as the skin name, so captions must match the strings
            // SetSkinGalleryCheck compares against.
            _model.SettingsRow.Skin = e.Item.Caption;
        }

        /// <summary>
        /// Searches only the first gallery group and checks the first item whose caption equals the
        /// skin name exactly, using case-sensitive string equality. If no caption matches, nothing
        /// is checked or changed.
        /// </summary>
        private void SetSkinGalleryCheck(string skin) {
            foreach (GalleryItem item in galleryControlSkins.Gallery.Groups[0].Items) {
                if (item.Caption == skin) {
                    item.Checked = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Each control's bindings are cleared before being added, so calling this again does not
        /// stack duplicate bindings. WinForms rejects a second binding to the same property. Every
        /// binding turns formatting off and writes back on each property change rather than on
        /// validation.
        /// </summary>
        private void BindControls() {
            var table = _model.SettingsRow.Table as SettingsDataSet.SettingsDataTable;

            // Binding to the table's DataView rather than to the row is what lets Ctl_GotFocus and
            // ResetPageDefaults recognise setting bindings by their DataView source.
            var settingsView = _model.SettingsRow.Table.DefaultView;
            cbxFontSize.DataBindings.Clear();
            cbxFontSize.DataBindings.Add("EditValue", settingsView, table.FontColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            icbFracPricesFormat.DataBindings.Clear();
            icbFracPricesFormat.DataBindings.Add("EditValue", settingsView, table.FractionsAsDecimalsColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            spinMRUSymbols.DataBindings.Clear();
            spinMRUSymbols.DataBindings.Add("EditValue", settingsView, table.SymbolSelectorMruSizeColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            chkUseMidAsPrice.DataBindings.Clear();
            chkUseMidAsPrice.DataBindings.Add("Checked", settingsView, table.UseMidAsPriceColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            icbPricingModel.DataBindings.Clear();
            icbPricingModel.DataBindings.Add("EditValue", settingsView, table.PricingModelColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            icbInterestRateType.DataBindings.Clear();
            icbInterestRateType.DataBindings.Add("EditValue", settingsView, table.InterestRateTypeColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            spinInterestRateValue.DataBindings.Clear();
            // The fixed-rate spinner keeps two bindings: Visible comes from the controller and
            // EditValue from the row. Clear runs once before both, so neither binding removes the
            // other.
            spinInterestRateValue.DataBindings.Add("Visible", _controller, "InterestRateFixedValueEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);
            spinInterestRateValue.DataBindings.Add("EditValue", settingsView,
                table.InterestRateFixedValueColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            edAutoIterestRate.DataBindings.Clear();
            // The auto-rate editor follows the same pattern, with its visibility taken from
            // InterestRateAutoValueEnabled.
            edAutoIterestRate.DataBindings.Add("Visible", _controller, "InterestRateAutoValueEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);
            edAutoIterestRate.DataBindings.Add("EditValue", settingsView, table.InterestRateAutoValueColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            icbOptionVolSource.DataBindings.Clear();
            icbOptionVolSource.DataBindings.Add("EditValue", settingsView, table.OptVolatilityTypeColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            spinBarsBack.DataBindings.Clear();
            spinBarsBack.DataBindings.Add("EditValue", settingsView, table.BarsBackColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);

            // graph
            icbNumPlots.DataBindings.Clear();
            icbNumPlots.DataBindings.Add("EditValue", settingsView, table.NumPlotsColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);

            colorEditPlot1.DataBindings.Clear();
            // Each plot has a color editor, a date track bar and three labels. All five share one
            // controller flag, so enabling or disabling a plot applies to its whole row of
            // controls.
            colorEditPlot1.DataBindings.Add("EditValue", settingsView, table.Plot1ColorColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            colorEditPlot1.DataBindings.Add("Enabled", _controller, "Plot1Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            track1Date.DataBindings.Clear();
            // Track bars expose Value rather than EditValue, so the plot date column binds to that
            // property.
            track1Date.DataBindings.Add("Value", settingsView, table.Plot1DateColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            track1Date.DataBindings.Add("Enabled", _controller, "Plot1Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            labelColor1.DataBindings.Clear();
            labelColor1.DataBindings.Add("Enabled", _controller, "Plot1Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            labelDate1.DataBindings.Clear();
            labelDate1.DataBindings.Add("Enabled", _controller, "Plot1Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            labelPlot1.DataBindings.Clear();
            labelPlot1.DataBindings.Add("Enabled", _controller, "Plot1Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            colorEditPlot2.DataBindings.Clear();
            // Plot 2 repeats plot 1's layout, gated by Plot2Enabled.
            colorEditPlot2.DataBindings.Add("EditValue", settingsView, table.Plot2ColorColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            colorEditPlot2.DataBindings.Add("Enabled", _controller, "Plot2Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            track2Date.DataBindings.Clear();
            track2Date.DataBindings.Add("Value", settingsView, table.Plot2DateColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            track2Date.DataBindings.Add("Enabled", _controller, "Plot2Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            labelColor2.DataBindings.Clear();
            labelColor2.DataBindings.Add("Enabled", _controller, "Plot2Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            labelDate2.DataBindings.Clear();
            labelDate2.DataBindings.Add("Enabled", _controller, "Plot2Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            labelPlot2.DataBindings.Clear();
            labelPlot2.DataBindings.Add("Enabled", _controller, "Plot2Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            colorEditPlot3.DataBindings.Clear();
            // Plot 3 repeats the layout, gated by Plot3Enabled.
            colorEditPlot3.DataBindings.Add("EditValue", settingsView, table.Plot3ColorColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            colorEditPlot3.DataBindings.Add("Enabled", _controller, "Plot3Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            track3Date.DataBindings.Clear();
            track3Date.DataBindings.Add("Value", settingsView, table.Plot3DateColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            track3Date.DataBindings.Add("Enabled", _controller, "Plot3Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            labelColor3.DataBindings.Clear();
            labelColor3.DataBindings.Add("Enabled", _controller, "Plot3Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            labelDate3.DataBindings.Clear();
            labelDate3.DataBindings.Add("Enabled", _controller, "Plot3Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            labelPlot3.DataBindings.Clear();
            labelPlot3.DataBindings.Add("Enabled", _controller, "Plot3Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            colorEditPlot4.DataBindings.Clear();
            // Plot 4 repeats the layout, gated by Plot4Enabled.
            colorEditPlot4.DataBindings.Add("EditValue", settingsView, table.Plot4ColorColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            colorEditPlot4.DataBindings.Add("Enabled", _controller, "Plot4Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            track4Date.DataBindings.Clear();
            track4Date.DataBindings.Add("Value", settingsView, table.Plot4DateColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            track4Date.DataBindings.Add("Enabled", _controller, "Plot4Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            labelColor4.DataBindings.Clear();
            labelColor4.DataBindings.Add("Enabled", _controller, "Plot4Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            labelDate4.DataBindings.Clear();
            labelDate4.DataBindings.Add("Enabled", _controller, "Plot4Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);
            labelPlot4.DataBindings.Clear();
            labelPlot4.DataBindings.Add("Enabled", _controller, "Plot4Enabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            dateEditTo.DataBindings.Clear();
            // The From and To date editors share GraphFromToEnabled, so the controller decides
            // whether a custom range can be typed.
            dateEditTo.DataBindings.Add("EditValue", settingsView, table.DateToColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            dateEditTo.DataBindings.Add("Enabled", _controller, "GraphFromToEnabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            dateEditFrom.DataBindings.Clear();
            dateEditFrom.DataBindings.Add("EditValue", settingsView, table.DateFromColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            dateEditFrom.DataBindings.Add("Enabled", _controller, "GraphFromToEnabled", false,
                DataSourceUpdateMode.OnPropertyChanged);

            icbDateRange.DataBindings.Clear();
            // The date range type has only an EditValue binding; no Enabled binding is attached to
            // it here.
            icbDateRange.DataBindings.Add("EditValue", settingsView, table.DateRangeTypeColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);

            // option chains
            cbPlacesForProb.DataBindings.Clear();
            // These combos hold ints from the 2 to 4 list filled in the constructor, and the
            // chosen one is written to the decimals column.
            cbPlacesForProb.DataBindings.Add("EditValue", settingsView, table.ProbDecimalsColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            cbPlacesForGreeks.DataBindings.Clear();
            cbPlacesForGreeks.DataBindings.Add("EditValue", settingsView, table.GreeksDecimalsColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            icbMaxFutures.DataBindings.Clear();
            icbMaxFutures.DataBindings.Add("EditValue", settingsView, table.ProximityOnFuturesColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            icbPriceUpdating.DataBindings.Clear();
            icbPriceUpdating.DataBindings.Add("EditValue", settingsView, table.UpdateRateColumn.ColumnName, false,
                DataSourceUpdateMode.OnPropertyChanged);
            icbExpectedMoveCalc.DataBindings.Clear();
            icbExpectedMoveCalc.DataBindings.Add("EditValue", settingsView,
                table.ExpectedMoveCalculationModeColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);

            // other
            ckeckShowQtyMult.DataBindings.Clear();
            // These check editors bind EditValue, while chkUseMidAsPrice binds Checked; either way
            // the row column receives the editor's value.
            ckeckShowQtyMult.DataBindings.Add("EditValue", settingsView, table.ShowQuantityMultiplierColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
            chkFuturesData.DataBindings.Clear();
            chkFuturesData.DataBindings.Add("EditValue", settingsView, table.ShowFuturesDataColumn.ColumnName,
                false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void btnResetDefaults_Click(object sender, EventArgs e) {
            // Resetting everything is left to the model; the form only forwards the click.
            _model.InvokeResetAll();
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            _model.InvokeHelp();
        }

        private void btnResetCommon_Click(object sender, EventArgs e) {
            // Each page reset button resets xtraTabControl1.SelectedTabPage, not a page fixed in
            // code, so all four handlers behave the same and act on whichever tab is showing.
            ResetPageDefaults(xtraTabControl1.SelectedTabPage);
        }

        private void btnResetGraph_Click(object sender, EventArgs e) {
            ResetPageDefaults(xtraTabControl1.SelectedTabPage);
        }

        private void btnResetChains_Click(object sender, EventArgs e) {
            ResetPageDefaults(xtraTabControl1.SelectedTabPage);
        }

        private void btnResetOrder_Click(object sender, EventArgs e) {
            ResetPageDefaults(xtraTabControl1.SelectedTabPage);
        }

        private void btnResetLayout_Click(object sender, EventArgs e) {
            // Layout reset goes to the model and does not scan any page's bindings.
            _model.InvokeResetLayout();
        }
    }
}
