namespace EvleLin
{
    partial class OrderListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.OrderLegsView = new OrderEntryControls.MinRowHeightGridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LegType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LegQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LegSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LegExpDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.qtyFilled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.legUnderlier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this._gridControl1 = new OrderEntryControls.MinRowHeightGridControl();
            this._orderView = new OrderEntryControls.MinRowHeightGridView();
            this.Enterted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Spread = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Side = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Symbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExpDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Limit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatural = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FilledQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Account = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Status = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FilledPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdvanced = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AccountAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Stop = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Underlier = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Route = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Originator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TriggeredBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AssetType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.action = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_orderAction = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btnDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderLegsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._orderView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_orderAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisabled)).BeginInit();
            this.SuspendLayout();
            // 
            // OrderLegsView
            // 
            this.OrderLegsView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.OrderLegsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn4,
            this.LegType,
            this.LegQuantity,
            this.LegSymbol,
            this.LegExpDate,
            this.gridColumn9,
            this.gridColumn5,
            this.gridColumn11,
            this.gridColumn6,
            this.qtyFilled,
            this.gridColumn7,
            this.gridColumn1,
            this.gridColumn3,
            this.gridColumn8,
            this.gridColumn17,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14,
            this.legUnderlier,
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn26,
            this.gridColumn24,
            this.gridColumn25,
            this.gridColumn18});
            this.OrderLegsView.GridControl = this._gridControl1;
            this.OrderLegsView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.OrderLegsView.Name = "OrderLegsView";
            this.OrderLegsView.OptionsCustomization.AllowColumnMoving = false;
            this.OrderLegsView.OptionsCustomization.AllowFilter = false;
            this.OrderLegsView.OptionsCustomization.AllowGroup = false;
            this.OrderLegsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.OrderLegsView.OptionsCustomization.AllowSort = false;
            this.OrderLegsView.OptionsDetail.ShowDetailTabs = false;
            this.OrderLegsView.OptionsLayout.LayoutVersion = "1";
            this.OrderLegsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.OrderLegsView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.OrderLegsView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.OrderLegsView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.OrderLegsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.OrderLegsView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.OrderLegsView.OptionsView.ColumnAutoWidth = false;
            this.OrderLegsView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.OrderLegsView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.OrderLegsView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.OrderLegsView.OptionsView.ShowColumnHeaders = false;
            this.OrderLegsView.OptionsView.ShowDetailButtons = false;
            this.OrderLegsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.OrderLegsView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.OrderLegsView.OptionsView.ShowGroupPanel = false;
            this.OrderLegsView.OptionsView.ShowIndicator = false;
            this.OrderLegsView.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.OrderLegsView.PaintStyleName = "Skin";
            this.OrderLegsView.RowHeightPad = 2;
            this.OrderLegsView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "gridColumn2";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn2.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn2.Tag = "1";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "gridColumn4";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.FixedWidth = true;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn4.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn4.Tag = "3";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // LegType
            // 
            this.LegType.Caption = global::EvleLin.Properties.Resources.Type;
            this.LegType.FieldName = "Type";
            this.LegType.Name = "LegType";
            this.LegType.OptionsColumn.AllowEdit = false;
            this.LegType.OptionsColumn.AllowMove = false;
            this.LegType.OptionsColumn.FixedWidth = true;
            this.LegType.OptionsColumn.ReadOnly = true;
            this.LegType.OptionsColumn.ShowInCustomizationForm = false;
            this.LegType.OptionsColumn.ShowInExpressionEditor = false;
            this.LegType.Tag = "5";
            this.LegType.Visible = true;
            this.LegType.VisibleIndex = 6;
            // 
            // LegQuantity
            // 
            this.LegQuantity.Caption = global::EvleLin.Properties.Resources.Quantity;
            this.LegQuantity.FieldName = "Quantity";
            this.LegQuantity.Name = "LegQuantity";
            this.LegQuantity.OptionsColumn.AllowEdit = false;
            this.LegQuantity.OptionsColumn.AllowMove = false;
            this.LegQuantity.OptionsColumn.FixedWidth = true;
            this.LegQuantity.OptionsColumn.ReadOnly = true;
            this.LegQuantity.OptionsColumn.ShowInCustomizationForm = false;
            this.LegQuantity.OptionsColumn.ShowInExpressionEditor = false;
            this.LegQuantity.Tag = "6";
            this.LegQuantity.Visible = true;
            this.LegQuantity.VisibleIndex = 7;
            this.LegQuantity.Width = 25;
            // 
            // LegSymbol
            // 
            this.LegSymbol.Caption = global::EvleLin.Properties.Resources.Symbol;
            this.LegSymbol.FieldName = "Symbol";
            this.LegSymbol.Name = "LegSymbol";
            this.LegSymbol.OptionsColumn.AllowEdit = false;
            this.LegSymbol.OptionsColumn.FixedWidth = true;
            this.LegSymbol.OptionsColumn.ReadOnly = true;
            this.LegSymbol.OptionsColumn.ShowInCustomizationForm = false;
            this.LegSymbol.OptionsColumn.ShowInExpressionEditor = false;
            this.LegSymbol.Tag = "4";
            this.LegSymbol.Visible = true;
            this.LegSymbol.VisibleIndex = 4;
            this.LegSymbol.Width = 150;
            // 
            // LegExpDate
            // 
            this.LegExpDate.Caption = global::EvleLin.Properties.Resources.Contract;
            this.LegExpDate.DisplayFormat.FormatString = "MMM dd, yy";
            this.LegExpDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.LegExpDate.FieldName = "ExpirationDate";
            this.LegExpDate.Name = "LegExpDate";
            this.LegExpDate.OptionsColumn.AllowEdit = false;
            this.LegExpDate.OptionsColumn.AllowMove = false;
            this.LegExpDate.OptionsColumn.FixedWidth = true;
            this.LegExpDate.OptionsColumn.ReadOnly = true;
            this.LegExpDate.OptionsColumn.ShowInCustomizationForm = false;
            this.LegExpDate.OptionsColumn.ShowInExpressionEditor = false;
            this.LegExpDate.Tag = "13";
            this.LegExpDate.Visible = true;
            this.LegExpDate.VisibleIndex = 5;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "gridColumn9";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.OptionsColumn.FixedWidth = true;
            this.gridColumn9.OptionsColumn.ReadOnly = true;
            this.gridColumn9.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn9.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn9.Tag = "12";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 14;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "gridColumn5";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.OptionsColumn.ReadOnly = true;
            this.gridColumn5.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn5.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn5.Tag = "7";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 8;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "gridColumn11";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.OptionsColumn.FixedWidth = true;
            this.gridColumn11.OptionsColumn.ReadOnly = true;
            this.gridColumn11.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn11.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn11.Tag = "14";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 15;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "gridColumn6";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.FixedWidth = true;
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            this.gridColumn6.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn6.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn6.Tag = "8";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 11;
            // 
            // qtyFilled
            // 
            this.qtyFilled.Caption = global::EvleLin.Properties.Resources.FilledQty;
            this.qtyFilled.FieldName = "QuantityFilled";
            this.qtyFilled.Name = "qtyFilled";
            this.qtyFilled.OptionsColumn.AllowEdit = false;
            this.qtyFilled.OptionsColumn.FixedWidth = true;
            this.qtyFilled.OptionsColumn.ReadOnly = true;
            this.qtyFilled.OptionsColumn.ShowInCustomizationForm = false;
            this.qtyFilled.OptionsColumn.ShowInExpressionEditor = false;
            this.qtyFilled.Tag = "11";
            this.qtyFilled.Visible = true;
            this.qtyFilled.VisibleIndex = 12;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "gridColumn7";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.FixedWidth = true;
            this.gridColumn7.OptionsColumn.ReadOnly = true;
            this.gridColumn7.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn7.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn7.Tag = "9";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 9;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn1.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn1.Tag = "0";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "gridColumn3";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn3.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn3.Tag = "2";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "gridColumn8";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.FixedWidth = true;
            this.gridColumn8.OptionsColumn.ReadOnly = true;
            this.gridColumn8.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn8.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn8.Tag = "10";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 13;
            // 
            // gridColumn17
            // 
            this.gridColumn17.Caption = "gridColumn17";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.AllowEdit = false;
            this.gridColumn17.OptionsColumn.FixedWidth = true;
            this.gridColumn17.OptionsColumn.ReadOnly = true;
            this.gridColumn17.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn17.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 16;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "gridColumn12";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.OptionsColumn.FixedWidth = true;
            this.gridColumn12.OptionsColumn.ReadOnly = true;
            this.gridColumn12.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn12.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn12.Tag = "15";
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "gridColumn13";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.OptionsColumn.FixedWidth = true;
            this.gridColumn13.OptionsColumn.ReadOnly = true;
            this.gridColumn13.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn13.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn13.Tag = "16";
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "gridColumn14";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            this.gridColumn14.OptionsColumn.FixedWidth = true;
            this.gridColumn14.OptionsColumn.ReadOnly = true;
            this.gridColumn14.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn14.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn14.Tag = "17";
            // 
            // legUnderlier
            // 
            this.legUnderlier.Caption = global::EvleLin.Properties.Resources.Underlier;
            this.legUnderlier.FieldName = "Underlier";
            this.legUnderlier.Name = "legUnderlier";
            this.legUnderlier.OptionsColumn.AllowEdit = false;
            this.legUnderlier.OptionsColumn.AllowMove = false;
            this.legUnderlier.OptionsColumn.FixedWidth = true;
            this.legUnderlier.OptionsColumn.ReadOnly = true;
            this.legUnderlier.OptionsColumn.ShowInCustomizationForm = false;
            this.legUnderlier.OptionsColumn.ShowInExpressionEditor = false;
            this.legUnderlier.Tag = "18";
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "gridColumn15";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            this.gridColumn15.OptionsColumn.FixedWidth = true;
            this.gridColumn15.OptionsColumn.ReadOnly = true;
            this.gridColumn15.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn15.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn15.Tag = "19";
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 10;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "gridColumn16";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowEdit = false;
            this.gridColumn16.OptionsColumn.FixedWidth = true;
            this.gridColumn16.OptionsColumn.ReadOnly = true;
            this.gridColumn16.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn16.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn16.Tag = "20";
            // 
            // gridColumn26
            // 
            this.gridColumn26.Caption = "gridColumn26";
            this.gridColumn26.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.gridColumn26.Name = "gridColumn26";
            this.gridColumn26.OptionsColumn.AllowEdit = false;
            this.gridColumn26.OptionsColumn.FixedWidth = true;
            this.gridColumn26.OptionsColumn.ReadOnly = true;
            this.gridColumn26.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumn26.OptionsColumn.ShowInExpressionEditor = false;
            this.gridColumn26.Tag = "26";
            this.gridColumn26.Visible = true;
            this.gridColumn26.VisibleIndex = 17;
            // 
            // gridColumn24
            // 
            this.gridColumn24.Name = "gridColumn24";
            // 
            // gridColumn25
            // 
            this.gridColumn25.Name = "gridColumn25";
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "gridColumn18";
            this.gridColumn18.Name = "gridColumn18";
            // 
            // _gridControl1
            // 
            this._gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.OrderLegsView;
            gridLevelNode1.RelationName = "Orders_Order_Legs";
            this._gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this._gridControl1.Location = new System.Drawing.Point(0, 0);
            this._gridControl1.MainView = this._orderView;
            this._gridControl1.Name = "_gridControl1";
            this._gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_orderAction,
            this.btnDisabled});
            this._gridControl1.Size = new System.Drawing.Size(592, 228);
            this._gridControl1.TabIndex = 0;
            this._gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._orderView,
            this.OrderLegsView});
            // 
            // _orderView
            // 
            this._orderView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._orderView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Enterted,
            this.Spread,
            this.Side,
            this.Qty,
            this.Symbol,
            this.ExpDate,
            this.Limit,
            this.colDuration,
            this.colMid,
            this.colNatural,
            this.FilledQty,
            this.Account,
            this.ID,
            this.Status,
            this.FilledPrice,
            this.colAdvanced,
            this.colOrderType,
            this.AccountAlias,
            this.Stop,
            this.Underlier,
            this.Route,
            this.Originator,
            this.GroupName,
            this.TriggeredBy,
            this.AssetType,
            this.action});
            this._orderView.GridControl = this._gridControl1;
            this._orderView.GroupCount = 1;
            this._orderView.GroupFormat = "{1}";
            this._orderView.Name = "_orderView";
            this._orderView.OptionsDetail.ShowDetailTabs = false;
            this._orderView.OptionsFilter.AllowColumnMRUFilterList = false;
            this._orderView.OptionsFilter.AllowFilterEditor = false;
            this._orderView.OptionsFilter.AllowMRUFilterList = false;
            this._orderView.OptionsLayout.LayoutVersion = "4";
            this._orderView.OptionsMenu.EnableGroupPanelMenu = false;
            this._orderView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this._orderView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this._orderView.OptionsView.ColumnAutoWidth = false;
            this._orderView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this._orderView.OptionsView.ShowGroupPanel = false;
            this._orderView.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this._orderView.PaintStyleName = "Skin";
            this._orderView.RowHeightPad = 2;
            this._orderView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.Status, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.Enterted, DevExpress.Data.ColumnSortOrder.Descending)});
            this._orderView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OrderViewCustomDrawCell);
            this._orderView.LeftCoordChanged += new System.EventHandler(this.OrderViewLeftCoordChanged);
            this._orderView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this._orderView_CustomColumnDisplayText);
            // 
            // Enterted
            // 
            this.Enterted.Caption = global::EvleLin.Properties.Resources.Entered;
            this.Enterted.DisplayFormat.FormatString = "G";
            this.Enterted.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.Enterted.FieldName = "EnteredTime";
            this.Enterted.Name = "Enterted";
            this.Enterted.OptionsColumn.AllowEdit = false;
            this.Enterted.OptionsColumn.AllowShowHide = false;
            this.Enterted.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Enterted.OptionsColumn.ReadOnly = true;
            this.Enterted.OptionsColumn.ShowInCustomizationForm = false;
            this.Enterted.OptionsFilter.AllowAutoFilter = false;
            this.Enterted.OptionsFilter.AllowFilter = false;
            this.Enterted.Tag = "1";
            this.Enterted.Visible = true;
            this.Enterted.VisibleIndex = 0;
            this.Enterted.Width = 130;
            // 
            // Spread
            // 
            this.Spread.Caption = global::EvleLin.Properties.Resources.Spread;
            this.Spread.FieldName = "SpreadName";
            this.Spread.Name = "Spread";
            this.Spread.OptionsColumn.AllowEdit = false;
            this.Spread.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Spread.OptionsColumn.ReadOnly = true;
            this.Spread.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.Spread.Tag = "3";
            this.Spread.Visible = true;
            this.Spread.VisibleIndex = 1;
            this.Spread.Width = 105;
            // 
            // Side
            // 
            this.Side.Caption = global::EvleLin.Properties.Resources.Side;
            this.Side.FieldName = "Side";
            this.Side.Name = "Side";
            this.Side.OptionsColumn.AllowEdit = false;
            this.Side.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Side.OptionsColumn.ReadOnly = true;
            this.Side.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.Side.Tag = "5";
            this.Side.Visible = true;
            this.Side.VisibleIndex = 2;
            this.Side.Width = 67;
            // 
            // Qty
            // 
            this.Qty.AppearanceCell.Options.UseTextOptions = true;
            this.Qty.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Qty.Caption = global::EvleLin.Properties.Resources.Quantity;
            this.Qty.FieldName = "Quantity";
            this.Qty.Name = "Qty";
            this.Qty.OptionsColumn.AllowEdit = false;
            this.Qty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Qty.OptionsColumn.ReadOnly = true;
            this.Qty.OptionsFilter.AllowFilter = false;
            this.Qty.Tag = "6";
            this.Qty.Visible = true;
            this.Qty.VisibleIndex = 3;
            this.Qty.Width = 54;
            // 
            // Symbol
            // 
            this.Symbol.Caption = global::EvleLin.Properties.Resources.Symbol;
            this.Symbol.FieldName = "Symbol";
            this.Symbol.Name = "Symbol";
            this.Symbol.OptionsColumn.AllowEdit = false;
            this.Symbol.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Symbol.OptionsColumn.ReadOnly = true;
            this.Symbol.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.Symbol.Tag = "4";
            this.Symbol.Visible = true;
            this.Symbol.VisibleIndex = 4;
            this.Symbol.Width = 100;
            // 
            // ExpDate
            // 
            this.ExpDate.Caption = "Expiration";
            this.ExpDate.DisplayFormat.FormatString = "MMM dd, yy";
            this.ExpDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ExpDate.FieldName = "ExpirationDate";
            this.ExpDate.Name = "ExpDate";
            this.ExpDate.OptionsColumn.AllowEdit = false;
            this.ExpDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.ExpDate.OptionsColumn.ReadOnly = true;
            this.ExpDate.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.Date;
            this.ExpDate.Tag = "13";
            this.ExpDate.Visible = true;
            this.ExpDate.VisibleIndex = 5;
            this.ExpDate.Width = 60;
            // 
            // Limit
            // 
            this.Limit.AppearanceCell.Options.UseTextOptions = true;
            this.Limit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Limit.Caption = global::EvleLin.Properties.Resources.Limit;
            this.Limit.FieldName = "LimitPrice";
            this.Limit.Name = "Limit";
            this.Limit.OptionsColumn.AllowEdit = false;
            this.Limit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Limit.OptionsColumn.ReadOnly = true;
            this.Limit.OptionsFilter.AllowFilter = false;
            this.Limit.Tag = "7";
            this.Limit.Visible = true;
            this.Limit.VisibleIndex = 6;
            this.Limit.Width = 45;
            // 
            // colDuration
            // 
            this.colDuration.Caption = global::EvleLin.Properties.Resources.Duration;
            this.colDuration.FieldName = "colDuration";
            this.colDuration.Name = "colDuration";
            this.colDuration.OptionsColumn.AllowEdit = false;
            this.colDuration.OptionsColumn.AllowIncrementalSearch = false;
            this.colDuration.OptionsColumn.ReadOnly = true;
            this.colDuration.Tag = "14";
            this.colDuration.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colDuration.Visible = true;
            this.colDuration.VisibleIndex = 7;
            this.colDuration.Width = 65;
            // 
            // colMid
            // 
            this.colMid.AppearanceCell.Options.UseTextOptions = true;
            this.colMid.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colMid.Caption = global::EvleLin.Properties.Resources.mid;
            this.colMid.FieldName = "Mid";
            this.colMid.Name = "colMid";
            this.colMid.OptionsColumn.AllowEdit = false;
            this.colMid.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colMid.OptionsColumn.AllowIncrementalSearch = false;
            this.colMid.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colMid.OptionsColumn.ReadOnly = true;
            this.colMid.Tag = "8";
            this.colMid.Visible = true;
            this.colMid.VisibleIndex = 8;
            this.colMid.Width = 45;
            // 
            // colNatural
            // 
            this.colNatural.AppearanceCell.Options.UseTextOptions = true;
            this.colNatural.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colNatural.Caption = global::EvleLin.Properties.Resources.Natural;
            this.colNatural.FieldName = "Ask";
            this.colNatural.Name = "colNatural";
            this.colNatural.OptionsColumn.AllowEdit = false;
            this.colNatural.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colNatural.OptionsColumn.AllowIncrementalSearch = false;
            this.colNatural.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNatural.OptionsColumn.ReadOnly = true;
            this.colNatural.Tag = "9";
            this.colNatural.Visible = true;
            this.colNatural.VisibleIndex = 9;
            this.colNatural.Width = 45;
            // 
            // FilledQty
            // 
            this.FilledQty.AppearanceCell.Options.UseTextOptions = true;
            this.FilledQty.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.FilledQty.Caption = global::EvleLin.Properties.Resources.QtyFilled;
            this.FilledQty.FieldName = "FillQuantity";
            this.FilledQty.Name = "FilledQty";
            this.FilledQty.OptionsColumn.AllowEdit = false;
            this.FilledQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.FilledQty.OptionsColumn.ReadOnly = true;
            this.FilledQty.OptionsFilter.AllowFilter = false;
            this.FilledQty.Tag = "11";
            this.FilledQty.Visible = true;
            this.FilledQty.VisibleIndex = 10;
            this.FilledQty.Width = 57;
            // 
            // Account
            // 
            this.Account.Caption = global::EvleLin.Properties.Resources.Account;
            this.Account.FieldName = "Account";
            this.Account.Name = "Account";
            this.Account.OptionsColumn.AllowEdit = false;
            this.Account.OptionsColumn.AllowShowHide = false;
            this.Account.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Account.OptionsColumn.ReadOnly = true;
            this.Account.OptionsColumn.ShowInCustomizationForm = false;
            this.Account.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.Account.Tag = "0";
            this.Account.Visible = true;
            this.Account.VisibleIndex = 11;
            this.Account.Width = 110;
            // 
            // ID
            // 
            this.ID.AppearanceCell.Options.UseTextOptions = true;
            this.ID.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ID.Caption = global::EvleLin.Properties.Resources.Order1;
            this.ID.FieldName = "OrderID";
            this.ID.Name = "ID";
            this.ID.OptionsColumn.AllowEdit = false;
            this.ID.OptionsColumn.AllowShowHide = false;
            this.ID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.ID.OptionsColumn.ReadOnly = true;
            this.ID.OptionsColumn.ShowInCustomizationForm = false;
            this.ID.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.ID.Tag = "2";
            this.ID.Visible = true;
            this.ID.VisibleIndex = 12;
            this.ID.Width = 69;
            // 
            // Status
            // 
            this.Status.Caption = global::EvleLin.Properties.Resources.OrderStatus;
            this.Status.FieldName = "Status";
            this.Status.Name = "Status";
            this.Status.OptionsColumn.AllowEdit = false;
            this.Status.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Status.OptionsColumn.ReadOnly = true;
            this.Status.Tag = "10";
            this.Status.Visible = true;
            this.Status.VisibleIndex = 13;
            this.Status.Width = 70;
            // 
            // FilledPrice
            // 
            this.FilledPrice.AppearanceCell.Options.UseTextOptions = true;
            this.FilledPrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.FilledPrice.Caption = global::EvleLin.Properties.Resources.FilledPrice;
            this.FilledPrice.DisplayFormat.FormatString = "0.0000";
            this.FilledPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.FilledPrice.FieldName = "FillPrice";
            this.FilledPrice.Name = "FilledPrice";
            this.FilledPrice.OptionsColumn.AllowEdit = false;
            this.FilledPrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.FilledPrice.OptionsColumn.ReadOnly = true;
            this.FilledPrice.OptionsFilter.AllowFilter = false;
            this.FilledPrice.Tag = "12";
            this.FilledPrice.Visible = true;
            this.FilledPrice.VisibleIndex = 13;
            this.FilledPrice.Width = 60;
            // 
            // colAdvanced
            // 
            this.colAdvanced.Caption = global::EvleLin.Properties.Resources.Advanced;
            this.colAdvanced.FieldName = "colAdvanced";
            this.colAdvanced.Name = "colAdvanced";
            this.colAdvanced.OptionsColumn.AllowEdit = false;
            this.colAdvanced.OptionsColumn.AllowIncrementalSearch = false;
            this.colAdvanced.OptionsColumn.ReadOnly = true;
            this.colAdvanced.ToolTip = "15";
            this.colAdvanced.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colAdvanced.Width = 125;
            // 
            // colOrderType
            // 
            this.colOrderType.Caption = global::EvleLin.Properties.Resources.OrderType;
            this.colOrderType.FieldName = "OrderType";
            this.colOrderType.Name = "colOrderType";
            this.colOrderType.OptionsColumn.AllowEdit = false;
            this.colOrderType.OptionsColumn.AllowIncrementalSearch = false;
            this.colOrderType.OptionsColumn.ReadOnly = true;
            this.colOrderType.ToolTip = "16";
            this.colOrderType.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // AccountAlias
            // 
            this.AccountAlias.Caption = global::EvleLin.Properties.Resources.AccountAlias;
            this.AccountAlias.FieldName = "AccountAlias";
            this.AccountAlias.Name = "AccountAlias";
            this.AccountAlias.OptionsColumn.AllowEdit = false;
            this.AccountAlias.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.AccountAlias.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.AccountAlias.OptionsColumn.ReadOnly = true;
            this.AccountAlias.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.AccountAlias.Tag = "17";
            this.AccountAlias.Width = 76;
            // 
            // Stop
            // 
            this.Stop.AppearanceCell.Options.UseTextOptions = true;
            this.Stop.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.Stop.Caption = global::EvleLin.Properties.Resources.StopPrice;
            this.Stop.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            this.Stop.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Stop.FieldName = "StopPrice";
            this.Stop.Name = "Stop";
            this.Stop.OptionsColumn.AllowEdit = false;
            this.Stop.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.Stop.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Stop.OptionsColumn.ReadOnly = true;
            this.Stop.OptionsFilter.AllowFilter = false;
            this.Stop.Tag = "18";
            this.Stop.Width = 35;
            // 
            // Underlier
            // 
            this.Underlier.Caption = global::EvleLin.Properties.Resources.Underlier;
            this.Underlier.FieldName = "Underlier";
            this.Underlier.Name = "Underlier";
            this.Underlier.OptionsColumn.AllowEdit = false;
            this.Underlier.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.Underlier.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Underlier.OptionsColumn.ReadOnly = true;
            this.Underlier.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.Underlier.Tag = "19";
            this.Underlier.Width = 55;
            // 
            // Route
            // 
            this.Route.Caption = global::EvleLin.Properties.Resources.Route;
            this.Route.FieldName = "Route";
            this.Route.Name = "Route";
            this.Route.OptionsColumn.AllowEdit = false;
            this.Route.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.Route.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Route.OptionsColumn.ReadOnly = true;
            this.Route.OptionsFilter.AllowFilter = false;
            this.Route.Tag = "20";
            this.Route.Width = 55;
            // 
            // Originator
            // 
            this.Originator.Caption = global::EvleLin.Properties.Resources.Originator;
            this.Originator.FieldName = "Originator";
            this.Originator.Name = "Originator";
            this.Originator.OptionsColumn.AllowEdit = false;
            this.Originator.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.Originator.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.Originator.OptionsColumn.ReadOnly = true;
            this.Originator.OptionsFilter.AllowFilter = false;
            this.Originator.Tag = "23";
            this.Originator.Width = 100;
            // 
            // GroupName
            // 
            this.GroupName.Caption = global::EvleLin.Properties.Resources.GroupName;
            this.GroupName.FieldName = "GroupName";
            this.GroupName.Name = "GroupName";
            this.GroupName.OptionsColumn.AllowEdit = false;
            this.GroupName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.GroupName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.GroupName.OptionsColumn.ReadOnly = true;
            this.GroupName.OptionsFilter.AllowFilter = false;
            this.GroupName.Tag = "24";
            this.GroupName.Width = 100;
            // 
            // TriggeredBy
            // 
            this.TriggeredBy.Caption = global::EvleLin.Properties.Resources.TriggeredBy;
            this.TriggeredBy.FieldName = "TriggeredBy";
            this.TriggeredBy.Name = "TriggeredBy";
            this.TriggeredBy.OptionsColumn.AllowEdit = false;
            this.TriggeredBy.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.TriggeredBy.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.TriggeredBy.OptionsColumn.ReadOnly = true;
            this.TriggeredBy.OptionsFilter.AllowFilter = false;
            this.TriggeredBy.Tag = "25";
            this.TriggeredBy.Width = 100;
            // 
            // AssetType
            // 
            this.AssetType.Caption = global::EvleLin.Properties.Resources.AssetType;
            this.AssetType.FieldName = "Category";
            this.AssetType.Name = "AssetType";
            this.AssetType.OptionsColumn.AllowEdit = false;
            this.AssetType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.AssetType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.AssetType.OptionsColumn.ReadOnly = true;
            this.AssetType.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.AssetType.Tag = "21";
            this.AssetType.Width = 50;
            // 
            // action
            // 
            this.action.Caption = global::EvleLin.Properties.Resources.Action;
            this.action.ColumnEdit = this.ri_orderAction;
            this.action.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.action.MaxWidth = 24;
            this.action.MinWidth = 22;
            this.action.Name = "action";
            this.action.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.action.OptionsColumn.AllowIncrementalSearch = false;
            this.action.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.action.OptionsColumn.AllowMove = false;
            this.action.OptionsColumn.AllowShowHide = false;
            this.action.OptionsColumn.AllowSize = false;
            this.action.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.action.OptionsColumn.FixedWidth = true;
            this.action.OptionsColumn.ReadOnly = true;
            this.action.OptionsColumn.ShowCaption = false;
            this.action.OptionsColumn.ShowInCustomizationForm = false;
            this.action.OptionsColumn.ShowInExpressionEditor = false;
            this.action.OptionsColumn.TabStop = false;
            this.action.OptionsFilter.AllowAutoFilter = false;
            this.action.OptionsFilter.AllowFilter = false;
            this.action.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.action.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.action.Tag = "22";
            this.action.Visible = true;
            this.action.VisibleIndex = 14;
            this.action.Width = 22;
            // 
            // ri_orderAction
            // 
            this.ri_orderAction.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ri_orderAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_orderAction.Name = "ri_orderAction";
            this.ri_orderAction.ReadOnly = true;
            this.ri_orderAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // btnDisabled
            // 
            this.btnDisabled.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Cancel...", -1, false, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.btnDisabled.Name = "btnDisabled";
            this.btnDisabled.ReadOnly = true;
            this.btnDisabled.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // OrderListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gridControl1);
            this.Name = "OrderListControl";
            this.Size = new System.Drawing.Size(592, 228);
            this.Load += new System.EventHandler(this.OrderListControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OrderLegsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._orderView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_orderAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisabled)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private OrderEntryControls.MinRowHeightGridControl _gridControl1;
        private OrderEntryControls.MinRowHeightGridView _orderView;
        private OrderEntryControls.MinRowHeightGridView OrderLegsView;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_orderAction;
        private DevExpress.XtraGrid.Columns.GridColumn Account;
        private DevExpress.XtraGrid.Columns.GridColumn Enterted;
        private DevExpress.XtraGrid.Columns.GridColumn ID;
        private DevExpress.XtraGrid.Columns.GridColumn Spread;
        private DevExpress.XtraGrid.Columns.GridColumn Symbol;
        private DevExpress.XtraGrid.Columns.GridColumn Side;
        private DevExpress.XtraGrid.Columns.GridColumn Qty;
        private DevExpress.XtraGrid.Columns.GridColumn Limit;
        private DevExpress.XtraGrid.Columns.GridColumn Status;
        private DevExpress.XtraGrid.Columns.GridColumn FilledQty;
        private DevExpress.XtraGrid.Columns.GridColumn FilledPrice;
        private DevExpress.XtraGrid.Columns.GridColumn ExpDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDuration;
        private DevExpress.XtraGrid.Columns.GridColumn action;
        private DevExpress.XtraGrid.Columns.GridColumn LegSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn LegType;
        private DevExpress.XtraGrid.Columns.GridColumn LegQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn LegExpDate;
        private DevExpress.XtraGrid.Columns.GridColumn AccountAlias;
        private DevExpress.XtraGrid.Columns.GridColumn Stop;
        private DevExpress.XtraGrid.Columns.GridColumn Underlier;
        private DevExpress.XtraGrid.Columns.GridColumn Route;
        private DevExpress.XtraGrid.Columns.GridColumn Originator;
        private DevExpress.XtraGrid.Columns.GridColumn GroupName;
        private DevExpress.XtraGrid.Columns.GridColumn TriggeredBy;
        private DevExpress.XtraGrid.Columns.GridColumn legUnderlier;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn qtyFilled;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnDisabled;
        private DevExpress.XtraGrid.Columns.GridColumn AssetType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn colMid;
        private DevExpress.XtraGrid.Columns.GridColumn colNatural;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderType;
        private DevExpress.XtraGrid.Columns.GridColumn colAdvanced;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
    }
}
