namespace EvleLin.Controls.AnalyzeSlicesControl {
    partial class SlicesControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.gridControl1 = new OrderEntryControls.MinRowHeightGridControl();
            this.gridView1 = new OrderEntryControls.MinRowHeightGridView();
            this.colAdd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_priceSpin = new OrderEntryControls.RepositoryItemPriceSpinEdit();
            this.colPinned = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_bePinned = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colPlot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTheoPL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTheta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGamma = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVega = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRho = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemove = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_beDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_priceSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_bePinned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_beDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(2);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_beDelete,
            this.ri_bePinned,
            this.ri_priceSpin});
            this.gridControl1.Size = new System.Drawing.Size(503, 107);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAdd,
            this.colPrice,
            this.colPinned,
            this.colPlot,
            this.colTheoPL,
            this.colValue,
            this.colDelta,
            this.colTheta,
            this.colGamma,
            this.colVega,
            this.colRho,
            this.colRemove});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsCustomization.CustomizationFormSnapMode = DevExpress.Utils.Controls.SnapMode.None;
            this.gridView1.OptionsEditForm.ShowOnDoubleClick = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsEditForm.ShowOnEnterKey = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsEditForm.ShowOnF2Key = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsEditForm.ShowUpdateCancelPanel = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsMenu.ShowSplitItem = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.AllowGlyphSkinning = true;
            this.gridView1.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupedColumns = true;
            this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.RowHeightPad = 4;
            // 
            // colAdd
            // 
            this.colAdd.Caption = "Add";
            this.colAdd.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colAdd.ImageAlignment = System.Drawing.StringAlignment.Far;
            this.colAdd.Name = "colAdd";
            this.colAdd.OptionsColumn.AllowEdit = false;
            this.colAdd.OptionsColumn.AllowMove = false;
            this.colAdd.OptionsColumn.AllowShowHide = false;
            this.colAdd.OptionsColumn.AllowSize = false;
            this.colAdd.OptionsColumn.FixedWidth = true;
            this.colAdd.Visible = true;
            this.colAdd.VisibleIndex = 0;
            this.colAdd.Width = 30;
            // 
            // colPrice
            // 
            this.colPrice.Caption = "Price";
            this.colPrice.ColumnEdit = this.ri_priceSpin;
            this.colPrice.DisplayFormat.FormatString = "#,0.00";
            this.colPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPrice.FieldName = "UPrice";
            this.colPrice.Name = "colPrice";
            this.colPrice.Visible = true;
            this.colPrice.VisibleIndex = 1;
            this.colPrice.Width = 45;
            // 
            // ri_priceSpin
            // 
            this.ri_priceSpin.AutoHeight = false;
            this.ri_priceSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_priceSpin.Formatter = null;
            this.ri_priceSpin.Name = "ri_priceSpin";
            // 
            // colPinned
            // 
            this.colPinned.Caption = "Pinned";
            this.colPinned.ColumnEdit = this.ri_bePinned;
            this.colPinned.FieldName = "Pinned";
            this.colPinned.Name = "colPinned";
            this.colPinned.Visible = true;
            this.colPinned.VisibleIndex = 2;
            this.colPinned.Width = 45;
            // 
            // ri_bePinned
            // 
            this.ri_bePinned.AutoHeight = false;
            this.ri_bePinned.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_bePinned.Name = "ri_bePinned";
            this.ri_bePinned.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // colPlot
            // 
            this.colPlot.Caption = "Plot";
            this.colPlot.FieldName = "PlotDesc";
            this.colPlot.Name = "colPlot";
            this.colPlot.OptionsColumn.AllowEdit = false;
            this.colPlot.Visible = true;
            this.colPlot.VisibleIndex = 3;
            this.colPlot.Width = 60;
            // 
            // colTheoPL
            // 
            this.colTheoPL.Caption = "Theo P/L";
            this.colTheoPL.DisplayFormat.FormatString = "#,0.00";
            this.colTheoPL.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTheoPL.FieldName = "PnL";
            this.colTheoPL.Name = "colTheoPL";
            this.colTheoPL.OptionsColumn.AllowEdit = false;
            this.colTheoPL.Visible = true;
            this.colTheoPL.VisibleIndex = 4;
            this.colTheoPL.Width = 37;
            // 
            // colValue
            // 
            this.colValue.Caption = "Value";
            this.colValue.DisplayFormat.FormatString = "#,0.00";
            this.colValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colValue.FieldName = "TV";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.AllowEdit = false;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 5;
            this.colValue.Width = 37;
            // 
            // colDelta
            // 
            this.colDelta.Caption = "Delta";
            this.colDelta.DisplayFormat.FormatString = "#,0.00";
            this.colDelta.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colDelta.FieldName = "Delta";
            this.colDelta.Name = "colDelta";
            this.colDelta.OptionsColumn.AllowEdit = false;
            this.colDelta.Visible = true;
            this.colDelta.VisibleIndex = 6;
            this.colDelta.Width = 37;
            // 
            // colTheta
            // 
            this.colTheta.Caption = "Theta";
            this.colTheta.DisplayFormat.FormatString = "#,0.00";
            this.colTheta.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTheta.FieldName = "Theta";
            this.colTheta.Name = "colTheta";
            this.colTheta.OptionsColumn.AllowEdit = false;
            this.colTheta.Visible = true;
            this.colTheta.VisibleIndex = 7;
            this.colTheta.Width = 37;
            // 
            // colGamma
            // 
            this.colGamma.Caption = "Gamma";
            this.colGamma.DisplayFormat.FormatString = "#,0.00";
            this.colGamma.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colGamma.FieldName = "Gamma";
            this.colGamma.Name = "colGamma";
            this.colGamma.OptionsColumn.AllowEdit = false;
            this.colGamma.Visible = true;
            this.colGamma.VisibleIndex = 8;
            this.colGamma.Width = 37;
            // 
            // colVega
            // 
            this.colVega.Caption = "Vega";
            this.colVega.DisplayFormat.FormatString = "#,0.00";
            this.colVega.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colVega.FieldName = "Vega";
            this.colVega.Name = "colVega";
            this.colVega.OptionsColumn.AllowEdit = false;
            this.colVega.Visible = true;
            this.colVega.VisibleIndex = 9;
            this.colVega.Width = 37;
            // 
            // colRho
            // 
            this.colRho.Caption = "Rho";
            this.colRho.DisplayFormat.FormatString = "#,0.00";
            this.colRho.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colRho.FieldName = "Rho";
            this.colRho.Name = "colRho";
            this.colRho.OptionsColumn.AllowEdit = false;
            this.colRho.Visible = true;
            this.colRho.VisibleIndex = 10;
            this.colRho.Width = 41;
            // 
            // colRemove
            // 
            this.colRemove.ColumnEdit = this.ri_beDelete;
            this.colRemove.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colRemove.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.colRemove.Name = "colRemove";
            this.colRemove.OptionsColumn.AllowMove = false;
            this.colRemove.OptionsColumn.AllowShowHide = false;
            this.colRemove.OptionsColumn.AllowSize = false;
            this.colRemove.OptionsColumn.FixedWidth = true;
            this.colRemove.Visible = true;
            this.colRemove.VisibleIndex = 11;
            this.colRemove.Width = 20;
            // 
            // ri_beDelete
            // 
            this.ri_beDelete.AutoHeight = false;
            this.ri_beDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ri_beDelete.Name = "ri_beDelete";
            this.ri_beDelete.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // SlicesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SlicesControl";
            this.Size = new System.Drawing.Size(503, 107);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_priceSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_bePinned)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_beDelete)).EndInit();
            this.ResumeLayout(false);
        }

        private OrderEntryControls.MinRowHeightGridControl gridControl1;
        private OrderEntryControls.MinRowHeightGridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colAdd;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPinned;
        private DevExpress.XtraGrid.Columns.GridColumn colPlot;
        private DevExpress.XtraGrid.Columns.GridColumn colTheoPL;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Columns.GridColumn colDelta;
        private DevExpress.XtraGrid.Columns.GridColumn colTheta;
        private DevExpress.XtraGrid.Columns.GridColumn colGamma;
        private DevExpress.XtraGrid.Columns.GridColumn colVega;
        private DevExpress.XtraGrid.Columns.GridColumn colRho;
        private DevExpress.XtraGrid.Columns.GridColumn colRemove;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_beDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_bePinned;
        private OrderEntryControls.RepositoryItemPriceSpinEdit ri_priceSpin;
    }
}
