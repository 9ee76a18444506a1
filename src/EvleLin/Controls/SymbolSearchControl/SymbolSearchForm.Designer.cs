namespace EvleLin.Controls.SymbolSearchControl
{
    partial class SymbolSearchForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolSearchForm));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabStocks = new DevExpress.XtraTab.XtraTabPage();
            this.lbStockSearchStatus = new DevExpress.XtraEditors.LabelControl();
            this.lbStock = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupStock = new DevExpress.XtraEditors.RadioGroup();
            this.btnLookupOptionsForSelSymbol = new DevExpress.XtraEditors.SimpleButton();
            this.gridStocks = new DevExpress.XtraGrid.GridControl();
            this.gridViewStocks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStockSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockDecription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockExchange = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnStockLookup = new DevExpress.XtraEditors.SimpleButton();
            this.cbStockCountry = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStockCountry = new DevExpress.XtraEditors.LabelControl();
            this.edSymbolStock = new DevExpress.XtraEditors.TextEdit();
            this.edDescriptionStock = new DevExpress.XtraEditors.TextEdit();
            this.tabOptions = new DevExpress.XtraTab.XtraTabPage();
            this.lbOptionSearchStatus = new DevExpress.XtraEditors.LabelControl();
            this.lbOptions = new DevExpress.XtraEditors.LabelControl();
            this.cbOptionCategory = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lbOptionUnderlying = new DevExpress.XtraEditors.LabelControl();
            this.lbOptionCategory = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lbFilterStrikes = new DevExpress.XtraEditors.LabelControl();
            this.lbFilterOptionType = new DevExpress.XtraEditors.LabelControl();
            this.lbFilterSymbolType = new DevExpress.XtraEditors.LabelControl();
            this.btnModifyFilter = new DevExpress.XtraEditors.SimpleButton();
            this.lbFilterExpirations = new DevExpress.XtraEditors.LabelControl();
            this.gridOptions = new DevExpress.XtraGrid.GridControl();
            this.gridViewOptions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOptionSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStrike = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptionExpiration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptionExchange = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOptionCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnOptionsLookup = new DevExpress.XtraEditors.SimpleButton();
            this.cbOptionsCountry = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblOptionsCountry = new DevExpress.XtraEditors.LabelControl();
            this.edOptionsUnderlying = new DevExpress.XtraEditors.TextEdit();
            this.tabIndex = new DevExpress.XtraTab.XtraTabPage();
            this.lbIndexSearchStatus = new DevExpress.XtraEditors.LabelControl();
            this.btnIndexLookupOptions = new DevExpress.XtraEditors.SimpleButton();
            this.gridIndex = new DevExpress.XtraGrid.GridControl();
            this.gridViewIndex = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lbIndex = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupIndex = new DevExpress.XtraEditors.RadioGroup();
            this.btnIndexLookup = new DevExpress.XtraEditors.SimpleButton();
            this.cbIndexCountry = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.edSymbolIndex = new DevExpress.XtraEditors.TextEdit();
            this.edDescriptionIndex = new DevExpress.XtraEditors.TextEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabStocks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridStocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSymbolStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDescriptionStock.Properties)).BeginInit();
            this.tabOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptionCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptionsCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edOptionsUnderlying.Properties)).BeginInit();
            this.tabIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIndexCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSymbolIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDescriptionIndex.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabStocks;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabStocks,
            this.tabOptions,
            this.tabIndex});
            // 
            // tabStocks
            // 
            this.tabStocks.Controls.Add(this.lbStockSearchStatus);
            this.tabStocks.Controls.Add(this.lbStock);
            this.tabStocks.Controls.Add(this.radioGroupStock);
            this.tabStocks.Controls.Add(this.btnLookupOptionsForSelSymbol);
            this.tabStocks.Controls.Add(this.gridStocks);
            this.tabStocks.Controls.Add(this.btnStockLookup);
            this.tabStocks.Controls.Add(this.cbStockCountry);
            this.tabStocks.Controls.Add(this.lblStockCountry);
            this.tabStocks.Controls.Add(this.edSymbolStock);
            this.tabStocks.Controls.Add(this.edDescriptionStock);
            this.tabStocks.Name = "tabStocks";
            resources.ApplyResources(this.tabStocks, "tabStocks");
            // 
            // lbStockSearchStatus
            // 
            resources.ApplyResources(this.lbStockSearchStatus, "lbStockSearchStatus");
            this.lbStockSearchStatus.Name = "lbStockSearchStatus";
            // 
            // lbStock
            // 
            resources.ApplyResources(this.lbStock, "lbStock");
            this.lbStock.Name = "lbStock";
            // 
            // radioGroupStock
            // 
            resources.ApplyResources(this.radioGroupStock, "radioGroupStock");
            this.radioGroupStock.Name = "radioGroupStock";
            this.radioGroupStock.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupStock.Properties.Appearance.BackColor")));
            this.radioGroupStock.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupStock.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupStock.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupStock.Properties.Items"))), resources.GetString("radioGroupStock.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupStock.Properties.Items2"))), resources.GetString("radioGroupStock.Properties.Items3"))});
            // 
            // btnLookupOptionsForSelSymbol
            // 
            resources.ApplyResources(this.btnLookupOptionsForSelSymbol, "btnLookupOptionsForSelSymbol");
            this.btnLookupOptionsForSelSymbol.Name = "btnLookupOptionsForSelSymbol";
            this.btnLookupOptionsForSelSymbol.Click += new System.EventHandler(this.btnLookupOptionsForSelSymbol_Click);
            // 
            // gridStocks
            // 
            resources.ApplyResources(this.gridStocks, "gridStocks");
            this.gridStocks.MainView = this.gridViewStocks;
            this.gridStocks.Name = "gridStocks";
            this.gridStocks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStocks});
            // 
            // gridViewStocks
            // 
            this.gridViewStocks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStockSymbol,
            this.colStockDecription,
            this.colStockExchange,
            this.colStockCountry});
            this.gridViewStocks.GridControl = this.gridStocks;
            this.gridViewStocks.Name = "gridViewStocks";
            this.gridViewStocks.OptionsBehavior.Editable = false;
            this.gridViewStocks.OptionsBehavior.ReadOnly = true;
            this.gridViewStocks.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewStocks.OptionsCustomization.AllowFilter = false;
            this.gridViewStocks.OptionsCustomization.AllowGroup = false;
            this.gridViewStocks.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewStocks.OptionsFind.AllowFindPanel = false;
            this.gridViewStocks.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStocks.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStocks.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStocks.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStocks.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewStocks.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewStocks.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewStocks.OptionsMenu.ShowSplitItem = false;
            this.gridViewStocks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewStocks.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewStocks.OptionsView.ShowGroupPanel = false;
            this.gridViewStocks.OptionsView.ShowIndicator = false;
            this.gridViewStocks.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colStockDecription, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colStockSymbol
            // 
            resources.ApplyResources(this.colStockSymbol, "colStockSymbol");
            this.colStockSymbol.FieldName = "Symbol";
            this.colStockSymbol.Name = "colStockSymbol";
            // 
            // colStockDecription
            // 
            resources.ApplyResources(this.colStockDecription, "colStockDecription");
            this.colStockDecription.FieldName = "Description";
            this.colStockDecription.Name = "colStockDecription";
            this.colStockDecription.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colStockExchange
            // 
            resources.ApplyResources(this.colStockExchange, "colStockExchange");
            this.colStockExchange.FieldName = "Exchange";
            this.colStockExchange.Name = "colStockExchange";
            // 
            // colStockCountry
            // 
            resources.ApplyResources(this.colStockCountry, "colStockCountry");
            this.colStockCountry.FieldName = "Country";
            this.colStockCountry.Name = "colStockCountry";
            // 
            // btnStockLookup
            // 
            resources.ApplyResources(this.btnStockLookup, "btnStockLookup");
            this.btnStockLookup.Name = "btnStockLookup";
            this.btnStockLookup.Click += new System.EventHandler(this.btnStockLookup_Click);
            // 
            // cbStockCountry
            // 
            resources.ApplyResources(this.cbStockCountry, "cbStockCountry");
            this.cbStockCountry.Name = "cbStockCountry";
            this.cbStockCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStockCountry.Properties.Buttons"))))});
            this.cbStockCountry.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblStockCountry
            // 
            resources.ApplyResources(this.lblStockCountry, "lblStockCountry");
            this.lblStockCountry.Name = "lblStockCountry";
            // 
            // edSymbolStock
            // 
            resources.ApplyResources(this.edSymbolStock, "edSymbolStock");
            this.edSymbolStock.Name = "edSymbolStock";
            this.edSymbolStock.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // edDescriptionStock
            // 
            resources.ApplyResources(this.edDescriptionStock, "edDescriptionStock");
            this.edDescriptionStock.Name = "edDescriptionStock";
            this.edDescriptionStock.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.lbOptionSearchStatus);
            this.tabOptions.Controls.Add(this.lbOptions);
            this.tabOptions.Controls.Add(this.cbOptionCategory);
            this.tabOptions.Controls.Add(this.lbOptionUnderlying);
            this.tabOptions.Controls.Add(this.lbOptionCategory);
            this.tabOptions.Controls.Add(this.groupControl1);
            this.tabOptions.Controls.Add(this.gridOptions);
            this.tabOptions.Controls.Add(this.btnOptionsLookup);
            this.tabOptions.Controls.Add(this.cbOptionsCountry);
            this.tabOptions.Controls.Add(this.lblOptionsCountry);
            this.tabOptions.Controls.Add(this.edOptionsUnderlying);
            this.tabOptions.Name = "tabOptions";
            resources.ApplyResources(this.tabOptions, "tabOptions");
            // 
            // lbOptionSearchStatus
            // 
            resources.ApplyResources(this.lbOptionSearchStatus, "lbOptionSearchStatus");
            this.lbOptionSearchStatus.Name = "lbOptionSearchStatus";
            // 
            // lbOptions
            // 
            resources.ApplyResources(this.lbOptions, "lbOptions");
            this.lbOptions.Name = "lbOptions";
            // 
            // cbOptionCategory
            // 
            resources.ApplyResources(this.cbOptionCategory, "cbOptionCategory");
            this.cbOptionCategory.Name = "cbOptionCategory";
            this.cbOptionCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbOptionCategory.Properties.Buttons"))))});
            // 
            // lbOptionUnderlying
            // 
            resources.ApplyResources(this.lbOptionUnderlying, "lbOptionUnderlying");
            this.lbOptionUnderlying.Name = "lbOptionUnderlying";
            // 
            // lbOptionCategory
            // 
            resources.ApplyResources(this.lbOptionCategory, "lbOptionCategory");
            this.lbOptionCategory.Name = "lbOptionCategory";
            // 
            // groupControl1
            // 
            this.groupControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControl1.Appearance.BackColor")));
            this.groupControl1.Appearance.Options.UseBackColor = true;
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl1.Controls.Add(this.lbFilterStrikes);
            this.groupControl1.Controls.Add(this.lbFilterOptionType);
            this.groupControl1.Controls.Add(this.lbFilterSymbolType);
            this.groupControl1.Controls.Add(this.btnModifyFilter);
            this.groupControl1.Controls.Add(this.lbFilterExpirations);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.groupControl1.Name = "groupControl1";
            // 
            // lbFilterStrikes
            // 
            this.lbFilterStrikes.AllowHtmlString = true;
            resources.ApplyResources(this.lbFilterStrikes, "lbFilterStrikes");
            this.lbFilterStrikes.Name = "lbFilterStrikes";
            // 
            // lbFilterOptionType
            // 
            this.lbFilterOptionType.AllowHtmlString = true;
            resources.ApplyResources(this.lbFilterOptionType, "lbFilterOptionType");
            this.lbFilterOptionType.Name = "lbFilterOptionType";
            // 
            // lbFilterSymbolType
            // 
            this.lbFilterSymbolType.AllowHtmlString = true;
            resources.ApplyResources(this.lbFilterSymbolType, "lbFilterSymbolType");
            this.lbFilterSymbolType.Name = "lbFilterSymbolType";
            // 
            // btnModifyFilter
            // 
            resources.ApplyResources(this.btnModifyFilter, "btnModifyFilter");
            this.btnModifyFilter.Name = "btnModifyFilter";
            this.btnModifyFilter.Click += new System.EventHandler(this.btnModifyFilter_Click);
            // 
            // lbFilterExpirations
            // 
            this.lbFilterExpirations.AllowHtmlString = true;
            resources.ApplyResources(this.lbFilterExpirations, "lbFilterExpirations");
            this.lbFilterExpirations.Name = "lbFilterExpirations";
            // 
            // gridOptions
            // 
            resources.ApplyResources(this.gridOptions, "gridOptions");
            this.gridOptions.MainView = this.gridViewOptions;
            this.gridOptions.Name = "gridOptions";
            this.gridOptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewOptions});
            // 
            // gridViewOptions
            // 
            this.gridViewOptions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOptionSymbol,
            this.colOptionType,
            this.colStrike,
            this.colOptionExpiration,
            this.colOptionExchange,
            this.colOptionCountry});
            this.gridViewOptions.GridControl = this.gridOptions;
            this.gridViewOptions.Name = "gridViewOptions";
            this.gridViewOptions.OptionsBehavior.Editable = false;
            this.gridViewOptions.OptionsBehavior.ReadOnly = true;
            this.gridViewOptions.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewOptions.OptionsCustomization.AllowFilter = false;
            this.gridViewOptions.OptionsCustomization.AllowGroup = false;
            this.gridViewOptions.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewOptions.OptionsFind.AllowFindPanel = false;
            this.gridViewOptions.OptionsMenu.EnableColumnMenu = false;
            this.gridViewOptions.OptionsMenu.EnableFooterMenu = false;
            this.gridViewOptions.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewOptions.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOptions.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewOptions.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewOptions.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewOptions.OptionsMenu.ShowSplitItem = false;
            this.gridViewOptions.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewOptions.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewOptions.OptionsView.ShowGroupPanel = false;
            this.gridViewOptions.OptionsView.ShowIndicator = false;
            this.gridViewOptions.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOptionSymbol, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colOptionSymbol
            // 
            resources.ApplyResources(this.colOptionSymbol, "colOptionSymbol");
            this.colOptionSymbol.FieldName = "Symbol";
            this.colOptionSymbol.Name = "colOptionSymbol";
            this.colOptionSymbol.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colOptionType
            // 
            resources.ApplyResources(this.colOptionType, "colOptionType");
            this.colOptionType.FieldName = "OpType";
            this.colOptionType.Name = "colOptionType";
            // 
            // colStrike
            // 
            resources.ApplyResources(this.colStrike, "colStrike");
            this.colStrike.FieldName = "Strike";
            this.colStrike.Name = "colStrike";
            // 
            // colOptionExpiration
            // 
            resources.ApplyResources(this.colOptionExpiration, "colOptionExpiration");
            this.colOptionExpiration.FieldName = "Expiration";
            this.colOptionExpiration.Name = "colOptionExpiration";
            // 
            // colOptionExchange
            // 
            resources.ApplyResources(this.colOptionExchange, "colOptionExchange");
            this.colOptionExchange.FieldName = "Exchange";
            this.colOptionExchange.Name = "colOptionExchange";
            // 
            // colOptionCountry
            // 
            resources.ApplyResources(this.colOptionCountry, "colOptionCountry");
            this.colOptionCountry.FieldName = "CountryCode";
            this.colOptionCountry.Name = "colOptionCountry";
            // 
            // btnOptionsLookup
            // 
            resources.ApplyResources(this.btnOptionsLookup, "btnOptionsLookup");
            this.btnOptionsLookup.Name = "btnOptionsLookup";
            this.btnOptionsLookup.Click += new System.EventHandler(this.btnOptionsLookup_Click);
            // 
            // cbOptionsCountry
            // 
            resources.ApplyResources(this.cbOptionsCountry, "cbOptionsCountry");
            this.cbOptionsCountry.Name = "cbOptionsCountry";
            this.cbOptionsCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbOptionsCountry.Properties.Buttons"))))});
            this.cbOptionsCountry.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblOptionsCountry
            // 
            resources.ApplyResources(this.lblOptionsCountry, "lblOptionsCountry");
            this.lblOptionsCountry.Name = "lblOptionsCountry";
            // 
            // edOptionsUnderlying
            // 
            resources.ApplyResources(this.edOptionsUnderlying, "edOptionsUnderlying");
            this.edOptionsUnderlying.Name = "edOptionsUnderlying";
            this.edOptionsUnderlying.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // tabIndex
            // 
            this.tabIndex.Controls.Add(this.lbIndexSearchStatus);
            this.tabIndex.Controls.Add(this.btnIndexLookupOptions);
            this.tabIndex.Controls.Add(this.gridIndex);
            this.tabIndex.Controls.Add(this.lbIndex);
            this.tabIndex.Controls.Add(this.radioGroupIndex);
            this.tabIndex.Controls.Add(this.btnIndexLookup);
            this.tabIndex.Controls.Add(this.cbIndexCountry);
            this.tabIndex.Controls.Add(this.labelControl2);
            this.tabIndex.Controls.Add(this.edSymbolIndex);
            this.tabIndex.Controls.Add(this.edDescriptionIndex);
            this.tabIndex.Name = "tabIndex";
            resources.ApplyResources(this.tabIndex, "tabIndex");
            // 
            // lbIndexSearchStatus
            // 
            resources.ApplyResources(this.lbIndexSearchStatus, "lbIndexSearchStatus");
            this.lbIndexSearchStatus.Name = "lbIndexSearchStatus";
            // 
            // btnIndexLookupOptions
            // 
            resources.ApplyResources(this.btnIndexLookupOptions, "btnIndexLookupOptions");
            this.btnIndexLookupOptions.Name = "btnIndexLookupOptions";
            this.btnIndexLookupOptions.Click += new System.EventHandler(this.btnIndexLookupOptions_Click);
            // 
            // gridIndex
            // 
            resources.ApplyResources(this.gridIndex, "gridIndex");
            this.gridIndex.MainView = this.gridViewIndex;
            this.gridIndex.Name = "gridIndex";
            this.gridIndex.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewIndex});
            // 
            // gridViewIndex
            // 
            this.gridViewIndex.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
            this.gridViewIndex.GridControl = this.gridIndex;
            this.gridViewIndex.Name = "gridViewIndex";
            this.gridViewIndex.OptionsBehavior.Editable = false;
            this.gridViewIndex.OptionsBehavior.ReadOnly = true;
            this.gridViewIndex.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewIndex.OptionsCustomization.AllowFilter = false;
            this.gridViewIndex.OptionsCustomization.AllowGroup = false;
            this.gridViewIndex.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewIndex.OptionsFind.AllowFindPanel = false;
            this.gridViewIndex.OptionsMenu.EnableColumnMenu = false;
            this.gridViewIndex.OptionsMenu.EnableFooterMenu = false;
            this.gridViewIndex.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewIndex.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewIndex.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewIndex.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewIndex.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewIndex.OptionsMenu.ShowSplitItem = false;
            this.gridViewIndex.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewIndex.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewIndex.OptionsView.ShowGroupPanel = false;
            this.gridViewIndex.OptionsView.ShowIndicator = false;
            this.gridViewIndex.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn2, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "Symbol";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "Description";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "Exchange";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "Country";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // lbIndex
            // 
            resources.ApplyResources(this.lbIndex, "lbIndex");
            this.lbIndex.Name = "lbIndex";
            // 
            // radioGroupIndex
            // 
            resources.ApplyResources(this.radioGroupIndex, "radioGroupIndex");
            this.radioGroupIndex.Name = "radioGroupIndex";
            this.radioGroupIndex.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupIndex.Properties.Appearance.BackColor")));
            this.radioGroupIndex.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupIndex.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupIndex.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupIndex.Properties.Items"))), resources.GetString("radioGroupIndex.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupIndex.Properties.Items2"))), resources.GetString("radioGroupIndex.Properties.Items3"))});
            // 
            // btnIndexLookup
            // 
            resources.ApplyResources(this.btnIndexLookup, "btnIndexLookup");
            this.btnIndexLookup.Name = "btnIndexLookup";
            this.btnIndexLookup.Click += new System.EventHandler(this.btnIndexLookup_Click);
            // 
            // cbIndexCountry
            // 
            resources.ApplyResources(this.cbIndexCountry, "cbIndexCountry");
            this.cbIndexCountry.Name = "cbIndexCountry";
            this.cbIndexCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbIndexCountry.Properties.Buttons"))))});
            this.cbIndexCountry.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // edSymbolIndex
            // 
            resources.ApplyResources(this.edSymbolIndex, "edSymbolIndex");
            this.edSymbolIndex.Name = "edSymbolIndex";
            this.edSymbolIndex.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // edDescriptionIndex
            // 
            resources.ApplyResources(this.edDescriptionIndex, "edDescriptionIndex");
            this.edDescriptionIndex.Name = "edDescriptionIndex";
            this.edDescriptionIndex.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = global::EvleLin.Properties.Resources.OK;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // SymbolSearchForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SymbolSearchForm";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabStocks.ResumeLayout(false);
            this.tabStocks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridStocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSymbolStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDescriptionStock.Properties)).EndInit();
            this.tabOptions.ResumeLayout(false);
            this.tabOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptionCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOptionsCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edOptionsUnderlying.Properties)).EndInit();
            this.tabIndex.ResumeLayout(false);
            this.tabIndex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIndexCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSymbolIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDescriptionIndex.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabStocks;
        private DevExpress.XtraTab.XtraTabPage tabOptions;
        private DevExpress.XtraEditors.TextEdit edSymbolStock;
        private DevExpress.XtraEditors.TextEdit edDescriptionStock;
        private DevExpress.XtraTab.XtraTabPage tabIndex;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        private DevExpress.XtraEditors.SimpleButton btnLookupOptionsForSelSymbol;
        private DevExpress.XtraGrid.GridControl gridStocks;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStocks;
        private DevExpress.XtraEditors.SimpleButton btnStockLookup;
        private DevExpress.XtraEditors.ComboBoxEdit cbStockCountry;
        private DevExpress.XtraEditors.LabelControl lblStockCountry;
        private DevExpress.XtraEditors.RadioGroup radioGroupStock;
        private DevExpress.XtraGrid.Columns.GridColumn colStockSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colStockDecription;
        private DevExpress.XtraGrid.Columns.GridColumn colStockExchange;
        private DevExpress.XtraGrid.Columns.GridColumn colStockCountry;
        private DevExpress.XtraGrid.GridControl gridOptions;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionType;
        private DevExpress.XtraGrid.Columns.GridColumn colStrike;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionExpiration;
        private DevExpress.XtraEditors.SimpleButton btnOptionsLookup;
        private DevExpress.XtraEditors.ComboBoxEdit cbOptionsCountry;
        private DevExpress.XtraEditors.LabelControl lblOptionsCountry;
        private DevExpress.XtraEditors.TextEdit edOptionsUnderlying;
        private DevExpress.XtraEditors.SimpleButton btnModifyFilter;
        private DevExpress.XtraEditors.LabelControl lbFilterSymbolType;
        private DevExpress.XtraEditors.LabelControl lbFilterOptionType;
        private DevExpress.XtraEditors.LabelControl lbFilterExpirations;
        private DevExpress.XtraEditors.LabelControl lbFilterStrikes;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionExchange;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionCountry;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl lbOptionUnderlying;
        private DevExpress.XtraEditors.LabelControl lbOptionCategory;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbOptionCategory;
        private DevExpress.XtraEditors.LabelControl lbOptions;
        private DevExpress.XtraEditors.LabelControl lbStock;
        private DevExpress.XtraEditors.LabelControl lbStockSearchStatus;
        private DevExpress.XtraEditors.LabelControl lbOptionSearchStatus;
        private DevExpress.XtraEditors.LabelControl lbIndexSearchStatus;
        private DevExpress.XtraEditors.SimpleButton btnIndexLookupOptions;
        private DevExpress.XtraGrid.GridControl gridIndex;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewIndex;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.LabelControl lbIndex;
        private DevExpress.XtraEditors.RadioGroup radioGroupIndex;
        private DevExpress.XtraEditors.SimpleButton btnIndexLookup;
        private DevExpress.XtraEditors.ComboBoxEdit cbIndexCountry;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit edSymbolIndex;
        private DevExpress.XtraEditors.TextEdit edDescriptionIndex;

    }
}
