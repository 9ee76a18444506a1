namespace EvleLin.Controls.SettingsControl
{
    partial class SettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties1 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties2 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties3 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
            this.lblColumn = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.vGridControl1 = new SettingsGridControl();
            this.settingsDataSet1 = new SettingsDataSet();
            this.ri_spinOptVolatilityFixedValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_spinStockVolatilityFixedValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_chkStockVolatilityAllowTrim = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ri_spinInterestRateFixedValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_trackOptVolatilityTrimValue = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.ri_trackInterestRate = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.ri_trackStockVolatility = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_iRateFromTo = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_NumPlots = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_PlotDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.ri_PlotColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.ri_cbGraphType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_cbDateRangeType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_cbPricingModel = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_cbOptVolatilitySliderRange = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_cbStockVolatilitySliderRange = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_trackPlotDate1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.ri_trackPlotDate = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.ri_CheckBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ri_trackXZoom = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.riDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.ri_cbEquityAccounts = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ri_cbFutureAccounts = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ri_cbStockVolatilityType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_cbGraphPositionsType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_icbStrikes = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_icbNumExpirations = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_icbUpdateRate = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_SpinEditStdDeviations = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_cbOptVolatilityType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_cbInterestRateType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_HistVolBarsBack = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_buttonStockVolAdjustment = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ri_spinStockVolAdjustment = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_cbPriceFromat = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_MaxMruSymbols = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ri_cbDecimals = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ri_icbExpMoveMode = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_icbNumPlots = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.catCommon = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowInterestRateType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowInterestRateFixedValue = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.merowInterestRateAllowTrim = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
            this.rowInterestRateTrimSlider = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.merowInterestRateFromTo = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
            this.multiEditorRowPropertiesInterestRateFrom = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.multiEditorRowPropertiesInterestRateTo = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.rowStockVolatilityType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowStockVolatilityFixedValue = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.merowStockVolatilityAllowTrim = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
            this.rowStockVolatilitySliderRange = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowStockVolatilityTrimSlider = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.multiEditorRowPropertiesStockVolAllowTrim = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.rowStockVolatilityAdjustment = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
            this.merowStockVolAdj = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.ri_StockVolAdjustment = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.rowHistVolatilityBarsBack = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowOptVolatilityType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowOptVolatilityFixedValue = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.merowOptVolatilityAllowTrim = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
            this.rowOptVolatilitySliderRange = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowOptVolatilityTrimSlider = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.multiEditorRowPropertiesOptVolAllowTrim = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.merowInterestRateType = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
            this.merowIType = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.merowRate = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.rowPricingModel = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowUseMidAsPrice = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowFormatFractions = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowMaxMruSymbols = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catGraph = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowGraphType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowGraphPositionsType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDateRangeType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.meRowDateRange = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
            this.multiEditorRowPropertiesDateFrom = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.multiEditorRowPropertiesDateTo = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.cat2DGraph = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowShowProbabilityCone = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowStandardDeviations = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowShowCrossPoints = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowNumPlots = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot1Date = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot1Color = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot2 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot2date = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot2Color = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot3 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot3Date = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot3Color = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot4 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot4Date = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPlot4Color = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.cat3DGraph = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.catSpreadMatrix = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowNumStrikes = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowNumExpirations = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowExpectedMoveCalculation = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowNumFutures = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowUpdateRate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowShowWeeklys = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowShowQuarterlys = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowShowNonStandard = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowShowMiniOptions = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowQuickTradingMode = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPositionsAllAccounts = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowGreeksDigits = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowProbDecimals = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowLongTips = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catRealPositions = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowSingleSymbolMode = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catOrderSettings = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowOrderEntryAccount = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowFuturesAccount = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.lblHelp = new DevExpress.XtraEditors.LabelControl();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.rowStockVolatilityAdjustment_old = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.meDateFrom = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meDateTo = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meStockVolatilityAllowTrim1 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meOptVolatilityAllowTrim1 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meInterestRateFrom0 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meInterestRateTo0 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meInterestRateAllowTrim1 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meInterestRateAllowTrimLabel = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meStockVolatilityAllowTrim0 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.merowStockVolatilityAllowTrim0 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meOptVolatilityAllowTrim0 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meInterestRateAllowTrim0 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.edInterestRateFrom = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.edInterestRateTo = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meInterestRateFrom = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meInterestRateTo = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            this.meStockVolatilityTrimLabel = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinOptVolatilityFixedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinStockVolatilityFixedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_chkStockVolatilityAllowTrim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinInterestRateFixedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackOptVolatilityTrimValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackInterestRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackStockVolatility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_iRateFromTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_NumPlots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_PlotDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_PlotDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_PlotColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbGraphType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbDateRangeType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbPricingModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbOptVolatilitySliderRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbStockVolatilitySliderRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackPlotDate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackPlotDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_CheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackXZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbEquityAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbFutureAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbStockVolatilityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbGraphPositionsType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbStrikes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbNumExpirations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbUpdateRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_SpinEditStdDeviations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbOptVolatilityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbInterestRateType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_HistVolBarsBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_buttonStockVolAdjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinStockVolAdjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbPriceFromat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_MaxMruSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbDecimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbExpMoveMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbNumPlots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // merowInterestRateAllowTrim
            // 
            multiEditorRowProperties2.FieldName = "merowInterestRateAllowTrim";
            multiEditorRowProperties2.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // merowStockVolatilityAllowTrim1
            // 
            multiEditorRowProperties1.CellWidth = 467;
            multiEditorRowProperties1.FieldName = "merowStockVolatilityAllowTrim1";
            multiEditorRowProperties1.UnboundType = DevExpress.Data.UnboundColumnType.String;
            multiEditorRowProperties1.Width = 15;
            // 
            // merowOptVolatilityAllowTrim
            // 
            multiEditorRowProperties3.CellWidth = 455;
            multiEditorRowProperties3.FieldName = "merowOptVolatilityAllowTrim1";
            multiEditorRowProperties3.UnboundType = DevExpress.Data.UnboundColumnType.String;
            multiEditorRowProperties3.Width = 15;
            // 
            // lblColumn
            // 
            this.lblColumn.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblColumn.Location = new System.Drawing.Point(2, 2);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblColumn.Size = new System.Drawing.Size(29, 18);
            this.lblColumn.TabIndex = 4;
            this.lblColumn.Text = "Graph";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.LightGray;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.vGridControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Black;
            this.splitContainer1.Panel2.Controls.Add(this.panelBottom);
            this.splitContainer1.Panel2MinSize = 40;
            this.splitContainer1.Size = new System.Drawing.Size(374, 504);
            this.splitContainer1.SplitterDistance = 429;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 4;
            // 
            // vGridControl1
            // 
            this.vGridControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.vGridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.vGridControl1.DataMember = "Settings";
            this.vGridControl1.DataSource = this.settingsDataSet1;
            this.vGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGridControl1.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.vGridControl1.Location = new System.Drawing.Point(0, 0);
            this.vGridControl1.Name = "vGridControl1";
            this.vGridControl1.OptionsBehavior.ResizeRowHeaders = false;
            this.vGridControl1.OptionsBehavior.UseDefaultEditorsCollection = false;
            this.vGridControl1.OptionsView.ShowFocusedFrame = false;
            this.vGridControl1.Padding = new System.Windows.Forms.Padding(5);
            this.vGridControl1.RecordsInterval = 5;
            this.vGridControl1.RecordWidth = 93;
            this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_spinOptVolatilityFixedValue,
            this.ri_spinStockVolatilityFixedValue,
            this.ri_chkStockVolatilityAllowTrim,
            this.ri_spinInterestRateFixedValue,
            this.ri_trackOptVolatilityTrimValue,
            this.ri_trackInterestRate,
            this.ri_trackStockVolatility,
            this.repositoryItemSpinEdit1,
            this.ri_iRateFromTo,
            this.ri_NumPlots,
            this.ri_PlotDate,
            this.ri_PlotColor,
            this.ri_cbGraphType,
            this.ri_cbDateRangeType,
            this.ri_cbPricingModel,
            this.ri_cbOptVolatilitySliderRange,
            this.ri_cbStockVolatilitySliderRange,
            this.ri_trackPlotDate1,
            this.ri_trackPlotDate,
            this.ri_CheckBox,
            this.ri_trackXZoom,
            this.riDateEdit,
            this.ri_cbEquityAccounts,
            this.ri_cbFutureAccounts,
            this.ri_cbStockVolatilityType,
            this.ri_cbGraphPositionsType,
            this.ri_icbStrikes,
            this.ri_icbNumExpirations,
            this.ri_icbUpdateRate,
            this.ri_SpinEditStdDeviations,
            this.ri_cbOptVolatilityType,
            this.ri_cbInterestRateType,
            this.ri_HistVolBarsBack,
            this.repositoryItemSpinEdit2,
            this.repositoryItemSpinEdit3,
            this.ri_buttonStockVolAdjustment,
            this.ri_spinStockVolAdjustment,
            this.ri_cbPriceFromat,
            this.ri_MaxMruSymbols,
            this.ri_cbDecimals,
            this.ri_icbExpMoveMode,
            this.ri_icbNumPlots});
            this.vGridControl1.RowHeaderWidth = 107;
            this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catCommon,
            this.catGraph,
            this.catSpreadMatrix,
            this.catRealPositions,
            this.catOrderSettings});
            this.vGridControl1.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
            this.vGridControl1.Size = new System.Drawing.Size(374, 429);
            this.vGridControl1.TabIndex = 1;
            this.vGridControl1.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.VGridControl1FocusedRowChanged);
            this.vGridControl1.Click += new System.EventHandler(this.vGridControl1_Click);
            // 
            // settingsDataSet1
            // 
            this.settingsDataSet1.DataSetName = "SettingsDataSet";
            this.settingsDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ri_spinOptVolatilityFixedValue
            // 
            this.ri_spinOptVolatilityFixedValue.AutoHeight = false;
            this.ri_spinOptVolatilityFixedValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_spinOptVolatilityFixedValue.DisplayFormat.FormatString = "##%";
            this.ri_spinOptVolatilityFixedValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_spinOptVolatilityFixedValue.EditFormat.FormatString = "##%";
            this.ri_spinOptVolatilityFixedValue.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_spinOptVolatilityFixedValue.Mask.EditMask = "P0";
            this.ri_spinOptVolatilityFixedValue.Mask.UseMaskAsDisplayFormat = true;
            this.ri_spinOptVolatilityFixedValue.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ri_spinOptVolatilityFixedValue.Name = "ri_spinOptVolatilityFixedValue";
            // 
            // ri_spinStockVolatilityFixedValue
            // 
            this.ri_spinStockVolatilityFixedValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_spinStockVolatilityFixedValue.DisplayFormat.FormatString = "##.00%";
            this.ri_spinStockVolatilityFixedValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_spinStockVolatilityFixedValue.EditFormat.FormatString = "##.00%";
            this.ri_spinStockVolatilityFixedValue.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_spinStockVolatilityFixedValue.Mask.EditMask = "P2";
            this.ri_spinStockVolatilityFixedValue.Mask.UseMaskAsDisplayFormat = true;
            this.ri_spinStockVolatilityFixedValue.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ri_spinStockVolatilityFixedValue.Name = "ri_spinStockVolatilityFixedValue";
            // 
            // ri_chkStockVolatilityAllowTrim
            // 
            this.ri_chkStockVolatilityAllowTrim.Caption = "";
            this.ri_chkStockVolatilityAllowTrim.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ri_chkStockVolatilityAllowTrim.Name = "ri_chkStockVolatilityAllowTrim";
            // 
            // ri_spinInterestRateFixedValue
            // 
            this.ri_spinInterestRateFixedValue.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ri_spinInterestRateFixedValue.AutoHeight = false;
            this.ri_spinInterestRateFixedValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_spinInterestRateFixedValue.DisplayFormat.FormatString = "##%";
            this.ri_spinInterestRateFixedValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_spinInterestRateFixedValue.EditFormat.FormatString = "##%";
            this.ri_spinInterestRateFixedValue.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_spinInterestRateFixedValue.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.ri_spinInterestRateFixedValue.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.ri_spinInterestRateFixedValue.Mask.EditMask = "P2";
            this.ri_spinInterestRateFixedValue.Mask.UseMaskAsDisplayFormat = true;
            this.ri_spinInterestRateFixedValue.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ri_spinInterestRateFixedValue.Name = "ri_spinInterestRateFixedValue";
            // 
            // ri_trackOptVolatilityTrimValue
            // 
            this.ri_trackOptVolatilityTrimValue.HighlightSelectedRange = false;
            this.ri_trackOptVolatilityTrimValue.Minimum = -10;
            this.ri_trackOptVolatilityTrimValue.Name = "ri_trackOptVolatilityTrimValue";
            this.ri_trackOptVolatilityTrimValue.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.Rectangle;
            this.ri_trackOptVolatilityTrimValue.ShowValueToolTip = true;
            // 
            // ri_trackInterestRate
            // 
            this.ri_trackInterestRate.Maximum = 100;
            this.ri_trackInterestRate.Name = "ri_trackInterestRate";
            this.ri_trackInterestRate.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.Rectangle;
            // 
            // ri_trackStockVolatility
            // 
            this.ri_trackStockVolatility.Minimum = -10;
            this.ri_trackStockVolatility.Name = "ri_trackStockVolatility";
            this.ri_trackStockVolatility.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.Rectangle;
            this.ri_trackStockVolatility.ShowValueToolTip = true;
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.DisplayFormat.FormatString = "##%";
            this.repositoryItemSpinEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.EditFormat.FormatString = "##%";
            this.repositoryItemSpinEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit1.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.repositoryItemSpinEdit1.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.repositoryItemSpinEdit1.Mask.EditMask = "P2";
            this.repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // ri_iRateFromTo
            // 
            this.ri_iRateFromTo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ri_iRateFromTo.AutoHeight = false;
            this.ri_iRateFromTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_iRateFromTo.DisplayFormat.FormatString = "##%";
            this.ri_iRateFromTo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_iRateFromTo.EditFormat.FormatString = "##%";
            this.ri_iRateFromTo.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_iRateFromTo.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.ri_iRateFromTo.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.ri_iRateFromTo.Mask.EditMask = "P2";
            this.ri_iRateFromTo.Mask.UseMaskAsDisplayFormat = true;
            this.ri_iRateFromTo.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ri_iRateFromTo.Name = "ri_iRateFromTo";
            // 
            // ri_NumPlots
            // 
            this.ri_NumPlots.AutoHeight = false;
            this.ri_NumPlots.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_NumPlots.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.ri_NumPlots.IsFloatValue = false;
            this.ri_NumPlots.Mask.EditMask = "N00";
            this.ri_NumPlots.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.ri_NumPlots.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ri_NumPlots.Name = "ri_NumPlots";
            this.ri_NumPlots.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ri_PlotDate
            // 
            this.ri_PlotDate.AutoHeight = false;
            this.ri_PlotDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_PlotDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_PlotDate.Name = "ri_PlotDate";
            // 
            // ri_PlotColor
            // 
            this.ri_PlotColor.AutoHeight = false;
            this.ri_PlotColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_PlotColor.Name = "ri_PlotColor";
            this.ri_PlotColor.ShowSystemColors = false;
            this.ri_PlotColor.ShowWebColors = false;
            this.ri_PlotColor.StoreColorAsInteger = true;
            // 
            // ri_cbGraphType
            // 
            this.ri_cbGraphType.AutoHeight = false;
            this.ri_cbGraphType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbGraphType.Name = "ri_cbGraphType";
            // 
            // ri_cbDateRangeType
            // 
            this.ri_cbDateRangeType.AutoHeight = false;
            this.ri_cbDateRangeType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbDateRangeType.Name = "ri_cbDateRangeType";
            // 
            // ri_cbPricingModel
            // 
            this.ri_cbPricingModel.AutoHeight = false;
            this.ri_cbPricingModel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbPricingModel.Name = "ri_cbPricingModel";
            // 
            // ri_cbOptVolatilitySliderRange
            // 
            this.ri_cbOptVolatilitySliderRange.AutoHeight = false;
            this.ri_cbOptVolatilitySliderRange.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbOptVolatilitySliderRange.Name = "ri_cbOptVolatilitySliderRange";
            // 
            // ri_cbStockVolatilitySliderRange
            // 
            this.ri_cbStockVolatilitySliderRange.AutoHeight = false;
            this.ri_cbStockVolatilitySliderRange.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbStockVolatilitySliderRange.Name = "ri_cbStockVolatilitySliderRange";
            // 
            // ri_trackPlotDate1
            // 
            this.ri_trackPlotDate1.Maximum = 100;
            this.ri_trackPlotDate1.Name = "ri_trackPlotDate1";
            // 
            // ri_trackPlotDate
            // 
            this.ri_trackPlotDate.Maximum = 100;
            this.ri_trackPlotDate.Name = "ri_trackPlotDate";
            this.ri_trackPlotDate.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            // 
            // ri_CheckBox
            // 
            this.ri_CheckBox.AutoHeight = false;
            this.ri_CheckBox.Caption = "";
            this.ri_CheckBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ri_CheckBox.Name = "ri_CheckBox";
            // 
            // ri_trackXZoom
            // 
            this.ri_trackXZoom.Maximum = 150;
            this.ri_trackXZoom.Minimum = -150;
            this.ri_trackXZoom.Name = "ri_trackXZoom";
            this.ri_trackXZoom.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            // 
            // riDateEdit
            // 
            this.riDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.riDateEdit.AutoHeight = false;
            this.riDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riDateEdit.Name = "riDateEdit";
            this.riDateEdit.ShowWeekNumbers = true;
            // 
            // ri_cbEquityAccounts
            // 
            this.ri_cbEquityAccounts.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.ri_cbEquityAccounts.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbEquityAccounts.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Account", "AC_Account Name", 99, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Alias", "AC_Alias Name", 99, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.ri_cbEquityAccounts.Name = "ri_cbEquityAccounts";
            this.ri_cbEquityAccounts.ShowFooter = false;
            this.ri_cbEquityAccounts.ShowHeader = false;
            this.ri_cbEquityAccounts.ShowLines = false;
            this.ri_cbEquityAccounts.ShowPopupShadow = false;
            // 
            // ri_cbFutureAccounts
            // 
            this.ri_cbFutureAccounts.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.ri_cbFutureAccounts.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbFutureAccounts.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Account", "AC_Account Name", 99, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Alias", "AC_Alias Name", 99, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.ri_cbFutureAccounts.Name = "ri_cbFutureAccounts";
            this.ri_cbFutureAccounts.ShowFooter = false;
            this.ri_cbFutureAccounts.ShowHeader = false;
            this.ri_cbFutureAccounts.ShowLines = false;
            this.ri_cbFutureAccounts.ShowPopupShadow = false;
            // 
            // ri_cbStockVolatilityType
            // 
            this.ri_cbStockVolatilityType.AutoHeight = false;
            this.ri_cbStockVolatilityType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbStockVolatilityType.Name = "ri_cbStockVolatilityType";
            // 
            // ri_cbGraphPositionsType
            // 
            this.ri_cbGraphPositionsType.AutoHeight = false;
            this.ri_cbGraphPositionsType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbGraphPositionsType.Name = "ri_cbGraphPositionsType";
            // 
            // ri_icbStrikes
            // 
            this.ri_icbStrikes.AutoHeight = false;
            this.ri_icbStrikes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_icbStrikes.Name = "ri_icbStrikes";
            // 
            // ri_icbNumExpirations
            // 
            this.ri_icbNumExpirations.AutoHeight = false;
            this.ri_icbNumExpirations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_icbNumExpirations.Name = "ri_icbNumExpirations";
            // 
            // ri_icbUpdateRate
            // 
            this.ri_icbUpdateRate.AutoHeight = false;
            this.ri_icbUpdateRate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_icbUpdateRate.Name = "ri_icbUpdateRate";
            // 
            // ri_SpinEditStdDeviations
            // 
            this.ri_SpinEditStdDeviations.AutoHeight = false;
            this.ri_SpinEditStdDeviations.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_SpinEditStdDeviations.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_SpinEditStdDeviations.EditFormat.FormatString = "0.0";
            this.ri_SpinEditStdDeviations.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_SpinEditStdDeviations.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.ri_SpinEditStdDeviations.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ri_SpinEditStdDeviations.Mask.EditMask = "0.0";
            this.ri_SpinEditStdDeviations.Mask.ShowPlaceHolders = false;
            this.ri_SpinEditStdDeviations.Mask.UseMaskAsDisplayFormat = true;
            this.ri_SpinEditStdDeviations.MaxValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.ri_SpinEditStdDeviations.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.ri_SpinEditStdDeviations.Name = "ri_SpinEditStdDeviations";
            // 
            // ri_cbOptVolatilityType
            // 
            this.ri_cbOptVolatilityType.AutoHeight = false;
            this.ri_cbOptVolatilityType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbOptVolatilityType.Name = "ri_cbOptVolatilityType";
            // 
            // ri_cbInterestRateType
            // 
            this.ri_cbInterestRateType.AutoHeight = false;
            this.ri_cbInterestRateType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbInterestRateType.Name = "ri_cbInterestRateType";
            // 
            // ri_HistVolBarsBack
            // 
            this.ri_HistVolBarsBack.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ri_HistVolBarsBack.AutoHeight = false;
            this.ri_HistVolBarsBack.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_HistVolBarsBack.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.ri_HistVolBarsBack.IsFloatValue = false;
            this.ri_HistVolBarsBack.Mask.EditMask = "N00";
            this.ri_HistVolBarsBack.Mask.UseMaskAsDisplayFormat = true;
            this.ri_HistVolBarsBack.MaxValue = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.ri_HistVolBarsBack.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ri_HistVolBarsBack.Name = "ri_HistVolBarsBack";
            // 
            // repositoryItemSpinEdit2
            // 
            this.repositoryItemSpinEdit2.AutoHeight = false;
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit2.DisplayFormat.FormatString = "##.00%";
            this.repositoryItemSpinEdit2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit2.EditFormat.FormatString = "##.00%";
            this.repositoryItemSpinEdit2.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit2.Mask.EditMask = "P2";
            this.repositoryItemSpinEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit2.MaxValue = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.MinValue = new decimal(new int[] {
            1500,
            0,
            0,
            -2147483648});
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            // 
            // repositoryItemSpinEdit3
            // 
            this.repositoryItemSpinEdit3.AutoHeight = false;
            this.repositoryItemSpinEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
            // 
            // ri_buttonStockVolAdjustment
            // 
            this.ri_buttonStockVolAdjustment.AutoHeight = false;
            this.ri_buttonStockVolAdjustment.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, global::EvleLin.Properties.Resources.Reset, -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, global::EvleLin.Properties.Resources.Reset, null, null, true)});
            this.ri_buttonStockVolAdjustment.Name = "ri_buttonStockVolAdjustment";
            this.ri_buttonStockVolAdjustment.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ri_spinStockVolAdjustment
            // 
            this.ri_spinStockVolAdjustment.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ri_spinStockVolAdjustment.AutoHeight = false;
            this.ri_spinStockVolAdjustment.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_spinStockVolAdjustment.DisplayFormat.FormatString = "#0.00%";
            this.ri_spinStockVolAdjustment.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_spinStockVolAdjustment.EditFormat.FormatString = "#0.00%";
            this.ri_spinStockVolAdjustment.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_spinStockVolAdjustment.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.ri_spinStockVolAdjustment.Mask.EditMask = "P2";
            this.ri_spinStockVolAdjustment.Mask.UseMaskAsDisplayFormat = true;
            this.ri_spinStockVolAdjustment.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ri_spinStockVolAdjustment.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ri_spinStockVolAdjustment.Name = "ri_spinStockVolAdjustment";
            // 
            // ri_cbPriceFromat
            // 
            this.ri_cbPriceFromat.AutoHeight = false;
            this.ri_cbPriceFromat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbPriceFromat.Name = "ri_cbPriceFromat";
            // 
            // ri_MaxMruSymbols
            // 
            this.ri_MaxMruSymbols.AutoHeight = false;
            this.ri_MaxMruSymbols.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_MaxMruSymbols.EditFormat.FormatString = "N00";
            this.ri_MaxMruSymbols.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_MaxMruSymbols.IsFloatValue = false;
            this.ri_MaxMruSymbols.Mask.EditMask = "N00";
            this.ri_MaxMruSymbols.Mask.UseMaskAsDisplayFormat = true;
            this.ri_MaxMruSymbols.MaxValue = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.ri_MaxMruSymbols.Name = "ri_MaxMruSymbols";
            // 
            // ri_cbDecimals
            // 
            this.ri_cbDecimals.AutoHeight = false;
            this.ri_cbDecimals.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbDecimals.Name = "ri_cbDecimals";
            this.ri_cbDecimals.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ri_icbExpMoveMode
            // 
            this.ri_icbExpMoveMode.AutoHeight = false;
            this.ri_icbExpMoveMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_icbExpMoveMode.Name = "ri_icbExpMoveMode";
            // 
            // ri_icbNumPlots
            // 
            this.ri_icbNumPlots.AutoHeight = false;
            this.ri_icbNumPlots.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_icbNumPlots.Name = "ri_icbNumPlots";
            // 
            // catCommon
            // 
            this.catCommon.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowInterestRateType,
            this.rowStockVolatilityType,
            this.rowStockVolatilityAdjustment,
            this.rowHistVolatilityBarsBack,
            this.rowOptVolatilityType,
            this.merowInterestRateType,
            this.rowPricingModel,
            this.rowUseMidAsPrice,
            this.rowFormatFractions,
            this.rowMaxMruSymbols});
            this.catCommon.Name = "catCommon";
            this.catCommon.Properties.Caption = global::EvleLin.Properties.Resources.Common;
            // 
            // rowInterestRateType
            // 
            this.rowInterestRateType.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowInterestRateFixedValue});
            this.rowInterestRateType.Name = "rowInterestRateType";
            this.rowInterestRateType.Properties.Caption = global::EvleLin.Properties.Resources.InterestRateTypeRowCaption;
            this.rowInterestRateType.Properties.FieldName = "InterestRateType";
            this.rowInterestRateType.Properties.RowEdit = this.ri_cbInterestRateType;
            this.rowInterestRateType.Visible = false;
            // 
            // rowInterestRateFixedValue
            // 
            this.rowInterestRateFixedValue.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.merowInterestRateAllowTrim});
            this.rowInterestRateFixedValue.Expanded = false;
            this.rowInterestRateFixedValue.Name = "rowInterestRateFixedValue";
            this.rowInterestRateFixedValue.Properties.Caption = global::EvleLin.Properties.Resources.InterestRate;
            this.rowInterestRateFixedValue.Properties.FieldName = "InterestRateFixedValue";
            this.rowInterestRateFixedValue.Properties.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.rowInterestRateFixedValue.Properties.RowEdit = this.ri_spinInterestRateFixedValue;
            // 
            // merowInterestRateAllowTrim
            // 
            this.merowInterestRateAllowTrim.Appearance.Options.UseTextOptions = true;
            this.merowInterestRateAllowTrim.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.merowInterestRateAllowTrim.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowInterestRateTrimSlider,
            this.merowInterestRateFromTo});
            this.merowInterestRateAllowTrim.Expanded = false;
            this.merowInterestRateAllowTrim.Name = "merowInterestRateAllowTrim";
            this.merowInterestRateAllowTrim.OptionsRow.AllowMove = false;
            this.merowInterestRateAllowTrim.OptionsRow.AllowSize = false;
            this.merowInterestRateAllowTrim.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            multiEditorRowProperties2});
            this.merowInterestRateAllowTrim.SeparatorKind = DevExpress.XtraVerticalGrid.Rows.SeparatorKind.String;
            this.merowInterestRateAllowTrim.Visible = false;
            // 
            // rowInterestRateTrimSlider
            // 
            this.rowInterestRateTrimSlider.Name = "rowInterestRateTrimSlider";
            this.rowInterestRateTrimSlider.Properties.Caption = global::EvleLin.Properties.Resources.TrimValue;
            this.rowInterestRateTrimSlider.Properties.FieldName = "InterestRateSliderPos";
            this.rowInterestRateTrimSlider.Properties.RowEdit = this.ri_trackInterestRate;
            // 
            // merowInterestRateFromTo
            // 
            this.merowInterestRateFromTo.Name = "merowInterestRateFromTo";
            this.merowInterestRateFromTo.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowPropertiesInterestRateFrom,
            this.multiEditorRowPropertiesInterestRateTo});
            // 
            // multiEditorRowPropertiesInterestRateFrom
            // 
            this.multiEditorRowPropertiesInterestRateFrom.Caption = global::EvleLin.Properties.Resources.From;
            this.multiEditorRowPropertiesInterestRateFrom.FieldName = "InterestRateFrom";
            this.multiEditorRowPropertiesInterestRateFrom.Format.FormatString = "##%";
            this.multiEditorRowPropertiesInterestRateFrom.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.multiEditorRowPropertiesInterestRateFrom.RowEdit = this.ri_iRateFromTo;
            // 
            // multiEditorRowPropertiesInterestRateTo
            // 
            this.multiEditorRowPropertiesInterestRateTo.Caption = global::EvleLin.Properties.Resources.To;
            this.multiEditorRowPropertiesInterestRateTo.FieldName = "InterestRateTo";
            this.multiEditorRowPropertiesInterestRateTo.Format.FormatString = "##%";
            this.multiEditorRowPropertiesInterestRateTo.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.multiEditorRowPropertiesInterestRateTo.RowEdit = this.ri_iRateFromTo;
            // 
            // rowStockVolatilityType
            // 
            this.rowStockVolatilityType.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowStockVolatilityFixedValue,
            this.merowStockVolatilityAllowTrim});
            this.rowStockVolatilityType.Name = "rowStockVolatilityType";
            this.rowStockVolatilityType.Properties.Caption = global::EvleLin.Properties.Resources.StockVolatilitySource;
            this.rowStockVolatilityType.Properties.FieldName = "StockVolatilityType";
            this.rowStockVolatilityType.Properties.RowEdit = this.ri_cbStockVolatilityType;
            this.rowStockVolatilityType.Visible = false;
            // 
            // rowStockVolatilityFixedValue
            // 
            this.rowStockVolatilityFixedValue.Name = "rowStockVolatilityFixedValue";
            this.rowStockVolatilityFixedValue.Properties.Caption = global::EvleLin.Properties.Resources.FixedValue;
            this.rowStockVolatilityFixedValue.Properties.FieldName = "StockVolatilityFixedValue";
            this.rowStockVolatilityFixedValue.Properties.RowEdit = this.ri_spinStockVolatilityFixedValue;
            // 
            // merowStockVolatilityAllowTrim
            // 
            this.merowStockVolatilityAllowTrim.Appearance.Options.UseTextOptions = true;
            this.merowStockVolatilityAllowTrim.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.merowStockVolatilityAllowTrim.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowStockVolatilitySliderRange,
            this.rowStockVolatilityTrimSlider});
            this.merowStockVolatilityAllowTrim.Name = "merowStockVolatilityAllowTrim";
            this.merowStockVolatilityAllowTrim.OptionsRow.AllowMove = false;
            this.merowStockVolatilityAllowTrim.OptionsRow.AllowSize = false;
            this.merowStockVolatilityAllowTrim.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowPropertiesStockVolAllowTrim,
            multiEditorRowProperties1});
            this.merowStockVolatilityAllowTrim.SeparatorKind = DevExpress.XtraVerticalGrid.Rows.SeparatorKind.String;
            this.merowStockVolatilityAllowTrim.Visible = false;
            // 
            // rowStockVolatilitySliderRange
            // 
            this.rowStockVolatilitySliderRange.Name = "rowStockVolatilitySliderRange";
            this.rowStockVolatilitySliderRange.Properties.Caption = global::EvleLin.Properties.Resources.SliderRange;
            this.rowStockVolatilitySliderRange.Properties.FieldName = "StockVolatilitySliderRange";
            this.rowStockVolatilitySliderRange.Properties.RowEdit = this.ri_cbStockVolatilitySliderRange;
            // 
            // rowStockVolatilityTrimSlider
            // 
            this.rowStockVolatilityTrimSlider.Name = "rowStockVolatilityTrimSlider";
            this.rowStockVolatilityTrimSlider.Properties.Caption = global::EvleLin.Properties.Resources.TrimValue;
            this.rowStockVolatilityTrimSlider.Properties.FieldName = "StockVolatilitySliderPos";
            this.rowStockVolatilityTrimSlider.Properties.RowEdit = this.ri_trackStockVolatility;
            // 
            // multiEditorRowPropertiesStockVolAllowTrim
            // 
            this.multiEditorRowPropertiesStockVolAllowTrim.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.multiEditorRowPropertiesStockVolAllowTrim.CellWidth = 45;
            this.multiEditorRowPropertiesStockVolAllowTrim.FieldName = "StockVolatilityAllowTrim";
            this.multiEditorRowPropertiesStockVolAllowTrim.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            this.multiEditorRowPropertiesStockVolAllowTrim.Width = 73;
            // 
            // rowStockVolatilityAdjustment
            // 
            this.rowStockVolatilityAdjustment.Name = "rowStockVolatilityAdjustment";
            this.rowStockVolatilityAdjustment.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.merowStockVolAdj,
            this.ri_StockVolAdjustment});
            this.rowStockVolatilityAdjustment.SeparatorKind = DevExpress.XtraVerticalGrid.Rows.SeparatorKind.String;
            this.rowStockVolatilityAdjustment.Visible = false;
            // 
            // merowStockVolAdj
            // 
            this.merowStockVolAdj.Caption = global::EvleLin.Properties.Resources.StockVolatilityAdjustment;
            this.merowStockVolAdj.CellWidth = 15;
            this.merowStockVolAdj.FieldName = "StockVolatilityAdjustment";
            this.merowStockVolAdj.RowEdit = this.ri_buttonStockVolAdjustment;
            this.merowStockVolAdj.Width = 200;
            // 
            // ri_StockVolAdjustment
            // 
            this.ri_StockVolAdjustment.FieldName = "StockVolatilityAdjustment";
            this.ri_StockVolAdjustment.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_StockVolAdjustment.RowEdit = this.ri_spinStockVolAdjustment;
            // 
            // rowHistVolatilityBarsBack
            // 
            this.rowHistVolatilityBarsBack.Name = "rowHistVolatilityBarsBack";
            this.rowHistVolatilityBarsBack.Properties.Caption = global::EvleLin.Properties.Resources.HistVolatilityBarsBack;
            this.rowHistVolatilityBarsBack.Properties.FieldName = "BarsBack";
            this.rowHistVolatilityBarsBack.Properties.RowEdit = this.ri_HistVolBarsBack;
            // 
            // rowOptVolatilityType
            // 
            this.rowOptVolatilityType.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowOptVolatilityFixedValue,
            this.merowOptVolatilityAllowTrim});
            this.rowOptVolatilityType.Expanded = false;
            this.rowOptVolatilityType.Name = "rowOptVolatilityType";
            this.rowOptVolatilityType.Properties.Caption = global::EvleLin.Properties.Resources.OptVolatilitySourceRowCaption;
            this.rowOptVolatilityType.Properties.FieldName = "OptVolatilityType";
            this.rowOptVolatilityType.Properties.RowEdit = this.ri_cbOptVolatilityType;
            // 
            // rowOptVolatilityFixedValue
            // 
            this.rowOptVolatilityFixedValue.Name = "rowOptVolatilityFixedValue";
            this.rowOptVolatilityFixedValue.Properties.Caption = global::EvleLin.Properties.Resources.FixedValue;
            this.rowOptVolatilityFixedValue.Properties.FieldName = "OptVolatilityFixedValue";
            this.rowOptVolatilityFixedValue.Properties.RowEdit = this.ri_spinOptVolatilityFixedValue;
            this.rowOptVolatilityFixedValue.Visible = false;
            // 
            // merowOptVolatilityAllowTrim
            // 
            this.merowOptVolatilityAllowTrim.Appearance.Options.UseTextOptions = true;
            this.merowOptVolatilityAllowTrim.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.merowOptVolatilityAllowTrim.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowOptVolatilitySliderRange,
            this.rowOptVolatilityTrimSlider});
            this.merowOptVolatilityAllowTrim.Name = "merowOptVolatilityAllowTrim";
            this.merowOptVolatilityAllowTrim.OptionsRow.AllowMove = false;
            this.merowOptVolatilityAllowTrim.OptionsRow.AllowSize = false;
            this.merowOptVolatilityAllowTrim.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowPropertiesOptVolAllowTrim,
            multiEditorRowProperties3});
            this.merowOptVolatilityAllowTrim.SeparatorKind = DevExpress.XtraVerticalGrid.Rows.SeparatorKind.String;
            this.merowOptVolatilityAllowTrim.Visible = false;
            // 
            // rowOptVolatilitySliderRange
            // 
            this.rowOptVolatilitySliderRange.Name = "rowOptVolatilitySliderRange";
            this.rowOptVolatilitySliderRange.Properties.Caption = global::EvleLin.Properties.Resources.SliderRange;
            this.rowOptVolatilitySliderRange.Properties.FieldName = "OptVolatilitySliderRange";
            this.rowOptVolatilitySliderRange.Properties.RowEdit = this.ri_cbOptVolatilitySliderRange;
            // 
            // rowOptVolatilityTrimSlider
            // 
            this.rowOptVolatilityTrimSlider.Name = "rowOptVolatilityTrimSlider";
            this.rowOptVolatilityTrimSlider.Properties.Caption = global::EvleLin.Properties.Resources.TrimValue;
            this.rowOptVolatilityTrimSlider.Properties.FieldName = "OptVolatilitySliderPos";
            this.rowOptVolatilityTrimSlider.Properties.RowEdit = this.ri_trackOptVolatilityTrimValue;
            // 
            // multiEditorRowPropertiesOptVolAllowTrim
            // 
            this.multiEditorRowPropertiesOptVolAllowTrim.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.multiEditorRowPropertiesOptVolAllowTrim.CellWidth = 57;
            this.multiEditorRowPropertiesOptVolAllowTrim.FieldName = "OptVolatilityAllowTrim";
            this.multiEditorRowPropertiesOptVolAllowTrim.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            this.multiEditorRowPropertiesOptVolAllowTrim.Width = 327;
            // 
            // merowInterestRateType
            // 
            this.merowInterestRateType.Name = "merowInterestRateType";
            this.merowInterestRateType.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.merowIType,
            this.merowRate});
            this.merowInterestRateType.SeparatorKind = DevExpress.XtraVerticalGrid.Rows.SeparatorKind.String;
            // 
            // merowIType
            // 
            this.merowIType.Caption = global::EvleLin.Properties.Resources.InterestRate;
            this.merowIType.FieldName = "InterestRateType";
            this.merowIType.RowEdit = this.ri_cbInterestRateType;
            this.merowIType.Width = 175;
            // 
            // merowRate
            // 
            this.merowRate.FieldName = "InterestRateFixedValue";
            this.merowRate.RowEdit = this.ri_spinInterestRateFixedValue;
            this.merowRate.Width = 15;
            // 
            // rowPricingModel
            // 
            this.rowPricingModel.Name = "rowPricingModel";
            this.rowPricingModel.Properties.Caption = global::EvleLin.Properties.Resources.PricingModelCaption;
            this.rowPricingModel.Properties.FieldName = "PricingModel";
            this.rowPricingModel.Properties.RowEdit = this.ri_cbPricingModel;
            // 
            // rowUseMidAsPrice
            // 
            this.rowUseMidAsPrice.Name = "rowUseMidAsPrice";
            this.rowUseMidAsPrice.Properties.Caption = global::EvleLin.Properties.Resources.UseMidpointAsPriceRowCaption;
            this.rowUseMidAsPrice.Properties.FieldName = "UseMidAsPrice";
            this.rowUseMidAsPrice.Properties.RowEdit = this.ri_CheckBox;
            // 
            // rowFormatFractions
            // 
            this.rowFormatFractions.Name = "rowFormatFractions";
            this.rowFormatFractions.Properties.Caption = "Fractional Prices Format";
            this.rowFormatFractions.Properties.FieldName = "FractionsAsDecimals";
            this.rowFormatFractions.Properties.RowEdit = this.ri_cbPriceFromat;
            // 
            // rowMaxMruSymbols
            // 
            this.rowMaxMruSymbols.Name = "rowMaxMruSymbols";
            this.rowMaxMruSymbols.Properties.Caption = "Max MRU Symbols";
            this.rowMaxMruSymbols.Properties.FieldName = "SymbolSelectorMruSize";
            this.rowMaxMruSymbols.Properties.RowEdit = this.ri_MaxMruSymbols;
            this.rowMaxMruSymbols.Properties.ToolTip = "Set Maximum number of Most Recently Used symbols displayed in Symbol Selecter";
            // 
            // catGraph
            // 
            this.catGraph.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowGraphType,
            this.rowGraphPositionsType,
            this.rowDateRangeType,
            this.cat2DGraph,
            this.cat3DGraph});
            this.catGraph.Name = "catGraph";
            this.catGraph.Properties.Caption = global::EvleLin.Properties.Resources.Graph;
            // 
            // rowGraphType
            // 
            this.rowGraphType.Name = "rowGraphType";
            this.rowGraphType.Properties.Caption = global::EvleLin.Properties.Resources.GraphTypeRowCaption;
            this.rowGraphType.Properties.FieldName = "GraphType";
            this.rowGraphType.Properties.RowEdit = this.ri_cbGraphType;
            this.rowGraphType.Visible = false;
            // 
            // rowGraphPositionsType
            // 
            this.rowGraphPositionsType.Name = "rowGraphPositionsType";
            this.rowGraphPositionsType.Properties.Caption = global::EvleLin.Properties.Resources.GraphPositions;
            this.rowGraphPositionsType.Properties.FieldName = "GraphPositionsOfType";
            this.rowGraphPositionsType.Properties.RowEdit = this.ri_cbGraphPositionsType;
            this.rowGraphPositionsType.Visible = false;
            // 
            // rowDateRangeType
            // 
            this.rowDateRangeType.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.meRowDateRange});
            this.rowDateRangeType.Name = "rowDateRangeType";
            this.rowDateRangeType.Properties.Caption = global::EvleLin.Properties.Resources.DateRange;
            this.rowDateRangeType.Properties.FieldName = "DateRangeType";
            this.rowDateRangeType.Properties.RowEdit = this.ri_cbDateRangeType;
            // 
            // meRowDateRange
            // 
            this.meRowDateRange.Name = "meRowDateRange";
            this.meRowDateRange.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowPropertiesDateFrom,
            this.multiEditorRowPropertiesDateTo});
            // 
            // multiEditorRowPropertiesDateFrom
            // 
            this.multiEditorRowPropertiesDateFrom.Caption = global::EvleLin.Properties.Resources.From;
            this.multiEditorRowPropertiesDateFrom.FieldName = "DateFrom";
            this.multiEditorRowPropertiesDateFrom.RowEdit = this.riDateEdit;
            // 
            // multiEditorRowPropertiesDateTo
            // 
            this.multiEditorRowPropertiesDateTo.Caption = global::EvleLin.Properties.Resources.To;
            this.multiEditorRowPropertiesDateTo.FieldName = "DateTo";
            this.multiEditorRowPropertiesDateTo.RowEdit = this.riDateEdit;
            // 
            // cat2DGraph
            // 
            this.cat2DGraph.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowShowProbabilityCone,
            this.rowNumPlots});
            this.cat2DGraph.Name = "cat2DGraph";
            this.cat2DGraph.Properties.Caption = global::EvleLin.Properties.Resources.Graph2D;
            // 
            // rowShowProbabilityCone
            // 
            this.rowShowProbabilityCone.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowStandardDeviations,
            this.rowShowCrossPoints});
            this.rowShowProbabilityCone.Name = "rowShowProbabilityCone";
            this.rowShowProbabilityCone.Properties.Caption = global::EvleLin.Properties.Resources.ShowStockProbability;
            this.rowShowProbabilityCone.Properties.FieldName = "ShowProbabilityCone";
            this.rowShowProbabilityCone.Properties.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            this.rowShowProbabilityCone.Visible = false;
            // 
            // rowStandardDeviations
            // 
            this.rowStandardDeviations.Name = "rowStandardDeviations";
            this.rowStandardDeviations.Properties.Caption = global::EvleLin.Properties.Resources.StandardDev;
            this.rowStandardDeviations.Properties.FieldName = "StandardDeviations";
            this.rowStandardDeviations.Properties.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.rowStandardDeviations.Properties.RowEdit = this.ri_SpinEditStdDeviations;
            // 
            // rowShowCrossPoints
            // 
            this.rowShowCrossPoints.Name = "rowShowCrossPoints";
            this.rowShowCrossPoints.Properties.Caption = global::EvleLin.Properties.Resources.CrossPoints;
            this.rowShowCrossPoints.Properties.FieldName = "ShowCrossPoints";
            this.rowShowCrossPoints.Properties.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            // 
            // rowNumPlots
            // 
            this.rowNumPlots.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowPlot1,
            this.rowPlot2,
            this.rowPlot3,
            this.rowPlot4});
            this.rowNumPlots.Name = "rowNumPlots";
            this.rowNumPlots.Properties.Caption = "Plots";
            this.rowNumPlots.Properties.FieldName = "NumPlots";
            this.rowNumPlots.Properties.RowEdit = this.ri_icbNumPlots;
            // 
            // rowPlot1
            // 
            this.rowPlot1.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowPlot1Date,
            this.rowPlot1Color});
            this.rowPlot1.Name = "rowPlot1";
            this.rowPlot1.OptionsRow.AllowFocus = false;
            this.rowPlot1.Properties.Caption = global::EvleLin.Properties.Resources.Plot1;
            this.rowPlot1.Properties.FieldName = "rowPlot10";
            this.rowPlot1.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowPlot1Date
            // 
            this.rowPlot1Date.Name = "rowPlot1Date";
            this.rowPlot1Date.Properties.Caption = global::EvleLin.Properties.Resources.Date1;
            this.rowPlot1Date.Properties.FieldName = "Plot1Date";
            this.rowPlot1Date.Properties.RowEdit = this.ri_trackPlotDate;
            // 
            // rowPlot1Color
            // 
            this.rowPlot1Color.Name = "rowPlot1Color";
            this.rowPlot1Color.Properties.Caption = global::EvleLin.Properties.Resources.Color;
            this.rowPlot1Color.Properties.FieldName = "Plot1Color";
            this.rowPlot1Color.Properties.RowEdit = this.ri_PlotColor;
            // 
            // rowPlot2
            // 
            this.rowPlot2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowPlot2date,
            this.rowPlot2Color});
            this.rowPlot2.Name = "rowPlot2";
            this.rowPlot2.OptionsRow.AllowFocus = false;
            this.rowPlot2.Properties.Caption = global::EvleLin.Properties.Resources.Plot2;
            this.rowPlot2.Properties.FieldName = "rowPlot20";
            this.rowPlot2.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowPlot2date
            // 
            this.rowPlot2date.Name = "rowPlot2date";
            this.rowPlot2date.Properties.Caption = global::EvleLin.Properties.Resources.Date1;
            this.rowPlot2date.Properties.FieldName = "Plot2Date";
            this.rowPlot2date.Properties.RowEdit = this.ri_trackPlotDate;
            // 
            // rowPlot2Color
            // 
            this.rowPlot2Color.Name = "rowPlot2Color";
            this.rowPlot2Color.Properties.Caption = global::EvleLin.Properties.Resources.Color;
            this.rowPlot2Color.Properties.FieldName = "Plot2Color";
            this.rowPlot2Color.Properties.RowEdit = this.ri_PlotColor;
            // 
            // rowPlot3
            // 
            this.rowPlot3.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowPlot3Date,
            this.rowPlot3Color});
            this.rowPlot3.Name = "rowPlot3";
            this.rowPlot3.OptionsRow.AllowFocus = false;
            this.rowPlot3.Properties.Caption = global::EvleLin.Properties.Resources.Plot3;
            this.rowPlot3.Properties.FieldName = "rowPlot30";
            this.rowPlot3.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowPlot3Date
            // 
            this.rowPlot3Date.Name = "rowPlot3Date";
            this.rowPlot3Date.Properties.Caption = global::EvleLin.Properties.Resources.Date1;
            this.rowPlot3Date.Properties.FieldName = "Plot3Date";
            this.rowPlot3Date.Properties.RowEdit = this.ri_trackPlotDate;
            // 
            // rowPlot3Color
            // 
            this.rowPlot3Color.Name = "rowPlot3Color";
            this.rowPlot3Color.Properties.Caption = global::EvleLin.Properties.Resources.Color;
            this.rowPlot3Color.Properties.FieldName = "Plot3Color";
            this.rowPlot3Color.Properties.RowEdit = this.ri_PlotColor;
            // 
            // rowPlot4
            // 
            this.rowPlot4.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowPlot4Date,
            this.rowPlot4Color});
            this.rowPlot4.Name = "rowPlot4";
            this.rowPlot4.OptionsRow.AllowFocus = false;
            this.rowPlot4.Properties.Caption = global::EvleLin.Properties.Resources.Plot4;
            this.rowPlot4.Properties.FieldName = "rowPlot40";
            this.rowPlot4.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowPlot4Date
            // 
            this.rowPlot4Date.Name = "rowPlot4Date";
            this.rowPlot4Date.Properties.Caption = global::EvleLin.Properties.Resources.Date1;
            this.rowPlot4Date.Properties.FieldName = "Plot4Date";
            this.rowPlot4Date.Properties.RowEdit = this.ri_trackPlotDate;
            // 
            // rowPlot4Color
            // 
            this.rowPlot4Color.Name = "rowPlot4Color";
            this.rowPlot4Color.Properties.Caption = global::EvleLin.Properties.Resources.Color;
            this.rowPlot4Color.Properties.FieldName = "Plot4Color";
            this.rowPlot4Color.Properties.RowEdit = this.ri_PlotColor;
            // 
            // cat3DGraph
            // 
            this.cat3DGraph.Name = "cat3DGraph";
            this.cat3DGraph.Properties.Caption = global::EvleLin.Properties.Resources.Graph3D;
            this.cat3DGraph.Properties.CustomizationCaption = global::EvleLin.Properties.Resources.D3Graph;
            this.cat3DGraph.Visible = false;
            // 
            // catSpreadMatrix
            // 
            this.catSpreadMatrix.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowNumStrikes,
            this.rowNumExpirations,
            this.rowExpectedMoveCalculation,
            this.rowNumFutures,
            this.rowUpdateRate,
            this.rowShowWeeklys,
            this.rowShowQuarterlys,
            this.rowShowNonStandard,
            this.rowShowMiniOptions,
            this.rowQuickTradingMode,
            this.rowPositionsAllAccounts,
            this.rowGreeksDigits,
            this.rowProbDecimals,
            this.rowLongTips});
            this.catSpreadMatrix.Name = "catSpreadMatrix";
            this.catSpreadMatrix.Properties.Caption = global::EvleLin.Properties.Resources.OptionChains;
            // 
            // rowNumStrikes
            // 
            this.rowNumStrikes.Name = "rowNumStrikes";
            this.rowNumStrikes.Properties.Caption = "Strike Proximity";
            this.rowNumStrikes.Properties.FieldName = "ProximityOnStrikes";
            this.rowNumStrikes.Properties.RowEdit = this.ri_icbStrikes;
            this.rowNumStrikes.Visible = false;
            // 
            // rowNumExpirations
            // 
            this.rowNumExpirations.Name = "rowNumExpirations";
            this.rowNumExpirations.Properties.Caption = "Expiration Proximity";
            this.rowNumExpirations.Properties.FieldName = "ProximityOnExpirations";
            this.rowNumExpirations.Properties.RowEdit = this.ri_icbNumExpirations;
            this.rowNumExpirations.Visible = false;
            // 
            // rowExpectedMoveCalculation
            // 
            this.rowExpectedMoveCalculation.Name = "rowExpectedMoveCalculation";
            this.rowExpectedMoveCalculation.Properties.Caption = "Expected Move Calculation";
            this.rowExpectedMoveCalculation.Properties.FieldName = "ExpectedMoveCalculationMode";
            this.rowExpectedMoveCalculation.Properties.RowEdit = this.ri_icbExpMoveMode;
            // 
            // rowNumFutures
            // 
            this.rowNumFutures.Name = "rowNumFutures";
            this.rowNumFutures.Properties.Caption = "Max Futures to Load";
            this.rowNumFutures.Properties.FieldName = "ProximityOnFutures";
            this.rowNumFutures.Properties.RowEdit = this.ri_icbNumExpirations;
            // 
            // rowUpdateRate
            // 
            this.rowUpdateRate.Name = "rowUpdateRate";
            this.rowUpdateRate.Properties.Caption = global::EvleLin.Properties.Resources.PriceUpdating;
            this.rowUpdateRate.Properties.FieldName = "UpdateRate";
            this.rowUpdateRate.Properties.RowEdit = this.ri_icbUpdateRate;
            // 
            // rowShowWeeklys
            // 
            this.rowShowWeeklys.Name = "rowShowWeeklys";
            this.rowShowWeeklys.Properties.Caption = global::EvleLin.Properties.Resources.ShowWeeklyOptions;
            this.rowShowWeeklys.Properties.FieldName = "ShowWeekleys";
            this.rowShowWeeklys.Properties.RowEdit = this.ri_CheckBox;
            this.rowShowWeeklys.Visible = false;
            // 
            // rowShowQuarterlys
            // 
            this.rowShowQuarterlys.Name = "rowShowQuarterlys";
            this.rowShowQuarterlys.Properties.Caption = global::EvleLin.Properties.Resources.ShowQuarterlyOptions;
            this.rowShowQuarterlys.Properties.FieldName = "ShowQuarterlys";
            this.rowShowQuarterlys.Properties.RowEdit = this.ri_CheckBox;
            this.rowShowQuarterlys.Visible = false;
            // 
            // rowShowNonStandard
            // 
            this.rowShowNonStandard.Name = "rowShowNonStandard";
            this.rowShowNonStandard.Properties.Caption = global::EvleLin.Properties.Resources.ShowNonStandardOptions;
            this.rowShowNonStandard.Properties.FieldName = "ShowNonStandard";
            this.rowShowNonStandard.Properties.RowEdit = this.ri_CheckBox;
            this.rowShowNonStandard.Visible = false;
            // 
            // rowShowMiniOptions
            // 
            this.rowShowMiniOptions.Name = "rowShowMiniOptions";
            this.rowShowMiniOptions.Properties.Caption = global::EvleLin.Properties.Resources.ShowMiniOptions;
            this.rowShowMiniOptions.Properties.FieldName = "ShowMinis";
            this.rowShowMiniOptions.Properties.RowEdit = this.ri_CheckBox;
            this.rowShowMiniOptions.Visible = false;
            // 
            // rowQuickTradingMode
            // 
            this.rowQuickTradingMode.Name = "rowQuickTradingMode";
            this.rowQuickTradingMode.Properties.Caption = "Quick Trading Mode";
            this.rowQuickTradingMode.Properties.FieldName = "QuickTradingMode";
            this.rowQuickTradingMode.Properties.RowEdit = this.ri_CheckBox;
            this.rowQuickTradingMode.Visible = false;
            // 
            // rowPositionsAllAccounts
            // 
            this.rowPositionsAllAccounts.Name = "rowPositionsAllAccounts";
            this.rowPositionsAllAccounts.Properties.Caption = "Show Positions for All Accounts";
            this.rowPositionsAllAccounts.Properties.FieldName = "ShowPositionsForAllAccounts";
            this.rowPositionsAllAccounts.Properties.RowEdit = this.ri_CheckBox;
            // 
            // rowGreeksDigits
            // 
            this.rowGreeksDigits.Name = "rowGreeksDigits";
            this.rowGreeksDigits.Properties.Caption = "Decimal Places for Greeks";
            this.rowGreeksDigits.Properties.FieldName = "GreeksDecimals";
            this.rowGreeksDigits.Properties.RowEdit = this.ri_cbDecimals;
            // 
            // rowProbDecimals
            // 
            this.rowProbDecimals.Name = "rowProbDecimals";
            this.rowProbDecimals.Properties.Caption = "Decimal Places for Probabilities";
            this.rowProbDecimals.Properties.FieldName = "ProbDecimals";
            this.rowProbDecimals.Properties.RowEdit = this.ri_cbDecimals;
            // 
            // rowLongTips
            // 
            this.rowLongTips.Name = "rowLongTips";
            this.rowLongTips.Properties.Caption = "Display Verbose Tool Tips";
            this.rowLongTips.Properties.FieldName = "LongTips";
            this.rowLongTips.Properties.RowEdit = this.ri_CheckBox;
            this.rowLongTips.Visible = false;
            // 
            // catRealPositions
            // 
            this.catRealPositions.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowSingleSymbolMode});
            this.catRealPositions.Name = "catRealPositions";
            this.catRealPositions.Properties.Caption = global::EvleLin.Properties.Resources.RealPositionsPanel;
            this.catRealPositions.Visible = false;
            // 
            // rowSingleSymbolMode
            // 
            this.rowSingleSymbolMode.Name = "rowSingleSymbolMode";
            this.rowSingleSymbolMode.Properties.Caption = "Show for Single Symbol";
            this.rowSingleSymbolMode.Properties.FieldName = "SingleSymbolRealPositions";
            this.rowSingleSymbolMode.Properties.RowEdit = this.ri_CheckBox;
            this.rowSingleSymbolMode.Visible = false;
            // 
            // catOrderSettings
            // 
            this.catOrderSettings.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowOrderEntryAccount,
            this.rowFuturesAccount});
            this.catOrderSettings.Name = "catOrderSettings";
            this.catOrderSettings.Properties.Caption = global::EvleLin.Properties.Resources.OrderSettings;
            // 
            // rowOrderEntryAccount
            // 
            this.rowOrderEntryAccount.Name = "rowOrderEntryAccount";
            this.rowOrderEntryAccount.Properties.Caption = "Equity Account";
            this.rowOrderEntryAccount.Properties.FieldName = "OrderEntryAccount";
            this.rowOrderEntryAccount.Properties.RowEdit = this.ri_cbEquityAccounts;
            // 
            // rowFuturesAccount
            // 
            this.rowFuturesAccount.Name = "rowFuturesAccount";
            this.rowFuturesAccount.Properties.Caption = "Futures Account";
            this.rowFuturesAccount.Properties.FieldName = "FuturesOrderEntryAccount";
            this.rowFuturesAccount.Properties.RowEdit = this.ri_cbFutureAccounts;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.panelBottom.Controls.Add(this.xtraScrollableControl1);
            this.panelBottom.Controls.Add(this.btnHelp);
            this.panelBottom.Controls.Add(this.lblColumn);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(374, 73);
            this.panelBottom.TabIndex = 2;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraScrollableControl1.Appearance.Options.UseTextOptions = true;
            this.xtraScrollableControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.xtraScrollableControl1.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.xtraScrollableControl1.Controls.Add(this.lblHelp);
            this.xtraScrollableControl1.Location = new System.Drawing.Point(3, 26);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(366, 44);
            this.xtraScrollableControl1.TabIndex = 8;
            // 
            // lblHelp
            // 
            this.lblHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblHelp.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.lblHelp.Location = new System.Drawing.Point(6, 6);
            this.lblHelp.Margin = new System.Windows.Forms.Padding(1, 1, 3, 3);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Padding = new System.Windows.Forms.Padding(0, 3, 0, 4);
            this.lblHelp.Size = new System.Drawing.Size(355, 20);
            this.lblHelp.TabIndex = 7;
            this.lblHelp.Text = "Help String";
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnHelp.Location = new System.Drawing.Point(352, 2);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(20, 20);
            this.btnHelp.TabIndex = 7;
            this.btnHelp.TabStop = false;
            this.btnHelp.ToolTip = global::EvleLin.Properties.Resources.DisplaysOptionStationProHelp;
            this.btnHelp.ToolTipTitle = global::EvleLin.Properties.Resources.StringHelp;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // rowStockVolatilityAdjustment_old
            // 
            this.rowStockVolatilityAdjustment_old.Name = "rowStockVolatilityAdjustment_old";
            this.rowStockVolatilityAdjustment_old.Properties.Caption = "Stock Volatility Adjustment ( +/- %)";
            this.rowStockVolatilityAdjustment_old.Properties.FieldName = "StockVolatilityAdjustment";
            this.rowStockVolatilityAdjustment_old.Properties.Format.FormatString = "##.00%";
            this.rowStockVolatilityAdjustment_old.Properties.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.rowStockVolatilityAdjustment_old.Properties.RowEdit = this.repositoryItemSpinEdit2;
            // 
            // meDateFrom
            // 
            this.meDateFrom.Caption = global::EvleLin.Properties.Resources.From;
            this.meDateFrom.FieldName = "DateFrom";
            this.meDateFrom.RowEdit = this.riDateEdit;
            // 
            // meDateTo
            // 
            this.meDateTo.Caption = global::EvleLin.Properties.Resources.To;
            this.meDateTo.FieldName = "DateTo";
            this.meDateTo.RowEdit = this.riDateEdit;
            // 
            // meStockVolatilityAllowTrim1
            // 
            this.meStockVolatilityAllowTrim1.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.meStockVolatilityAllowTrim1.CellWidth = 45;
            this.meStockVolatilityAllowTrim1.FieldName = "StockVolatilityAllowTrim";
            this.meStockVolatilityAllowTrim1.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            this.meStockVolatilityAllowTrim1.Width = 286;
            // 
            // meOptVolatilityAllowTrim1
            // 
            this.meOptVolatilityAllowTrim1.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.meOptVolatilityAllowTrim1.CellWidth = 57;
            this.meOptVolatilityAllowTrim1.FieldName = "OptVolatilityAllowTrim";
            this.meOptVolatilityAllowTrim1.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            this.meOptVolatilityAllowTrim1.Width = 327;
            // 
            // meInterestRateFrom0
            // 
            this.meInterestRateFrom0.Caption = global::EvleLin.Properties.Resources.From;
            this.meInterestRateFrom0.FieldName = "InterestRateFrom";
            this.meInterestRateFrom0.RowEdit = this.ri_spinInterestRateFixedValue;
            this.meInterestRateFrom0.Value = 0;
            // 
            // meInterestRateTo0
            // 
            this.meInterestRateTo0.Caption = global::EvleLin.Properties.Resources.To;
            this.meInterestRateTo0.FieldName = "InterestRateTo";
            this.meInterestRateTo0.RowEdit = this.ri_spinInterestRateFixedValue;
            // 
            // meInterestRateAllowTrim1
            // 
            this.meInterestRateAllowTrim1.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.meInterestRateAllowTrim1.CellWidth = 15;
            this.meInterestRateAllowTrim1.FieldName = "InterestRateAllowTrim";
            this.meInterestRateAllowTrim1.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            // 
            // meInterestRateAllowTrimLabel
            // 
            this.meInterestRateAllowTrimLabel.FieldName = "merowInterestRateAllowTrim1";
            this.meInterestRateAllowTrimLabel.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.meInterestRateAllowTrimLabel.Value = "";
            // 
            // meStockVolatilityAllowTrim0
            // 
            this.meStockVolatilityAllowTrim0.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.meStockVolatilityAllowTrim0.CellWidth = 470;
            this.meStockVolatilityAllowTrim0.FieldName = "StockVolatilityAllowTrim";
            this.meStockVolatilityAllowTrim0.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            this.meStockVolatilityAllowTrim0.Width = 15;
            // 
            // merowStockVolatilityAllowTrim0
            // 
            this.merowStockVolatilityAllowTrim0.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.merowStockVolatilityAllowTrim0.FieldName = "StockVolatilityAllowTrim";
            this.merowStockVolatilityAllowTrim0.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            // 
            // meOptVolatilityAllowTrim0
            // 
            this.meOptVolatilityAllowTrim0.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.meOptVolatilityAllowTrim0.CellWidth = 57;
            this.meOptVolatilityAllowTrim0.FieldName = "OptVolatilityAllowTrim";
            this.meOptVolatilityAllowTrim0.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            this.meOptVolatilityAllowTrim0.Width = 327;
            // 
            // meInterestRateAllowTrim0
            // 
            this.meInterestRateAllowTrim0.Caption = global::EvleLin.Properties.Resources.AllowTrim;
            this.meInterestRateAllowTrim0.CellWidth = 15;
            this.meInterestRateAllowTrim0.FieldName = "InterestRateAllowTrim";
            this.meInterestRateAllowTrim0.RowEdit = this.ri_chkStockVolatilityAllowTrim;
            // 
            // edInterestRateFrom
            // 
            this.edInterestRateFrom.Caption = global::EvleLin.Properties.Resources.From;
            this.edInterestRateFrom.FieldName = "InterestRateFrom";
            this.edInterestRateFrom.RowEdit = this.ri_spinInterestRateFixedValue;
            this.edInterestRateFrom.Value = 0;
            // 
            // edInterestRateTo
            // 
            this.edInterestRateTo.Caption = global::EvleLin.Properties.Resources.To;
            this.edInterestRateTo.FieldName = "InterestRateTo";
            this.edInterestRateTo.RowEdit = this.ri_spinInterestRateFixedValue;
            // 
            // meInterestRateFrom
            // 
            this.meInterestRateFrom.Caption = global::EvleLin.Properties.Resources.From;
            this.meInterestRateFrom.FieldName = "InterestRateFrom";
            this.meInterestRateFrom.RowEdit = this.ri_spinInterestRateFixedValue;
            // 
            // meInterestRateTo
            // 
            this.meInterestRateTo.Caption = global::EvleLin.Properties.Resources.To;
            this.meInterestRateTo.FieldName = "InterestRateTo";
            this.meInterestRateTo.RowEdit = this.ri_spinInterestRateFixedValue;
            // 
            // meStockVolatilityTrimLabel
            // 
            this.meStockVolatilityTrimLabel.FieldName = "merowStockVolatilityAllowTrim1";
            this.meStockVolatilityTrimLabel.ReadOnly = true;
            this.meStockVolatilityTrimLabel.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // SettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SettingsControl";
            this.Size = new System.Drawing.Size(374, 504);
            this.Load += new System.EventHandler(this.SettingsControl_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinOptVolatilityFixedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinStockVolatilityFixedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_chkStockVolatilityAllowTrim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinInterestRateFixedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackOptVolatilityTrimValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackInterestRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackStockVolatility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_iRateFromTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_NumPlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_PlotDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_PlotDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_PlotColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbGraphType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbDateRangeType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbPricingModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbOptVolatilitySliderRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbStockVolatilitySliderRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackPlotDate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackPlotDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_CheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_trackXZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbEquityAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbFutureAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbStockVolatilityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbGraphPositionsType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbStrikes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbNumExpirations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbUpdateRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_SpinEditStdDeviations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbOptVolatilityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbInterestRateType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_HistVolBarsBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_buttonStockVolAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_spinStockVolAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbPriceFromat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_MaxMruSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbDecimals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbExpMoveMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbNumPlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
