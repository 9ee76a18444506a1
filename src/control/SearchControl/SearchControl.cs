/*
 * A search panel that collects option-strategy search settings through data-bound editors, starts
 * a search by raising an event on its data model, and shows the ranked results in a master/detail
 * grid. The constructor runs InitializeComponent, then SetFormats, and then, outside the designer
 * only, it creates the data model, hooks the grid events, binds the grid and editors to the model,
 * and builds the column manager. The model must exist before BindControls runs, because
 * BindControls returns without binding anything when DataModel is null. The Run button raises the
 * search only after CheckEndingDate accepts the closing date. EndSearch then re-styles the price
 * columns from the first result, and the layout calls pass through to the column manager.
 */
using AnalyzerInterface;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.ControlExtensions;
using EvleLin.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvleLin.Controls.SearchControl
{
    public class SearchControl : XtraUserControl, ISearchControlInterface
    {
        /// <summary>
        /// Assigned last in the constructor and only outside design mode, so it stays null in the
        /// designer; every member that uses it checks for null first.
        /// </summary>
        private GridColumnManager _columnManager;
        private IDXMenuManager _mmgr;

        /// <summary>
        /// The handle is not stored here; a value set while the column manager is null is dropped,
        /// not applied later.
        /// </summary>
        public IntPtr AppWindowHandle
        {
            set
            {
                if (_columnManager != null)
                {
                    _columnManager.AppWindowHandle = value;
                }
            }
        }

        /// <summary>
        /// Set once in the constructor, outside design mode, so it is null in the designer. Every
        /// binding and grid data source below reads from this model.
        /// </summary>
        public ISearchControlDataModel DataModel { get; internal set; }

        /// <summary>
        /// set the formats
        /// </summary>
        private void SetFormats()
        {
            // grid columns
            colRewardRiskRatio.DisplayFormat.FormatString = "#,0.00";
            // These run after InitializeComponent and replace the designer's format strings. In a
            // .NET custom format '%' multiplies by 100, so 0.65 shows as "65 %", whereas the
            // designer's "{0:0} %" would show 0.65 as "1 %".
            colProbOfProfit.DisplayFormat.FormatString = "0 %";
            colDelta.DisplayFormat.FormatString = "#,0.00";
            colGamma.DisplayFormat.FormatString = "#,0.00";
            colProbabilityOfLoss.DisplayFormat.FormatString = "0 %";
            colQty.DisplayFormat.FormatString = "n0";
            colRho.DisplayFormat.FormatString = "#,0.00";
            colTheta.DisplayFormat.FormatString = "#,0.00";
            colVega.DisplayFormat.FormatString = "#,0.00";
            colProbWeightedAveProfit.DisplayFormat.FormatString = "#,0.00";
            colExpectedProfit.DisplayFormat.FormatString = "#,0.00";
            colProbWeightedAveLoss.DisplayFormat.FormatString = "#,0.00";
            colExpectedLoss.DisplayFormat.FormatString = "#,0.00";
            colMathematicalAdvantage.DisplayFormat.FormatString = "#,0.00";
            // One decimal after scaling by 100: 0.125 shows as "12.5 %".
            colProjectedPricePctReturn.DisplayFormat.FormatString = "0.0 %";

            // boxes
            this.cbNumResults.Properties.DisplayFormat.FormatString = "N000";
            // In "N000" the precision digits read as zero decimals, so 25000 shows as "25,000"
            // with no fraction.
            this.cbNumResults.Properties.EditFormat.FormatString = "N000";
            this.textEditCapital.Properties.DisplayFormat.FormatString = "N000";
            this.textEditCapital.Properties.EditFormat.FormatString = "N000";
            // The designer sets UseMaskAsDisplayFormat on this spinner, so its P2 mask, not this
            // string, decides what is shown.
            this.spinEditPrice.Properties.DisplayFormat.FormatString = "##%";
            this.spinEditPrice.Properties.EditFormat.FormatString = "##%";
            // "N00" keeps the strike interval a whole number, matching IsFloatValue = false in the
            // designer.
            this.spinEditSpreadWidth.Properties.Mask.EditMask = "N00";
            this.spinEditStockVolatility.Properties.Mask.EditMask = "P2";
            this.spinEditPrice.Properties.Mask.EditMask = "P2";
            

        }
        /// <summary>
        /// Installs one price formatter, chosen by the base code, as both the IFormatProvider and
        /// the format string of the four price and result columns. This replaces their designer
        /// formats. The only shown caller, EndSearch, always passes a code, so the default argument
        /// is not used there.
        /// </summary>
        private void SetDynamicFormats(short BaseCode = 109)
        {

            // The same formatter instance is shared by all four columns below.
            IPriceFormatter fmt = FormattersFactory.GetPriceFormatterCR(BaseCode);

            this.colMktPrice.DisplayFormat.FormatType = FormatType.Custom;
            this.colMktPrice.DisplayFormat.Format = fmt as IFormatProvider;
            this.colMktPrice.DisplayFormat.FormatString = fmt.FormatString;

            this.colProjectedPrice.DisplayFormat.FormatType = FormatType.Custom;
            this.colProjectedPrice.DisplayFormat.Format = fmt as IFormatProvider;
            this.colProjectedPrice.DisplayFormat.FormatString = fmt.FormatString;

            this.colProjectedProfit.DisplayFormat.FormatType = FormatType.Custom;
            this.colProjectedProfit.DisplayFormat.Format = fmt as IFormatProvider;
            this.colProjectedProfit.DisplayFormat.FormatString = fmt.FormatString;

            this.colExpectedResult.DisplayFormat.FormatType = FormatType.Custom;
            this.colExpectedResult.DisplayFormat.Format = fmt as IFormatProvider;
            this.colExpectedResult.DisplayFormat.FormatString = fmt.FormatString;
        }
        /// <summary>
        /// The order matters here: the designer builds the controls first, SetFormats overwrites
        /// their formats, and everything after the design-mode check needs live data.
        /// </summary>
        public SearchControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, or the designer's format strings would override
            // these.
            SetFormats();

            // In the designer the control stops here, with no data model, handlers, bindings or
            // column manager. This is why DataModel and _columnManager can be null.
            if (this.DesignMode) { return; }

            // The bold header font is built from the current header font, so its family and size
            // are kept.
            this.gridView1.Appearance.HeaderPanel.Font = new Font(this.gridView1.Appearance.HeaderPanel.Font, this.gridView1.Appearance.HeaderPanel.Font.Style | FontStyle.Bold);
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;

            // Created before any binding below, because the data source, the settings and the
            // generated info all come from this object.
            DataModel = new SearchControlDataModel(this);
            // Supplies the view used for each expanded master row. Its handlers are copied to
            // those views, so the handlers below also fire for detail rows.
            this.gridView1.MasterRowGetLevelDefaultView += this.gridView1_MasterRowGetLevelDefaultView;
            this.gridView1.CustomRowCellEdit += this.gridView1_CustomRowCellEdit;
            this.gridView1.ShowingEditor += this.gridView1_ShowingEditor;
            this.gridView1.RowCellStyle += this.gridView1_RowCellStyle;

            // Bind to m_datamodel
            this.gridControl1.DataSource = DataModel.DataSource;
            // The copy button is a repository item shown only in the copy column, and only on
            // parent rows (see gridView1_CustomRowCellEdit).
            this.ri_btnCopy.ButtonClick += this.ri_btnCopy_ButtonClick;
            // Run goes through the date check before the model is asked to search.
            this.ButtonRun.Click += this.ButtonRun_Click;
            
            // fill combos
            FillComboWithEnum<RankingField>(this.cbRankBy.Properties);

            // Bind Search Parameter Controls
            BindControls(this.DataModel.Settings);

            // set this for new searches right ALWAYS no matter what
            this.dateEditEndingDate.Enter += new EventHandler((o, e) => { CheckEndingDate();  });

            // Create Grid Column Manager
            _columnManager = new GridColumnManager(this.gridView1,
                new SearchGridCustomization(this.gridView1, AnalyzerInterface.HelpConstants.ActivePanelEnum.Search)
                );
        }

        /// <summary>
        /// Tints only the strategy and description cells, by the row's side. Short sides are
        /// blended 40% toward the sell colour, long sides 40% toward the buy colour, and mixed rows
        /// are shaded by 0.2. Any other side keeps its colour.
        /// </summary>
        void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var dom = sender as GridView;
            if (e.Column.FieldName == this.colStrategy.FieldName
                || (e.Column.FieldName == this.colDescription.FieldName))
            {
                // Rows that are not ISearchDataRow, such as rows without a data object, keep the
                // default appearance.
                var row = dom.GetRow(e.RowHandle) as ISearchDataRow;
                if (row == null) return;

                switch (row.Side)
                {
                    case Side.Short:
                    case Side.SyntheticShort:
                        // The blend starts from the cell's current back colour, so alternating or
                        // selected row colours still show through the tint.
                        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.SellColor, 0.4f);
                        break;

                    case Side.Long:
                    case Side.SyntheticLong:
                        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.BuyColor, 0.4f);
                        break;

                    case Side.Mixed:
                        e.Appearance.BackColor = ColorHelper.Shade(e.Appearance.BackColor, 0.2f);
                        break;
                }
            }
        }

        /// <summary>
        /// Nudges the bound closing date by one tick, then rejects any date whose day is today or
        /// earlier. For example, if today is the 10th and the setting is the 10th at 16:00, it is
        /// reset to the 11th at the current time, an error box is shown and logged, and false stops
        /// a Run. When the editor gets focus the result is ignored, so there it only resets the
        /// date.
        /// </summary>
        bool CheckEndingDate()
        {
            // add a tick to this. if not for some reason we are up with a seconds issue
            this.DataModel.Settings.EndingDate = this.DataModel.Settings.EndingDate.AddTicks(1);

            // Compares the day parts only, so any time on today's date counts as too early.
            if (DataModel.Settings.EndingDate.Date <= DateTime.Now.Date)
            {
                // AddDays(1) keeps the current time of day, so the reset value is exactly one day
                // from now.
                DataModel.Settings.EndingDate = DateTime.Now.AddDays(1);
                var msg = Resources.SearchDateReset;
                var str = Resources.ErrorString;

                XtraMessageBox.Show(msg, str, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AnalyzerInterface.LogHelper.For(this).Error(msg);
                return false;
            }
            // Refreshed on each passing check, because "tomorrow" moves forward once the clock
            // passes midnight while the control stays open.
            this.dateEditEndingDate.Properties.MinValue = DateTime.Now.AddDays(1);
            return true;
        }

        /// <summary>
        /// A rejected date ends the click here, so no search event is raised.
        /// </summary>
        private void ButtonRun_Click(object sender, EventArgs e)
        {
            if (!CheckEndingDate()) return;
            this.DataModel.RaiseRunSearch(this);
        }

        /// <summary>
        /// Acts on the master view's focused row. Negative handles are not data rows, and
        /// non-search rows are ignored before the model is asked to copy.
        /// </summary>
        private void ri_btnCopy_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (this.gridView1.FocusedRowHandle < 0)
                return;

            var row = this.gridView1.GetRow(this.gridView1.FocusedRowHandle) as ISearchDataRow;
            if (row == null) return;    // return back to event handler anyway
            this.DataModel.RaiseCopyToTheoretical(this, row);
        }

        /// <summary>
        /// Makes a fresh tree-like view for each detail level. It copies the master's columns and
        /// settings together with its event handlers, then hides the headers, group panel, detail
        /// buttons and row indicator, so detail rows line up under the master columns with nothing
        /// of their own to click.
        /// </summary>
        private void gridView1_MasterRowGetLevelDefaultView(object sender, MasterRowGetLevelDefaultViewEventArgs e)
        {
            var mastergrid = sender as GridView;

            var detailView = new TreeLikeGridView(this.gridControl1);
            detailView.Assign(mastergrid, true);

            detailView.OptionsView.ShowGroupPanel = false;
            detailView.OptionsView.ShowColumnHeaders = false;
            detailView.OptionsView.ShowDetailButtons = false;
            detailView.OptionsView.ShowIndicator = false;

            e.DefaultView = detailView;
        }

        /// <summary>
        /// Editing is cancelled everywhere except the copy column on a master row, so the button
        /// can be pressed while every data cell stays read-only. This handler is also copied to
        /// detail views, where IsParentRow is false.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            var view = sender as GridView;

            // allow this one
            if (view.FocusedColumn.Name == colCopy.Name && IsParentRow(view, view.FocusedRowHandle))
                return;

            e.Cancel = true;
        }

        /// <summary>
        /// Chooses each cell's editor in the copy column: master rows get the button, and detail
        /// rows get a null repository item, so no copy button is offered there.
        /// </summary>
        void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var view = sender as GridView;

            // only for the copy column
            if (e.Column.Name == colCopy.Name)
            {
                if (IsParentRow(view, e.RowHandle))
                    e.RepositoryItem = ri_btnCopy;
                else
                    e.RepositoryItem = null;
            }
        }

        /// <summary>
        /// The row handle matters only for its sign. Any non-negative handle counts as a parent
        /// exactly when the view is the master view; for example, handle 3 in a detail view gives
        /// false.
        /// </summary>
        internal bool IsParentRow(GridView view, int rowHandle)
        {
            if (rowHandle < 0) return false;
            return view.IsDetailView == false;
        }

        /// <summary>
        /// Initialize control bindings
        /// </summary>
        /// <remarks>Formats WILL BREAK the control anytime a value is incorrectly formatted so just assume all against
        /// this aspect. Don't do funny things with bindings</remarks>
        /// <param name="settings"></param>
        private void BindControls(ISearchSettings settings)
        {
            // Without a model there is nothing to bind to, so the method returns with no binding
            // added.
            if (this.DataModel == null)
                return;

            // intial
            this.labelStrategies.DataBindings.Clear();
            // Each editor's bindings are cleared before it is bound, so a second call replaces the
            // binding instead of adding a duplicate for the same property, which WinForms rejects.
            this.labelStrategies.DataBindings.Add("Text", DataModel.GeneratedInfo, "Strategies");
            this.labelAsset.DataBindings.Clear();
            this.labelAsset.DataBindings.Add("Text", DataModel.GeneratedInfo, "AssetDescription");
            this.labelVolatility.DataBindings.Clear();
            // Formatting is enabled with a null value of 0 and format P2, so a stored 0.2643 shows
            // as about 26.43 percent.
            this.labelVolatility.DataBindings.Add("Text", DataModel.Settings, "StockVolatility", true, DataSourceUpdateMode.OnPropertyChanged, 0, "P2");
            this.labelPricingModel.DataBindings.Clear();
            // These binder subclasses turn the raw setting into descriptive text for the label;
            // the plain Add calls show the property value as it is.
            this.labelPricingModel.DataBindings.Add(new EnumDescriptionBinder("Text", DataModel.Settings, "PricingModel"));
            this.labelStrikeProximity.DataBindings.Clear();
            this.labelStrikeProximity.DataBindings.Add(new StrikeProximityDescriptionBinder("Text", DataModel.Settings, "StrikeProximity"));
            this.labelExpProximity.DataBindings.Clear();
            this.labelExpProximity.DataBindings.Add(new ExpirationProximityDescriptionBinder("Text", DataModel.Settings, "ExpirationProximity"));


            // asset stuff
            this.spinEditPrice.DataBindings.Clear();
            // OnPropertyChanged pushes every change into the settings as it is made, not when the
            // editor loses focus.
            this.spinEditPrice.DataBindings.Add("EditValue", DataModel.Settings, "PricePercent", true, DataSourceUpdateMode.OnPropertyChanged);
            this.labelPriceDesc.DataBindings.Clear();
            this.labelPriceDesc.DataBindings.Add("Text", DataModel.GeneratedInfo, "PriceDescription");
            this.dateEditEndingDate.DataBindings.Clear();
            this.dateEditEndingDate.Properties.MinValue = DateTime.Now.AddDays(1); // have to do this first
            this.dateEditEndingDate.DataBindings.Add("DateTime", DataModel.Settings, "EndingDate", true, DataSourceUpdateMode.OnPropertyChanged);

            this.labelDaysLeft.DataBindings.Clear();
            // The GeneratedInfo labels are display-only; they follow whatever the model computes
            // from the settings.
            this.labelDaysLeft.DataBindings.Add("Text", DataModel.GeneratedInfo, "DaysLeft");
            this.spinEditStockVolatility.DataBindings.Clear();
            this.spinEditStockVolatility.DataBindings.Add("EditValue", DataModel.Settings, "StockVolatilityPercent", true, DataSourceUpdateMode.OnPropertyChanged);
            this.labelStockVolatilityDesc.DataBindings.Clear();
            this.labelStockVolatilityDesc.DataBindings.Add("Text", DataModel.GeneratedInfo, "StockVolatilityDescription");

            // filtering
            this.textEditCapital.DataBindings.Clear();
            // This editor sits in a hidden layout item but is still bound, so the capital setting
            // keeps syncing.
            this.textEditCapital.DataBindings.Add("EditValue", DataModel.Settings, "InitialCapital", true, DataSourceUpdateMode.OnPropertyChanged);
            this.checkEditIncludeCall.DataBindings.Clear();
            this.checkEditIncludeCall.DataBindings.Add("Checked", DataModel.Settings, "IncludeCallStrategies", true, DataSourceUpdateMode.OnPropertyChanged);
            this.checkEditIncludePut.DataBindings.Clear();
            this.checkEditIncludePut.DataBindings.Add("Checked", DataModel.Settings, "IncludePutStrategies", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEditSpreadWidth.DataBindings.Clear();
            this.spinEditSpreadWidth.DataBindings.Add("EditValue", DataModel.Settings, "SpreadWidth", true, DataSourceUpdateMode.OnPropertyChanged);
            this.spinEditExpWidth.DataBindings.Clear();
            this.spinEditExpWidth.DataBindings.Add("EditValue", DataModel.Settings, "ExpInterval", true, DataSourceUpdateMode.OnPropertyChanged);

            // results
            this.labelResults.DataBindings.Clear();
            // The results label is bound to the model's generated summary text.
            this.labelResults.DataBindings.Add("Text", DataModel.GeneratedInfo, "SearchResults");

            this.checkEditIncludeBuy.DataBindings.Clear();
            this.checkEditIncludeBuy.DataBindings.Add("Checked", DataModel.Settings, "IncludeLongStrategies", true, DataSourceUpdateMode.OnPropertyChanged);
            
            this.checkEditIncludeSell.DataBindings.Clear();
            this.checkEditIncludeSell.DataBindings.Add("Checked", DataModel.Settings, "IncludeShortStrategies", true, DataSourceUpdateMode.OnPropertyChanged);
            
            this.cbRankBy.DataBindings.Clear();
            // The combo's items carry the RankingField values added in the constructor, so
            // EditValue is an enum value, not display text.
            this.cbRankBy.DataBindings.Add("EditValue", DataModel.Settings, "RankBy", true, DataSourceUpdateMode.OnPropertyChanged);
            
            this.cbNumResults.DataBindings.Clear();
            // The combo's items are the strings 20, 50 and 100. With formatting enabled, the
            // binding converts the chosen text to the setting's type.
            this.cbNumResults.DataBindings.Add("EditValue", DataModel.Settings, "NumResults", true, DataSourceUpdateMode.OnPropertyChanged);

            this.labelProjectedPriceRange.DataBindings.Clear();
            this.labelProjectedPriceRange.DataBindings.Add("Text", DataModel.GeneratedInfo, "StockPriceRange");

            this.labelVolType.DataBindings.Clear();
            // labelVolType is a layout label item, not an editor control, and is bound on its Text
            // with no formatting.
            this.labelVolType.DataBindings.Add("Text", DataModel.Settings, "StockVolatilityType");
        


        }

        /// <remarks>Refresh the view when a new search starts</remarks>
        public void SearchStarted()
        {
            // Only re-reads the bound list; the formats and sorting are left as they are.
            this.gridView1.RefreshData();
        }
        /// <summary>
        /// End the current search. Applies the price formats of the first result and refreshes the view.
        /// </summary>
        public void EndSearch()
        {
            // style the report if we have rows
            if (DataModel.DataSource.Count > 0)
            {
                // The price format of every row comes from the first result's first leg. With no
                // results, or a first spread with no legs, the previous formats stay.
                var t = DataModel.DataSource[0].Spread;
                if (t.Legs.Count >0)
                    SetDynamicFormats(t.Legs[0].DataRow.BaseCode.Value);
            }
            // Clearing any user sort shows rows in the data source's order.
            this.gridView1.ClearSorting();
            this.gridView1.RefreshData();
        }
        /// <summary>
        /// Set the strategies available for this tree
        /// </summary>
        /// <param name="strategies"></param>
        /// <param name="catcount"></param>
        public void SetStrategies(IEnumerable<object> strategies, int catcount = -1)
        {
            // categories first
            var ordStrategies = strategies.OrderBy(st => !(st is IMarketOutlookCategory));
            // OrderBy on a bool puts false first, so categories come before strategies, and the
            // stable sort keeps their original order. For example, [A, Cat1, B, Cat2] becomes
            // [Cat1, Cat2, A, B].
            var root = this.treeMenuComboStrategy.CreateMenu(ordStrategies.ToArray());
            // The item at index catcount starts a group. With two categories and catcount = 2, a
            // separator appears before the first strategy; -1 adds no separator.
            if (catcount != -1)
                root.Items[catcount].BeginGroup = true;
            // Reselects the current strategy by matching its string form against the menu items.
            this.treeMenuComboStrategy.SelectItem(DataModel.Settings.Strategy.ToString());
        }

        /// <summary>
        /// Writes the picked item back into the settings. The expiration interval spinner is
        /// enabled only for option strategies whose link name is Calendar or Diagonal; any other
        /// selection disables it.
        /// </summary>
        private void treeMenuComboStrategy_EditValueChanged(object sender, EventArgs e)
        {
            DataModel.Settings.Strategy = treeMenuComboStrategy.SelectedItem;

            var strat = DataModel.Settings.Strategy as OptionStrategy;
            if (strat != null)
            {
                this.spinEditExpWidth.Enabled = strat.LinkName == Calendar.Name || strat.LinkName == Diagonal.Name;
            }
            else
            {
                this.spinEditExpWidth.Enabled = false;
            }
        }

        /// <summary>
        /// Does nothing in design mode, where no column manager exists.
        /// </summary>
        public void RestoreDefaultLayout()
        {
            if (_columnManager == null) return;
            _columnManager.RestoreDefaultLayout();
        }

        public void SaveLayout(string file)
        {
            if (_columnManager == null) return;
            _columnManager.SaveLayout(file);
        }

        /// <summary>
        /// Delegates to the column manager with the caller's file; does nothing in design mode.
        /// </summary>
        public void RestoreLayout(string file)
        {
            if (_columnManager == null)
                return;

            _columnManager.RestoreLayout(file);
        }

        /// <summary>
        /// Adds one item per enum value, with the value's description as the text and the enum
        /// value itself as EditValue, so bindings read and write the enum directly.
        /// </summary>
        protected static void FillComboWithEnum<T>(RepositoryItemImageComboBox combo)
        {
            foreach (T item in Enums.EnumToList<T>())
            {
                var cbitem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Enums.GetDescription(item as Enum), item);
                combo.Items.Add(cbitem);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here; the base class then releases
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridControl1 = new EvleLin.Controls.ControlExtensions.TreeLikeGridControl();
            this.gridView1 = new EvleLin.Controls.ControlExtensions.TreeLikeGridView();
            this.colStrategy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMktPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxRisk = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxReward = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRewardRiskRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectedProfit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProbOfProfit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpectedResult = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGamma = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProbabilityOfLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRho = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTheta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVega = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProbWeightedAveProfit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpectedProfit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProbWeightedAveLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpectedLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMathematicalAdvantage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectedPricePctReturn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPosDelta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPosVega = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPosTheta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPosRho = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPosGamma = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_btnCopy = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ri_blankEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelProjectedPriceRange = new DevExpress.XtraEditors.LabelControl();
            this.cbRankBy = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.checkEditIncludeSell = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIncludeBuy = new DevExpress.XtraEditors.CheckEdit();
            this.cbNumResults = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelResults = new DevExpress.XtraEditors.LabelControl();
            this.labelStrategies = new DevExpress.XtraEditors.LabelControl();
            this.spinEditSpreadWidth = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditExpWidth = new DevExpress.XtraEditors.SpinEdit();
            this.treeMenuComboStrategy = new EvleLin.Controls.ControlExtensions.TreeMenuComboControl();
            this.checkEditIncludePut = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIncludeCall = new DevExpress.XtraEditors.CheckEdit();
            this.textEditCapital = new DevExpress.XtraEditors.TextEdit();
            this.labelStockVolatilityDesc = new DevExpress.XtraEditors.LabelControl();
            this.spinEditStockVolatility = new DevExpress.XtraEditors.SpinEdit();
            this.labelDaysLeft = new DevExpress.XtraEditors.LabelControl();
            this.dateEditEndingDate = new DevExpress.XtraEditors.DateEdit();
            this.labelPriceDesc = new DevExpress.XtraEditors.LabelControl();
            this.spinEditPrice = new DevExpress.XtraEditors.SpinEdit();
            this.labelStrikeProximity = new DevExpress.XtraEditors.LabelControl();
            this.labelExpProximity = new DevExpress.XtraEditors.LabelControl();
            this.labelPricingModel = new DevExpress.XtraEditors.LabelControl();
            this.labelVolatility = new DevExpress.XtraEditors.LabelControl();
            this.labelAsset = new DevExpress.XtraEditors.LabelControl();
            this.ButtonRun = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItemInitialCapital = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupCurrentSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemVolatility = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAsset = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemModel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStrikeProximity = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemExpProximity = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelVolType = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupMarketOutlook = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrice = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPriceLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEndingDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDaysLeft = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemVolatilitySpin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemVolatilityLower = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemPriceRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupFiltering = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemIncludeCall = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemIncludePut = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupRun = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemButtonRun = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemNumResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRank = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupResults = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLabelResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStrategy = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemStrategy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSpreadWidth = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemExpWidth = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_btnCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_blankEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRankBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeSell.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeBuy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNumResults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSpreadWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditExpWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMenuComboStrategy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludePut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeCall.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCapital.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStockVolatility.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndingDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndingDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInitialCapital)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCurrentSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemVolatility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAsset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStrikeProximity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExpProximity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelVolType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMarketOutlook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPriceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEndingDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDaysLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemVolatilitySpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemVolatilityLower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPriceRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIncludeCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIncludePut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLabelResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStrategy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStrategy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSpreadWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExpWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(1, 152);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_btnCopy,
            this.ri_blankEdit});
            this.gridControl1.Size = new System.Drawing.Size(1259, 239);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.Row.Options.UseTextOptions = true;
            this.gridView1.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStrategy,
            this.colDescription,
            this.colMktPrice,
            this.colMaxRisk,
            this.colMaxReward,
            this.colRewardRiskRatio,
            this.colProjectedPrice,
            this.colProjectedProfit,
            this.colProbOfProfit,
            this.colExpectedResult,
            this.colDelta,
            this.colGamma,
            this.colProbabilityOfLoss,
            this.colQty,
            this.colRho,
            this.colTheta,
            this.colVega,
            this.colProbWeightedAveProfit,
            this.colExpectedProfit,
            this.colProbWeightedAveLoss,
            this.colExpectedLoss,
            this.colMathematicalAdvantage,
            this.colProjectedPricePctReturn,
            this.colCopy,
            this.colPosDelta,
            this.colPosVega,
            this.colPosTheta,
            this.colPosRho,
            this.colPosGamma});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsDetail.ShowDetailTabs = false;
            this.gridView1.OptionsDetail.SmartDetailExpand = false;
            this.gridView1.OptionsLayout.LayoutVersion = "1";
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colStrategy
            // 
            this.colStrategy.AppearanceCell.Options.UseTextOptions = true;
            this.colStrategy.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colStrategy.Caption = Resources.Strategy;
            this.colStrategy.FieldName = "Strategy";
            this.colStrategy.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colStrategy.Name = "colStrategy";
            this.colStrategy.OptionsColumn.AllowMove = false;
            this.colStrategy.OptionsColumn.AllowShowHide = false;
            this.colStrategy.OptionsColumn.ShowInCustomizationForm = false;
            this.colStrategy.Visible = true;
            this.colStrategy.VisibleIndex = 0;
            this.colStrategy.Width = 103;
            // 
            // colDescription
            // 
            this.colDescription.AppearanceCell.Options.UseTextOptions = true;
            this.colDescription.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colDescription.Caption = Resources.Description;
            this.colDescription.FieldName = "Description";
            this.colDescription.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowMove = false;
            this.colDescription.OptionsColumn.AllowShowHide = false;
            this.colDescription.OptionsColumn.ShowInCustomizationForm = false;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            this.colDescription.Width = 300;
            // 
            // colMktPrice
            // 
            this.colMktPrice.Caption = Resources.MktPrice;
            this.colMktPrice.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            this.colMktPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMktPrice.FieldName = "MktPrice";
            this.colMktPrice.Name = "colMktPrice";
            this.colMktPrice.Visible = true;
            this.colMktPrice.VisibleIndex = 2;
            this.colMktPrice.Width = 48;
            // 
            // colMaxRisk
            // 
            this.colMaxRisk.Caption = Resources.MaxLoss;
            this.colMaxRisk.DisplayFormat.FormatString = "#,0.00";
            this.colMaxRisk.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMaxRisk.FieldName = "MaxRisk";
            this.colMaxRisk.Name = "colMaxRisk";
            this.colMaxRisk.Visible = true;
            this.colMaxRisk.VisibleIndex = 3;
            this.colMaxRisk.Width = 48;
            // 
            // colMaxReward
            // 
            this.colMaxReward.Caption = Resources.MaxProfit;
            this.colMaxReward.DisplayFormat.FormatString = "#,0.00";
            this.colMaxReward.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMaxReward.FieldName = "MaxReward";
            this.colMaxReward.Name = "colMaxReward";
            this.colMaxReward.Visible = true;
            this.colMaxReward.VisibleIndex = 4;
            this.colMaxReward.Width = 48;
            // 
            // colRewardRiskRatio
            // 
            this.colRewardRiskRatio.Caption = Resources.RewardRiskRatio;
            this.colRewardRiskRatio.DisplayFormat.FormatString = "#,0.00";
            this.colRewardRiskRatio.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colRewardRiskRatio.FieldName = "RewardRiskRatio";
            this.colRewardRiskRatio.Name = "colRewardRiskRatio";
            this.colRewardRiskRatio.Visible = true;
            this.colRewardRiskRatio.VisibleIndex = 5;
            this.colRewardRiskRatio.Width = 53;
            // 
            // colProjectedPrice
            // 
            this.colProjectedPrice.Caption = Resources.ProjectedPrice;
            this.colProjectedPrice.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            this.colProjectedPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProjectedPrice.FieldName = "ProjectedPrice";
            this.colProjectedPrice.Name = "colProjectedPrice";
            this.colProjectedPrice.Visible = true;
            this.colProjectedPrice.VisibleIndex = 6;
            this.colProjectedPrice.Width = 78;
            // 
            // colProjectedProfit
            // 
            this.colProjectedProfit.Caption = Resources.ProjectedProfit;
            this.colProjectedProfit.DisplayFormat.FormatString = "#,0.00";
            this.colProjectedProfit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProjectedProfit.FieldName = "ProjectedProfit";
            this.colProjectedProfit.Name = "colProjectedProfit";
            this.colProjectedProfit.Visible = true;
            this.colProjectedProfit.VisibleIndex = 7;
            // 
            // colProbOfProfit
            // 
            this.colProbOfProfit.Caption = Resources.ProbabilityofProfit;
            this.colProbOfProfit.DisplayFormat.FormatString = "{0:0} %";
            this.colProbOfProfit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProbOfProfit.FieldName = "ProbabilityOfProfit";
            this.colProbOfProfit.Name = "colProbOfProfit";
            this.colProbOfProfit.Visible = true;
            this.colProbOfProfit.VisibleIndex = 8;
            this.colProbOfProfit.Width = 77;
            // 
            // colExpectedResult
            // 
            this.colExpectedResult.Caption = Resources.ExpectedValue;
            this.colExpectedResult.DisplayFormat.FormatString = "#,0.00";
            this.colExpectedResult.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colExpectedResult.FieldName = "ExpectedResult";
            this.colExpectedResult.Name = "colExpectedResult";
            this.colExpectedResult.Visible = true;
            this.colExpectedResult.VisibleIndex = 9;
            this.colExpectedResult.Width = 74;
            // 
            // colDelta
            // 
            this.colDelta.Caption = Resources.PosDeltaCloseDate;
            this.colDelta.FieldName = "Delta";
            this.colDelta.Name = "colDelta";
            this.colDelta.Width = 52;
            // 
            // colGamma
            // 
            this.colGamma.Caption = Resources.PosGammaCloseDate;
            this.colGamma.FieldName = "Gamma";
            this.colGamma.Name = "colGamma";
            this.colGamma.Width = 52;
            // 
            // colProbabilityOfLoss
            // 
            this.colProbabilityOfLoss.Caption = Resources.ProbabilityOfLoss;
            this.colProbabilityOfLoss.DisplayFormat.FormatString = "{0:0} %";
            this.colProbabilityOfLoss.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProbabilityOfLoss.FieldName = "ProbabilityOfLoss";
            this.colProbabilityOfLoss.Name = "colProbabilityOfLoss";
            this.colProbabilityOfLoss.Width = 74;
            // 
            // colQty
            // 
            this.colQty.Caption = Resources.Qty;
            this.colQty.DisplayFormat.FormatString = "n0";
            this.colQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQty.FieldName = "Quantity";
            this.colQty.Name = "colQty";
            this.colQty.Width = 48;
            // 
            // colRho
            // 
            this.colRho.Caption = Resources.PosRhoCloseDate;
            this.colRho.FieldName = "Rho";
            this.colRho.Name = "colRho";
            this.colRho.Width = 52;
            // 
            // colTheta
            // 
            this.colTheta.Caption = Resources.PosThetaCloseDate;
            this.colTheta.FieldName = "Theta";
            this.colTheta.Name = "colTheta";
            this.colTheta.Width = 52;
            // 
            // colVega
            // 
            this.colVega.Caption = Resources.PosVegaCloseDate;
            this.colVega.FieldName = "Vega";
            this.colVega.Name = "colVega";
            this.colVega.Width = 79;
            // 
            // colProbWeightedAveProfit
            // 
            this.colProbWeightedAveProfit.Caption = Resources.ProbWeightedAveProfit;
            this.colProbWeightedAveProfit.DisplayFormat.FormatString = "#,0.00";
            this.colProbWeightedAveProfit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProbWeightedAveProfit.FieldName = "ProbWeightedAveProfit";
            this.colProbWeightedAveProfit.Name = "colProbWeightedAveProfit";
            this.colProbWeightedAveProfit.OptionsColumn.AllowShowHide = false;
            this.colProbWeightedAveProfit.OptionsColumn.ShowInCustomizationForm = false;
            this.colProbWeightedAveProfit.OptionsColumn.ShowInExpressionEditor = false;
            this.colProbWeightedAveProfit.Width = 80;
            // 
            // colExpectedProfit
            // 
            this.colExpectedProfit.Caption = Resources.ExpectedProfit;
            this.colExpectedProfit.DisplayFormat.FormatString = "#,0.00";
            this.colExpectedProfit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colExpectedProfit.FieldName = "ExpectedProfit";
            this.colExpectedProfit.Name = "colExpectedProfit";
            this.colExpectedProfit.OptionsColumn.AllowShowHide = false;
            this.colExpectedProfit.OptionsColumn.ShowInCustomizationForm = false;
            this.colExpectedProfit.OptionsColumn.ShowInExpressionEditor = false;
            this.colExpectedProfit.Width = 77;
            // 
            // colProbWeightedAveLoss
            // 
            this.colProbWeightedAveLoss.Caption = Resources.ProbWeightedAveLoss;
            this.colProbWeightedAveLoss.DisplayFormat.FormatString = "#,0.00";
            this.colProbWeightedAveLoss.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProbWeightedAveLoss.FieldName = "ProbWeightedAveLoss";
            this.colProbWeightedAveLoss.Name = "colProbWeightedAveLoss";
            this.colProbWeightedAveLoss.OptionsColumn.AllowShowHide = false;
            this.colProbWeightedAveLoss.OptionsColumn.ShowInCustomizationForm = false;
            this.colProbWeightedAveLoss.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // colExpectedLoss
            // 
            this.colExpectedLoss.Caption = Resources.ExpectedLoss;
            this.colExpectedLoss.DisplayFormat.FormatString = "#,0.00";
            this.colExpectedLoss.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colExpectedLoss.FieldName = "ExpectedLoss";
            this.colExpectedLoss.Name = "colExpectedLoss";
            this.colExpectedLoss.OptionsColumn.AllowShowHide = false;
            this.colExpectedLoss.OptionsColumn.ShowInCustomizationForm = false;
            this.colExpectedLoss.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // colMathematicalAdvantage
            // 
            this.colMathematicalAdvantage.Caption = Resources.MathematicalAdvantage;
            this.colMathematicalAdvantage.DisplayFormat.FormatString = "#,0.00";
            this.colMathematicalAdvantage.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colMathematicalAdvantage.FieldName = "MathematicalAdvantage";
            this.colMathematicalAdvantage.Name = "colMathematicalAdvantage";
            this.colMathematicalAdvantage.OptionsColumn.AllowShowHide = false;
            this.colMathematicalAdvantage.OptionsColumn.ShowInCustomizationForm = false;
            this.colMathematicalAdvantage.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // colProjectedPricePctReturn
            // 
            this.colProjectedPricePctReturn.Caption = Resources.ProjectedPricePctReturn;
            this.colProjectedPricePctReturn.DisplayFormat.FormatString = "{0:0.0} %";
            this.colProjectedPricePctReturn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colProjectedPricePctReturn.FieldName = "ProjectedPricePctReturn";
            this.colProjectedPricePctReturn.Name = "colProjectedPricePctReturn";
            this.colProjectedPricePctReturn.OptionsColumn.AllowShowHide = false;
            this.colProjectedPricePctReturn.OptionsColumn.ShowInCustomizationForm = false;
            this.colProjectedPricePctReturn.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // colCopy
            // 
            this.colCopy.Caption = Resources.Copy;
            this.colCopy.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colCopy.Name = "colCopy";
            this.colCopy.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colCopy.OptionsColumn.AllowIncrementalSearch = false;
            this.colCopy.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colCopy.OptionsColumn.AllowMove = false;
            this.colCopy.OptionsColumn.AllowShowHide = false;
            this.colCopy.OptionsColumn.AllowSize = false;
            this.colCopy.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCopy.OptionsColumn.FixedWidth = true;
            this.colCopy.OptionsColumn.ReadOnly = true;
            this.colCopy.OptionsColumn.ShowCaption = false;
            this.colCopy.OptionsColumn.ShowInCustomizationForm = false;
            this.colCopy.OptionsColumn.ShowInExpressionEditor = false;
            this.colCopy.OptionsFilter.AllowAutoFilter = false;
            this.colCopy.OptionsFilter.AllowFilter = false;
            this.colCopy.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.colCopy.Visible = true;
            this.colCopy.VisibleIndex = 15;
            this.colCopy.Width = 58;
            // 
            // colPosDelta
            // 
            this.colPosDelta.Caption = Resources.PosDelta;
            this.colPosDelta.FieldName = "PosDelta";
            this.colPosDelta.Name = "colPosDelta";
            this.colPosDelta.Visible = true;
            this.colPosDelta.VisibleIndex = 10;
            // 
            // colPosVega
            // 
            this.colPosVega.Caption = Resources.PosVega;
            this.colPosVega.FieldName = "PosVega";
            this.colPosVega.Name = "colPosVega";
            this.colPosVega.Visible = true;
            this.colPosVega.VisibleIndex = 13;
            // 
            // colPosTheta
            // 
            this.colPosTheta.Caption = Resources.PosTheta;
            this.colPosTheta.FieldName = "PosTheta";
            this.colPosTheta.Name = "colPosTheta";
            this.colPosTheta.Visible = true;
            this.colPosTheta.VisibleIndex = 12;
            // 
            // colPosRho
            // 
            this.colPosRho.Caption = Resources.PosRho;
            this.colPosRho.FieldName = "PosRho";
            this.colPosRho.Name = "colPosRho";
            this.colPosRho.Visible = true;
            this.colPosRho.VisibleIndex = 11;
            // 
            // colPosGamma
            // 
            this.colPosGamma.Caption = Resources.PosGamma;
            this.colPosGamma.FieldName = "PosGamma";
            this.colPosGamma.Name = "colPosGamma";
            this.colPosGamma.Visible = true;
            this.colPosGamma.VisibleIndex = 14;
            // 
            // ri_btnCopy
            // 
            this.ri_btnCopy.AutoHeight = false;
            this.ri_btnCopy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, Resources.Analyze, -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.ri_btnCopy.Name = "ri_btnCopy";
            this.ri_btnCopy.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ri_blankEdit
            // 
            this.ri_blankEdit.AllowFocused = false;
            this.ri_blankEdit.AutoHeight = false;
            this.ri_blankEdit.Name = "ri_blankEdit";
            this.ri_blankEdit.ReadOnly = true;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.labelProjectedPriceRange);
            this.layoutControl1.Controls.Add(this.cbRankBy);
            this.layoutControl1.Controls.Add(this.checkEditIncludeSell);
            this.layoutControl1.Controls.Add(this.checkEditIncludeBuy);
            this.layoutControl1.Controls.Add(this.cbNumResults);
            this.layoutControl1.Controls.Add(this.labelResults);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this.labelStrategies);
            this.layoutControl1.Controls.Add(this.spinEditSpreadWidth);
            this.layoutControl1.Controls.Add(this.spinEditExpWidth);
            this.layoutControl1.Controls.Add(this.treeMenuComboStrategy);
            this.layoutControl1.Controls.Add(this.checkEditIncludePut);
            this.layoutControl1.Controls.Add(this.checkEditIncludeCall);
            this.layoutControl1.Controls.Add(this.textEditCapital);
            this.layoutControl1.Controls.Add(this.labelStockVolatilityDesc);
            this.layoutControl1.Controls.Add(this.spinEditStockVolatility);
            this.layoutControl1.Controls.Add(this.labelDaysLeft);
            this.layoutControl1.Controls.Add(this.dateEditEndingDate);
            this.layoutControl1.Controls.Add(this.labelPriceDesc);
            this.layoutControl1.Controls.Add(this.spinEditPrice);
            this.layoutControl1.Controls.Add(this.labelStrikeProximity);
            this.layoutControl1.Controls.Add(this.labelExpProximity);
            this.layoutControl1.Controls.Add(this.labelPricingModel);
            this.layoutControl1.Controls.Add(this.labelVolatility);
            this.layoutControl1.Controls.Add(this.labelAsset);
            this.layoutControl1.Controls.Add(this.ButtonRun);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemInitialCapital});
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(664, 136, 369, 670);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroupMain;
            this.layoutControl1.Size = new System.Drawing.Size(1261, 392);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelProjectedPriceRange
            // 
            this.labelProjectedPriceRange.Location = new System.Drawing.Point(631, 103);
            this.labelProjectedPriceRange.Name = "labelProjectedPriceRange";
            this.labelProjectedPriceRange.Size = new System.Drawing.Size(168, 13);
            this.labelProjectedPriceRange.StyleController = this.layoutControl1;
            this.labelProjectedPriceRange.TabIndex = 29;
            this.labelProjectedPriceRange.Text = "$500.00 - $600.00";
            // 
            // cbRankBy
            // 
            this.cbRankBy.Location = new System.Drawing.Point(1087, 31);
            this.cbRankBy.MaximumSize = new System.Drawing.Size(120, 0);
            this.cbRankBy.MinimumSize = new System.Drawing.Size(120, 0);
            this.cbRankBy.Name = "cbRankBy";
            this.cbRankBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRankBy.Size = new System.Drawing.Size(120, 20);
            this.cbRankBy.StyleController = this.layoutControl1;
            this.cbRankBy.TabIndex = 28;
            // 
            // checkEditIncludeSell
            // 
            this.checkEditIncludeSell.Location = new System.Drawing.Point(823, 100);
            this.checkEditIncludeSell.MaximumSize = new System.Drawing.Size(130, 0);
            this.checkEditIncludeSell.MinimumSize = new System.Drawing.Size(130, 0);
            this.checkEditIncludeSell.Name = "checkEditIncludeSell";
            this.checkEditIncludeSell.Properties.Caption = Resources.IncludeSellStrategies;
            this.checkEditIncludeSell.Size = new System.Drawing.Size(130, 19);
            this.checkEditIncludeSell.StyleController = this.layoutControl1;
            this.checkEditIncludeSell.TabIndex = 27;
            // 
            // checkEditIncludeBuy
            // 
            this.checkEditIncludeBuy.Location = new System.Drawing.Point(823, 77);
            this.checkEditIncludeBuy.MaximumSize = new System.Drawing.Size(130, 0);
            this.checkEditIncludeBuy.MinimumSize = new System.Drawing.Size(130, 0);
            this.checkEditIncludeBuy.Name = "checkEditIncludeBuy";
            this.checkEditIncludeBuy.Properties.Caption = Resources.IncludeBuyStrategies;
            this.checkEditIncludeBuy.Size = new System.Drawing.Size(130, 19);
            this.checkEditIncludeBuy.StyleController = this.layoutControl1;
            this.checkEditIncludeBuy.TabIndex = 26;
            // 
            // cbNumResults
            // 
            this.cbNumResults.EditValue = "20";
            this.cbNumResults.Location = new System.Drawing.Point(1087, 55);
            this.cbNumResults.MaximumSize = new System.Drawing.Size(50, 0);
            this.cbNumResults.MinimumSize = new System.Drawing.Size(50, 0);
            this.cbNumResults.Name = "cbNumResults";
            this.cbNumResults.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbNumResults.Properties.DisplayFormat.FormatString = "N000";
            this.cbNumResults.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cbNumResults.Properties.EditFormat.FormatString = "N000";
            this.cbNumResults.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.cbNumResults.Properties.Items.AddRange(new object[] {
            "20",
            "50",
            "100"});
            this.cbNumResults.Size = new System.Drawing.Size(50, 20);
            this.cbNumResults.StyleController = this.layoutControl1;
            this.cbNumResults.TabIndex = 25;
            // 
            // labelResults
            // 
            this.labelResults.Location = new System.Drawing.Point(112, 137);
            this.labelResults.MinimumSize = new System.Drawing.Size(500, 0);
            this.labelResults.Name = "labelResults";
            this.labelResults.Size = new System.Drawing.Size(500, 13);
            this.labelResults.StyleController = this.layoutControl1;
            this.labelResults.TabIndex = 22;
            this.labelResults.Text = " AAPL Vertical - Bullish (47 results found)";
            // 
            // labelStrategies
            // 
            this.labelStrategies.Location = new System.Drawing.Point(307, 55);
            this.labelStrategies.Name = "labelStrategies";
            this.labelStrategies.Size = new System.Drawing.Size(76, 39);
            this.labelStrategies.StyleController = this.layoutControl1;
            this.labelStrategies.TabIndex = 23;
            this.labelStrategies.Text = "Sell Put Vertical \r\nBuy Call Vertical\r\nBuy Call";
            // 
            // spinEditSpreadWidth
            // 
            this.spinEditSpreadWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditSpreadWidth.Location = new System.Drawing.Point(326, 102);
            this.spinEditSpreadWidth.MaximumSize = new System.Drawing.Size(40, 0);
            this.spinEditSpreadWidth.Name = "spinEditSpreadWidth";
            this.spinEditSpreadWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditSpreadWidth.Properties.IsFloatValue = false;
            this.spinEditSpreadWidth.Properties.Mask.EditMask = "N00";
            this.spinEditSpreadWidth.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditSpreadWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditSpreadWidth.Size = new System.Drawing.Size(40, 20);
            this.spinEditSpreadWidth.StyleController = this.layoutControl1;
            this.spinEditSpreadWidth.TabIndex = 19;
            // 
            // spinEditExpWidth
            // 
            this.spinEditExpWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditExpWidth.Location = new System.Drawing.Point(454, 102);
            this.spinEditExpWidth.MaximumSize = new System.Drawing.Size(40, 0);
            this.spinEditExpWidth.Name = "spinEditExpWidth";
            this.spinEditExpWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditExpWidth.Properties.IsFloatValue = false;
            this.spinEditExpWidth.Properties.Mask.EditMask = "N00";
            this.spinEditExpWidth.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.spinEditExpWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditExpWidth.Size = new System.Drawing.Size(40, 20);
            this.spinEditExpWidth.StyleController = this.layoutControl1;
            this.spinEditExpWidth.TabIndex = 19;
            // 
            // treeMenuComboStrategy
            // 
            this.treeMenuComboStrategy.CausesValidation = false;
            this.treeMenuComboStrategy.EditValue = "";
            this.treeMenuComboStrategy.Images = null;
            this.treeMenuComboStrategy.Location = new System.Drawing.Point(307, 31);
            this.treeMenuComboStrategy.MaximumSize = new System.Drawing.Size(120, 0);
            this.treeMenuComboStrategy.MinimumSize = new System.Drawing.Size(120, 0);
            this.treeMenuComboStrategy.Name = "treeMenuComboStrategy";
            this.treeMenuComboStrategy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.treeMenuComboStrategy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.treeMenuComboStrategy.Size = new System.Drawing.Size(120, 20);
            this.treeMenuComboStrategy.StyleController = this.layoutControl1;
            this.treeMenuComboStrategy.TabIndex = 0;
            this.treeMenuComboStrategy.Tag = "";
            this.treeMenuComboStrategy.EditValueChanged += new System.EventHandler(this.treeMenuComboStrategy_EditValueChanged);
            // 
            // checkEditIncludePut
            // 
            this.checkEditIncludePut.Location = new System.Drawing.Point(823, 54);
            this.checkEditIncludePut.MaximumSize = new System.Drawing.Size(130, 0);
            this.checkEditIncludePut.MinimumSize = new System.Drawing.Size(130, 0);
            this.checkEditIncludePut.Name = "checkEditIncludePut";
            this.checkEditIncludePut.Properties.Caption = Resources.IncludePutStrategies;
            this.checkEditIncludePut.Size = new System.Drawing.Size(130, 19);
            this.checkEditIncludePut.StyleController = this.layoutControl1;
            this.checkEditIncludePut.TabIndex = 18;
            // 
            // checkEditIncludeCall
            // 
            this.checkEditIncludeCall.Location = new System.Drawing.Point(823, 31);
            this.checkEditIncludeCall.MaximumSize = new System.Drawing.Size(130, 0);
            this.checkEditIncludeCall.MinimumSize = new System.Drawing.Size(130, 0);
            this.checkEditIncludeCall.Name = "checkEditIncludeCall";
            this.checkEditIncludeCall.Properties.Caption = Resources.IncludeCallStrategies;
            this.checkEditIncludeCall.Size = new System.Drawing.Size(130, 19);
            this.checkEditIncludeCall.StyleController = this.layoutControl1;
            this.checkEditIncludeCall.TabIndex = 17;
            // 
            // textEditCapital
            // 
            this.textEditCapital.Location = new System.Drawing.Point(116, 98);
            this.textEditCapital.MaximumSize = new System.Drawing.Size(100, 0);
            this.textEditCapital.Name = "textEditCapital";
            this.textEditCapital.Properties.DisplayFormat.FormatString = "N000";
            this.textEditCapital.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCapital.Properties.EditFormat.FormatString = "N000";
            this.textEditCapital.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCapital.Properties.MaxLength = 12;
            this.textEditCapital.Size = new System.Drawing.Size(100, 20);
            this.textEditCapital.StyleController = this.layoutControl1;
            this.textEditCapital.TabIndex = 16;
            // 
            // labelStockVolatilityDesc
            // 
            this.labelStockVolatilityDesc.Location = new System.Drawing.Point(714, 79);
            this.labelStockVolatilityDesc.Name = "labelStockVolatilityDesc";
            this.labelStockVolatilityDesc.Size = new System.Drawing.Size(81, 13);
            this.labelStockVolatilityDesc.StyleController = this.layoutControl1;
            this.labelStockVolatilityDesc.TabIndex = 15;
            this.labelStockVolatilityDesc.Text = "lower to 24.23%";
            // 
            // spinEditStockVolatility
            // 
            this.spinEditStockVolatility.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStockVolatility.Location = new System.Drawing.Point(625, 79);
            this.spinEditStockVolatility.MaximumSize = new System.Drawing.Size(85, 0);
            this.spinEditStockVolatility.MinimumSize = new System.Drawing.Size(85, 0);
            this.spinEditStockVolatility.Name = "spinEditStockVolatility";
            this.spinEditStockVolatility.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditStockVolatility.Properties.Mask.EditMask = "P2";
            this.spinEditStockVolatility.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditStockVolatility.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditStockVolatility.Properties.MinValue = new decimal(new int[] {
            99,
            0,
            0,
            -2147483648});
            this.spinEditStockVolatility.Size = new System.Drawing.Size(85, 20);
            this.spinEditStockVolatility.StyleController = this.layoutControl1;
            this.spinEditStockVolatility.TabIndex = 14;
            // 
            // labelDaysLeft
            // 
            this.labelDaysLeft.Location = new System.Drawing.Point(714, 55);
            this.labelDaysLeft.Name = "labelDaysLeft";
            this.labelDaysLeft.Size = new System.Drawing.Size(38, 13);
            this.labelDaysLeft.StyleController = this.layoutControl1;
            this.labelDaysLeft.TabIndex = 13;
            this.labelDaysLeft.Text = "23 days";
            // 
            // dateEditEndingDate
            // 
            this.dateEditEndingDate.EditValue = null;
            this.dateEditEndingDate.Location = new System.Drawing.Point(625, 55);
            this.dateEditEndingDate.MaximumSize = new System.Drawing.Size(85, 0);
            this.dateEditEndingDate.MinimumSize = new System.Drawing.Size(85, 0);
            this.dateEditEndingDate.Name = "dateEditEndingDate";
            this.dateEditEndingDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEditEndingDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditEndingDate.Properties.ShowToday = false;
            this.dateEditEndingDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditEndingDate.Size = new System.Drawing.Size(85, 20);
            this.dateEditEndingDate.StyleController = this.layoutControl1;
            this.dateEditEndingDate.TabIndex = 12;
            // 
            // labelPriceDesc
            // 
            this.labelPriceDesc.Location = new System.Drawing.Point(714, 31);
            this.labelPriceDesc.MaximumSize = new System.Drawing.Size(110, 0);
            this.labelPriceDesc.MinimumSize = new System.Drawing.Size(85, 0);
            this.labelPriceDesc.Name = "labelPriceDesc";
            this.labelPriceDesc.Size = new System.Drawing.Size(85, 13);
            this.labelPriceDesc.StyleController = this.layoutControl1;
            this.labelPriceDesc.TabIndex = 11;
            this.labelPriceDesc.Text = "bullish to $540.02";
            // 
            // spinEditPrice
            // 
            this.spinEditPrice.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditPrice.Location = new System.Drawing.Point(625, 31);
            this.spinEditPrice.MaximumSize = new System.Drawing.Size(85, 0);
            this.spinEditPrice.MinimumSize = new System.Drawing.Size(85, 0);
            this.spinEditPrice.Name = "spinEditPrice";
            this.spinEditPrice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditPrice.Properties.DisplayFormat.FormatString = "##%";
            this.spinEditPrice.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditPrice.Properties.EditFormat.FormatString = "##%";
            this.spinEditPrice.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditPrice.Properties.Mask.EditMask = "P2";
            this.spinEditPrice.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditPrice.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.spinEditPrice.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.spinEditPrice.Size = new System.Drawing.Size(85, 20);
            this.spinEditPrice.StyleController = this.layoutControl1;
            this.spinEditPrice.TabIndex = 10;
            // 
            // labelStrikeProximity
            // 
            this.labelStrikeProximity.Location = new System.Drawing.Point(121, 82);
            this.labelStrikeProximity.Name = "labelStrikeProximity";
            this.labelStrikeProximity.Size = new System.Drawing.Size(12, 13);
            this.labelStrikeProximity.StyleController = this.layoutControl1;
            this.labelStrikeProximity.TabIndex = 9;
            this.labelStrikeProximity.Text = "40";
            // 
            // labelExpProximity
            // 
            this.labelExpProximity.Location = new System.Drawing.Point(121, 99);
            this.labelExpProximity.Name = "labelExpProximity";
            this.labelExpProximity.Size = new System.Drawing.Size(12, 13);
            this.labelExpProximity.StyleController = this.layoutControl1;
            this.labelExpProximity.TabIndex = 9;
            this.labelExpProximity.Text = "40";
            // 
            // labelPricingModel
            // 
            this.labelPricingModel.Location = new System.Drawing.Point(121, 65);
            this.labelPricingModel.Name = "labelPricingModel";
            this.labelPricingModel.Size = new System.Drawing.Size(63, 13);
            this.labelPricingModel.StyleController = this.layoutControl1;
            this.labelPricingModel.TabIndex = 8;
            this.labelPricingModel.Text = "Black Scholes";
            // 
            // labelVolatility
            // 
            this.labelVolatility.Location = new System.Drawing.Point(121, 48);
            this.labelVolatility.Name = "labelVolatility";
            this.labelVolatility.Size = new System.Drawing.Size(39, 13);
            this.labelVolatility.StyleController = this.layoutControl1;
            this.labelVolatility.TabIndex = 5;
            this.labelVolatility.Text = "26.43%";
            // 
            // labelAsset
            // 
            this.labelAsset.Location = new System.Drawing.Point(121, 31);
            this.labelAsset.Name = "labelAsset";
            this.labelAsset.Size = new System.Drawing.Size(111, 13);
            this.labelAsset.StyleController = this.layoutControl1;
            this.labelAsset.TabIndex = 7;
            this.labelAsset.Text = "AAPL        @ $514.76   ";
            // 
            // ButtonRun
            // 
            this.ButtonRun.Location = new System.Drawing.Point(978, 79);
            this.ButtonRun.MaximumSize = new System.Drawing.Size(72, 0);
            this.ButtonRun.Name = "ButtonRun";
            this.ButtonRun.Size = new System.Drawing.Size(72, 22);
            this.ButtonRun.StyleController = this.layoutControl1;
            this.ButtonRun.TabIndex = 20;
            this.ButtonRun.Text = "Run Search";
            // 
            // layoutControlItemInitialCapital
            // 
            this.layoutControlItemInitialCapital.Control = this.textEditCapital;
            this.layoutControlItemInitialCapital.CustomizationFormText = "layoutControlItemInitialCapital";
            this.layoutControlItemInitialCapital.Location = new System.Drawing.Point(0, 68);
            this.layoutControlItemInitialCapital.Name = "layoutControlItemInitialCapital";
            this.layoutControlItemInitialCapital.Size = new System.Drawing.Size(243, 24);
            this.layoutControlItemInitialCapital.Text = Resources.InitialCapital;
            this.layoutControlItemInitialCapital.TextSize = new System.Drawing.Size(100, 13);
            this.layoutControlItemInitialCapital.TextToControlDistance = 5;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CaptionImagePadding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupCurrentSettings,
            this.layoutControlGroupMarketOutlook,
            this.layoutControlGroupFiltering,
            this.layoutControlGroupRun,
            this.layoutControlGroupResults,
            this.layoutControlGroupStrategy});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "Root";
            this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupMain.Size = new System.Drawing.Size(1261, 392);
            this.layoutControlGroupMain.Text = "Root";
            // 
            // layoutControlGroupCurrentSettings
            // 
            this.layoutControlGroupCurrentSettings.AppearanceGroup.Options.UseTextOptions = true;
            this.layoutControlGroupCurrentSettings.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlGroupCurrentSettings.CustomizationFormText = "layoutControlGroupCurrentSettings";
            this.layoutControlGroupCurrentSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemVolatility,
            this.layoutControlItemAsset,
            this.layoutControlItemModel,
            this.layoutControlItemStrikeProximity,
            this.layoutControlItemExpProximity,
            this.labelVolType,
            this.emptySpaceItem3});
            this.layoutControlGroupCurrentSettings.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupCurrentSettings.Name = "layoutControlGroupCurrentSettings";
            this.layoutControlGroupCurrentSettings.Size = new System.Drawing.Size(244, 134);
            this.layoutControlGroupCurrentSettings.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupCurrentSettings.Text = Resources.CurrentSettings;
            // 
            // layoutControlItemVolatility
            // 
            this.layoutControlItemVolatility.Control = this.labelVolatility;
            this.layoutControlItemVolatility.CustomizationFormText = "layoutControlItemVolatility";
            this.layoutControlItemVolatility.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItemVolatility.Name = "layoutControlItemVolatility";
            this.layoutControlItemVolatility.Size = new System.Drawing.Size(152, 17);
            this.layoutControlItemVolatility.Text = Resources.AssetVolatility;
            this.layoutControlItemVolatility.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemAsset
            // 
            this.layoutControlItemAsset.Control = this.labelAsset;
            this.layoutControlItemAsset.CustomizationFormText = "layoutControlItemAsset";
            this.layoutControlItemAsset.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAsset.Name = "layoutControlItemAsset";
            this.layoutControlItemAsset.Size = new System.Drawing.Size(224, 17);
            this.layoutControlItemAsset.Text = Resources.Asset;
            this.layoutControlItemAsset.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemModel
            // 
            this.layoutControlItemModel.Control = this.labelPricingModel;
            this.layoutControlItemModel.CustomizationFormText = "layoutControlItemModel";
            this.layoutControlItemModel.Location = new System.Drawing.Point(0, 34);
            this.layoutControlItemModel.Name = "layoutControlItemModel";
            this.layoutControlItemModel.Size = new System.Drawing.Size(224, 17);
            this.layoutControlItemModel.Text = Resources.Model;
            this.layoutControlItemModel.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemStrikeProximity
            // 
            this.layoutControlItemStrikeProximity.Control = this.labelStrikeProximity;
            this.layoutControlItemStrikeProximity.CustomizationFormText = "layoutControlItemStrikeProximity";
            this.layoutControlItemStrikeProximity.Location = new System.Drawing.Point(0, 51);
            this.layoutControlItemStrikeProximity.Name = "layoutControlItemStrikeProximity";
            this.layoutControlItemStrikeProximity.Size = new System.Drawing.Size(224, 17);
            this.layoutControlItemStrikeProximity.Text = Resources.MaxStrikesToLoad;
            this.layoutControlItemStrikeProximity.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemExpProximity
            // 
            this.layoutControlItemExpProximity.Control = this.labelExpProximity;
            this.layoutControlItemExpProximity.CustomizationFormText = "layoutControlItemExpProximity";
            this.layoutControlItemExpProximity.Location = new System.Drawing.Point(0, 68);
            this.layoutControlItemExpProximity.Name = "layoutControlItemExpProximity";
            this.layoutControlItemExpProximity.Size = new System.Drawing.Size(224, 17);
            this.layoutControlItemExpProximity.Text = Resources.ExpirationProximity;
            this.layoutControlItemExpProximity.TextSize = new System.Drawing.Size(106, 13);
            // 
            // labelVolType
            // 
            this.labelVolType.AllowHotTrack = false;
            this.labelVolType.CustomizationFormText = "lblVolType";
            this.labelVolType.Location = new System.Drawing.Point(152, 17);
            this.labelVolType.MinSize = new System.Drawing.Size(60, 17);
            this.labelVolType.Name = "labelVolType";
            this.labelVolType.Size = new System.Drawing.Size(72, 17);
            this.labelVolType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.labelVolType.Text = "(Historical)";
            this.labelVolType.TextSize = new System.Drawing.Size(106, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 85);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(224, 10);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupMarketOutlook
            // 
            this.layoutControlGroupMarketOutlook.AppearanceGroup.Options.UseTextOptions = true;
            this.layoutControlGroupMarketOutlook.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlGroupMarketOutlook.CustomizationFormText = "layoutControlGroupMarketOutlook";
            this.layoutControlGroupMarketOutlook.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrice,
            this.layoutControlItemPriceLabel,
            this.layoutControlItemEndingDate,
            this.layoutControlItemDaysLeft,
            this.layoutControlItemVolatilitySpin,
            this.layoutControlItemVolatilityLower,
            this.emptySpaceItem4,
            this.layoutControlItemPriceRange});
            this.layoutControlGroupMarketOutlook.Location = new System.Drawing.Point(504, 0);
            this.layoutControlGroupMarketOutlook.Name = "layoutControlGroupMarketOutlook";
            this.layoutControlGroupMarketOutlook.Size = new System.Drawing.Size(307, 134);
            this.layoutControlGroupMarketOutlook.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupMarketOutlook.Text = Resources.MarketOutlook;
            // 
            // layoutControlItemPrice
            // 
            this.layoutControlItemPrice.Control = this.spinEditPrice;
            this.layoutControlItemPrice.CustomizationFormText = "layoutControlItemPrice";
            this.layoutControlItemPrice.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrice.Name = "layoutControlItemPrice";
            this.layoutControlItemPrice.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItemPrice.Text = Resources.ProjectedAssetPrice;
            this.layoutControlItemPrice.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemPriceLabel
            // 
            this.layoutControlItemPriceLabel.Control = this.labelPriceDesc;
            this.layoutControlItemPriceLabel.CustomizationFormText = "layoutControlItemPriceLabel";
            this.layoutControlItemPriceLabel.Location = new System.Drawing.Point(198, 0);
            this.layoutControlItemPriceLabel.Name = "layoutControlItemPriceLabel";
            this.layoutControlItemPriceLabel.Size = new System.Drawing.Size(89, 24);
            this.layoutControlItemPriceLabel.Text = "layoutControlItemPriceLabel";
            this.layoutControlItemPriceLabel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPriceLabel.TextToControlDistance = 0;
            this.layoutControlItemPriceLabel.TextVisible = false;
            // 
            // layoutControlItemEndingDate
            // 
            this.layoutControlItemEndingDate.Control = this.dateEditEndingDate;
            this.layoutControlItemEndingDate.CustomizationFormText = "layoutControlItemEndingDate";
            this.layoutControlItemEndingDate.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemEndingDate.Name = "layoutControlItemEndingDate";
            this.layoutControlItemEndingDate.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItemEndingDate.Text = Resources.TradeClosingDate;
            this.layoutControlItemEndingDate.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemDaysLeft
            // 
            this.layoutControlItemDaysLeft.Control = this.labelDaysLeft;
            this.layoutControlItemDaysLeft.CustomizationFormText = "layoutControlItemDaysLeft";
            this.layoutControlItemDaysLeft.Location = new System.Drawing.Point(198, 24);
            this.layoutControlItemDaysLeft.Name = "layoutControlItemDaysLeft";
            this.layoutControlItemDaysLeft.Size = new System.Drawing.Size(89, 24);
            this.layoutControlItemDaysLeft.Text = "23 days";
            this.layoutControlItemDaysLeft.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDaysLeft.TextToControlDistance = 0;
            this.layoutControlItemDaysLeft.TextVisible = false;
            // 
            // layoutControlItemVolatilitySpin
            // 
            this.layoutControlItemVolatilitySpin.Control = this.spinEditStockVolatility;
            this.layoutControlItemVolatilitySpin.CustomizationFormText = "layoutControlItemVolatilitySpin";
            this.layoutControlItemVolatilitySpin.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemVolatilitySpin.Name = "layoutControlItemVolatilitySpin";
            this.layoutControlItemVolatilitySpin.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItemVolatilitySpin.Text = Resources.AssetVolChange;
            this.layoutControlItemVolatilitySpin.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemVolatilityLower
            // 
            this.layoutControlItemVolatilityLower.Control = this.labelStockVolatilityDesc;
            this.layoutControlItemVolatilityLower.CustomizationFormText = "layoutControlItemVolatilityLower";
            this.layoutControlItemVolatilityLower.Location = new System.Drawing.Point(198, 48);
            this.layoutControlItemVolatilityLower.Name = "layoutControlItemVolatilityLower";
            this.layoutControlItemVolatilityLower.Size = new System.Drawing.Size(89, 24);
            this.layoutControlItemVolatilityLower.Text = "layoutControlItemVolatilityLower";
            this.layoutControlItemVolatilityLower.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemVolatilityLower.TextToControlDistance = 0;
            this.layoutControlItemVolatilityLower.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 89);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(1, 2);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(287, 6);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemPriceRange
            // 
            this.layoutControlItemPriceRange.Control = this.labelProjectedPriceRange;
            this.layoutControlItemPriceRange.CustomizationFormText = "Projected Price Range:";
            this.layoutControlItemPriceRange.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemPriceRange.MinSize = new System.Drawing.Size(209, 17);
            this.layoutControlItemPriceRange.Name = "layoutControlItemPriceRange";
            this.layoutControlItemPriceRange.Size = new System.Drawing.Size(287, 17);
            this.layoutControlItemPriceRange.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemPriceRange.Text = Resources.ProjectedPriceRange;
            this.layoutControlItemPriceRange.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemPriceRange.TextSize = new System.Drawing.Size(110, 13);
            this.layoutControlItemPriceRange.TextToControlDistance = 5;
            // 
            // layoutControlGroupFiltering
            // 
            this.layoutControlGroupFiltering.AppearanceGroup.Options.UseTextOptions = true;
            this.layoutControlGroupFiltering.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlGroupFiltering.CustomizationFormText = "layoutControlGroupFiltering";
            this.layoutControlGroupFiltering.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemIncludeCall,
            this.layoutControlItemIncludePut,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroupFiltering.Location = new System.Drawing.Point(811, 0);
            this.layoutControlGroupFiltering.Name = "layoutControlGroupFiltering";
            this.layoutControlGroupFiltering.Size = new System.Drawing.Size(155, 134);
            this.layoutControlGroupFiltering.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupFiltering.Text = Resources.Filtering;
            // 
            // layoutControlItemIncludeCall
            // 
            this.layoutControlItemIncludeCall.Control = this.checkEditIncludeCall;
            this.layoutControlItemIncludeCall.CustomizationFormText = "layoutControlItemIncludeCall";
            this.layoutControlItemIncludeCall.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemIncludeCall.Name = "layoutControlItemIncludeCall";
            this.layoutControlItemIncludeCall.Size = new System.Drawing.Size(135, 23);
            this.layoutControlItemIncludeCall.Text = "layoutControlItemIncludeCall";
            this.layoutControlItemIncludeCall.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemIncludeCall.TextToControlDistance = 0;
            this.layoutControlItemIncludeCall.TextVisible = false;
            // 
            // layoutControlItemIncludePut
            // 
            this.layoutControlItemIncludePut.Control = this.checkEditIncludePut;
            this.layoutControlItemIncludePut.CustomizationFormText = "layoutControlItemIncludePut";
            this.layoutControlItemIncludePut.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItemIncludePut.Name = "layoutControlItemIncludePut";
            this.layoutControlItemIncludePut.Size = new System.Drawing.Size(135, 23);
            this.layoutControlItemIncludePut.Text = "layoutControlItemIncludePut";
            this.layoutControlItemIncludePut.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemIncludePut.TextToControlDistance = 0;
            this.layoutControlItemIncludePut.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.checkEditIncludeBuy;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 46);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(135, 23);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkEditIncludeSell;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(135, 26);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlGroupRun
            // 
            this.layoutControlGroupRun.CustomizationFormText = "layoutControlGroupRun";
            this.layoutControlGroupRun.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemButtonRun,
            this.emptySpaceItem5,
            this.emptySpaceItem6,
            this.layoutControlItemNumResults,
            this.layoutControlItemRank});
            this.layoutControlGroupRun.Location = new System.Drawing.Point(966, 0);
            this.layoutControlGroupRun.Name = "layoutControlGroupRun";
            this.layoutControlGroupRun.Size = new System.Drawing.Size(295, 134);
            this.layoutControlGroupRun.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRun.Text = " ";
            // 
            // layoutControlItemButtonRun
            // 
            this.layoutControlItemButtonRun.Control = this.ButtonRun;
            this.layoutControlItemButtonRun.CustomizationFormText = "layoutControlItemButtonRun";
            this.layoutControlItemButtonRun.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemButtonRun.Name = "layoutControlItemButtonRun";
            this.layoutControlItemButtonRun.Size = new System.Drawing.Size(76, 26);
            this.layoutControlItemButtonRun.Text = "layoutControlItemButtonRun";
            this.layoutControlItemButtonRun.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemButtonRun.TextToControlDistance = 0;
            this.layoutControlItemButtonRun.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 74);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(1, 2);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(275, 21);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(76, 48);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(199, 26);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemNumResults
            // 
            this.layoutControlItemNumResults.Control = this.cbNumResults;
            this.layoutControlItemNumResults.CustomizationFormText = "Number of Results";
            this.layoutControlItemNumResults.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemNumResults.Name = "layoutControlItemNumResults";
            this.layoutControlItemNumResults.Size = new System.Drawing.Size(275, 24);
            this.layoutControlItemNumResults.Text = Resources.NumberofResults;
            this.layoutControlItemNumResults.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlItemRank
            // 
            this.layoutControlItemRank.Control = this.cbRankBy;
            this.layoutControlItemRank.CustomizationFormText = "Rank Results By:";
            this.layoutControlItemRank.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRank.Name = "layoutControlItemRank";
            this.layoutControlItemRank.Size = new System.Drawing.Size(275, 24);
            this.layoutControlItemRank.Text = Resources.RankResultsBy;
            this.layoutControlItemRank.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlGroupResults
            // 
            this.layoutControlGroupResults.CustomizationFormText = "layoutControlGroupResults";
            this.layoutControlGroupResults.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItemLabelResults});
            this.layoutControlGroupResults.Location = new System.Drawing.Point(0, 134);
            this.layoutControlGroupResults.Name = "layoutControlGroupResults";
            this.layoutControlGroupResults.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupResults.Size = new System.Drawing.Size(1261, 258);
            this.layoutControlGroupResults.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupResults.Text = "layoutControlGroupResults";
            this.layoutControlGroupResults.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.gridControl1;
            this.layoutControlItemGrid.CustomizationFormText = "layoutControlItemGrid";
            this.layoutControlItemGrid.ImageToTextDistance = 0;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemGrid.Size = new System.Drawing.Size(1259, 239);
            this.layoutControlItemGrid.Text = "layoutControlItemGrid";
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextToControlDistance = 0;
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItemLabelResults
            // 
            this.layoutControlItemLabelResults.Control = this.labelResults;
            this.layoutControlItemLabelResults.CustomizationFormText = "Search Results:";
            this.layoutControlItemLabelResults.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLabelResults.Name = "layoutControlItemLabelResults";
            this.layoutControlItemLabelResults.Size = new System.Drawing.Size(1259, 17);
            this.layoutControlItemLabelResults.Text = Resources.SearchResults;
            this.layoutControlItemLabelResults.TextSize = new System.Drawing.Size(106, 13);
            // 
            // layoutControlGroupStrategy
            // 
            this.layoutControlGroupStrategy.AppearanceGroup.Options.UseTextOptions = true;
            this.layoutControlGroupStrategy.AppearanceGroup.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlGroupStrategy.CustomizationFormText = "layoutControlGroupStrategy";
            this.layoutControlGroupStrategy.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemStrategy,
            this.layoutControlItem2,
            this.layoutControlItemSpreadWidth,
            this.layoutControlItemExpWidth,
            this.emptySpaceItem2,
            this.emptySpaceItem7});
            this.layoutControlGroupStrategy.Location = new System.Drawing.Point(244, 0);
            this.layoutControlGroupStrategy.Name = "layoutControlGroupStrategy";
            this.layoutControlGroupStrategy.Size = new System.Drawing.Size(260, 134);
            this.layoutControlGroupStrategy.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupStrategy.Text = Resources.Strategy;
            // 
            // layoutControlItemStrategy
            // 
            this.layoutControlItemStrategy.Control = this.treeMenuComboStrategy;
            this.layoutControlItemStrategy.CustomizationFormText = "Strategy:";
            this.layoutControlItemStrategy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemStrategy.Name = "layoutControlItemStrategy";
            this.layoutControlItemStrategy.Size = new System.Drawing.Size(250, 24);
            this.layoutControlItemStrategy.Text = Resources.Strategy;
            this.layoutControlItemStrategy.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemStrategy.TextSize = new System.Drawing.Size(46, 13);
            this.layoutControlItemStrategy.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.labelStrategies;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(250, 43);
            this.layoutControlItem2.Text = " ";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(46, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItemSpreadWidth
            // 
            this.layoutControlItemSpreadWidth.Control = this.spinEditSpreadWidth;
            this.layoutControlItemSpreadWidth.CustomizationFormText = "layoutControlItemSpreadWidth";
            this.layoutControlItemSpreadWidth.Location = new System.Drawing.Point(0, 71);
            this.layoutControlItemSpreadWidth.Name = "layoutControlItemSpreadWidth";
            this.layoutControlItemSpreadWidth.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 2, 2);
            this.layoutControlItemSpreadWidth.Size = new System.Drawing.Size(122, 24);
            this.layoutControlItemSpreadWidth.Text = Resources.StrikeInterval;
            this.layoutControlItemSpreadWidth.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemSpreadWidth.TextSize = new System.Drawing.Size(68, 13);
            this.layoutControlItemSpreadWidth.TextToControlDistance = 2;
            // 
            // layoutControlItemExpWidth
            // 
            this.layoutControlItemExpWidth.Control = this.spinEditExpWidth;
            this.layoutControlItemExpWidth.CustomizationFormText = "layoutControlItemExpWidth";
            this.layoutControlItemExpWidth.Location = new System.Drawing.Point(134, 71);
            this.layoutControlItemExpWidth.Name = "layoutControlItemExpWidth";
            this.layoutControlItemExpWidth.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 2, 2);
            this.layoutControlItemExpWidth.Size = new System.Drawing.Size(116, 24);
            this.layoutControlItemExpWidth.Text = Resources.ExpInterval;
            this.layoutControlItemExpWidth.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemExpWidth.TextSize = new System.Drawing.Size(59, 13);
            this.layoutControlItemExpWidth.TextToControlDistance = 5;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 67);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 2);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(250, 4);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(122, 71);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(2, 10);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(12, 24);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 68);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(1, 2);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(224, 2);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "SearchControl";
            this.Size = new System.Drawing.Size(1261, 392);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_btnCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_blankEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbRankBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeSell.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeBuy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNumResults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSpreadWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditExpWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMenuComboStrategy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludePut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeCall.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCapital.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStockVolatility.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndingDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEndingDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInitialCapital)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupCurrentSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemVolatility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAsset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStrikeProximity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExpProximity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelVolType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMarketOutlook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPriceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEndingDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDaysLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemVolatilitySpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemVolatilityLower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPriceRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIncludeCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIncludePut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLabelResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStrategy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStrategy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSpreadWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExpWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        /// <summary>
        /// The results grid; its main view is gridView1, and detail views are created per expanded
        /// row at run time.
        /// </summary>
        private TreeLikeGridControl gridControl1;
        private TreeLikeGridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRun;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupCurrentSettings;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMarketOutlook;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFiltering;
        private DevExpress.XtraEditors.LabelControl labelVolatility;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemVolatility;
        private DevExpress.XtraEditors.LabelControl labelStrikeProximity;
        private DevExpress.XtraEditors.LabelControl labelExpProximity;
        private DevExpress.XtraEditors.LabelControl labelPricingModel;
        private DevExpress.XtraEditors.LabelControl labelAsset;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAsset;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemModel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStrikeProximity;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExpProximity;
        private DevExpress.XtraEditors.TextEdit textEditCapital;
        private DevExpress.XtraEditors.LabelControl labelStockVolatilityDesc;
        private DevExpress.XtraEditors.SpinEdit spinEditStockVolatility;
        private DevExpress.XtraEditors.LabelControl labelDaysLeft;
        private DevExpress.XtraEditors.DateEdit dateEditEndingDate;
        private DevExpress.XtraEditors.LabelControl labelPriceDesc;
        /// <summary>
        /// The designer limits this spinner from -100 to 1,000,000; in the decimal int[] form,
        /// -2147483648 sets only the sign bit.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEditPrice;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrice;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPriceLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEndingDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDaysLeft;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemVolatilitySpin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemVolatilityLower;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInitialCapital;
        private DevExpress.XtraEditors.CheckEdit checkEditIncludeCall;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIncludeCall;
        private DevExpress.XtraEditors.SpinEdit spinEditSpreadWidth;
        private DevExpress.XtraEditors.SpinEdit spinEditExpWidth;
        private DevExpress.XtraEditors.CheckEdit checkEditIncludePut;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIncludePut;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSpreadWidth;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExpWidth;
        private DevExpress.XtraEditors.SimpleButton ButtonRun;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButtonRun;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        /// <summary>
        /// Its EditValueChanged handler is wired in InitializeComponent, not in the constructor.
        /// </summary>
        private TreeMenuComboControl treeMenuComboStrategy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStrategy;
        private DevExpress.XtraEditors.LabelControl labelResults;

        private DevExpress.XtraGrid.Columns.GridColumn colStrategy;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colMktPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxRisk;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxReward;
        private DevExpress.XtraGrid.Columns.GridColumn colRewardRiskRatio;
        private DevExpress.XtraGrid.Columns.GridColumn colProbOfProfit;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectedPrice;
        /// <summary>
        /// This column has no field name, so it holds no data; its cells exist only to host the
        /// copy button.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCopy;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_btnCopy;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ri_blankEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colDelta;
        private DevExpress.XtraGrid.Columns.GridColumn colGamma;
        private DevExpress.XtraGrid.Columns.GridColumn colRho;
        private DevExpress.XtraGrid.Columns.GridColumn colTheta;
        private DevExpress.XtraGrid.Columns.GridColumn colVega;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLabelResults;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupResults;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStrategy;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl labelStrategies;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Bound to the NumResults setting, with string items converted by the binding.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbNumResults;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumResults;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.CheckEdit checkEditIncludeSell;
        private DevExpress.XtraEditors.CheckEdit checkEditIncludeBuy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        /// <summary>
        /// Filled from the RankingField enum in the constructor, before BindControls binds it to
        /// RankBy.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit cbRankBy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRank;
        private DevExpress.XtraEditors.LabelControl labelProjectedPriceRange;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPriceRange;
        /// <summary>
        /// A layout label item, not a control, whose Text is bound to the volatility type setting.
        /// </summary>
        private DevExpress.XtraLayout.SimpleLabelItem labelVolType;
        private DevExpress.XtraGrid.Columns.GridColumn colExpectedResult;
        private DevExpress.XtraGrid.Columns.GridColumn colExpectedProfit;
        private DevExpress.XtraGrid.Columns.GridColumn colProbWeightedAveProfit;
        private DevExpress.XtraGrid.Columns.GridColumn colProbabilityOfLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colProbWeightedAveLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colExpectedLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colMathematicalAdvantage;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectedProfit;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectedPricePctReturn;
        private DevExpress.XtraGrid.Columns.GridColumn colPosDelta;
        private DevExpress.XtraGrid.Columns.GridColumn colPosVega;
        private DevExpress.XtraGrid.Columns.GridColumn colPosTheta;
        private DevExpress.XtraGrid.Columns.GridColumn colPosRho;
        private DevExpress.XtraGrid.Columns.GridColumn colPosGamma;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;


    }
}
