namespace EvleLin.Controls.UnderlierControl
{
    partial class UnderlierTickerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ri_chkSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_bePosition = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this._dataSet = new EvleLin.Controls.UnderlierControl.UnderlierTickerControlDataSet();
            DevExpress.XtraGrid.Columns.GridColumn colSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn colSYMBOL = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraGrid.Columns.GridColumn colExpiration = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ri_chkSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_bePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // colSelect
            // 
            colSelect.Caption = "Select";
            colSelect.ColumnEdit = this.ri_chkSelect;
            colSelect.FieldName = "colSelect";
            colSelect.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            colSelect.Name = "colSelect";
            colSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            colSelect.OptionsColumn.AllowIncrementalSearch = false;
            colSelect.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            colSelect.OptionsColumn.AllowMove = false;
            colSelect.OptionsColumn.AllowShowHide = false;
            colSelect.OptionsColumn.AllowSize = false;
            colSelect.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colSelect.OptionsColumn.FixedWidth = true;
            colSelect.OptionsColumn.ShowCaption = false;
            colSelect.OptionsColumn.ShowInCustomizationForm = false;
            colSelect.OptionsColumn.ShowInExpressionEditor = false;
            colSelect.ToolTip = "Select";
            colSelect.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            colSelect.Width = 26;
            // 
            // ri_chkSelect
            // 
            this.ri_chkSelect.Caption = "Select";
            this.ri_chkSelect.Name = "ri_chkSelect";
            this.ri_chkSelect.RadioGroupIndex = 0;
            // 
            // colSYMBOL
            // 
            colSYMBOL.Caption = "Symbol";
            colSYMBOL.FieldName = "DISPLAYSYMBOL";
            colSYMBOL.Name = "colSYMBOL";
            colSYMBOL.OptionsColumn.AllowEdit = false;
            colSYMBOL.OptionsColumn.AllowShowHide = false;
            colSYMBOL.OptionsColumn.ReadOnly = true;
            colSYMBOL.OptionsColumn.ShowInCustomizationForm = false;
            colSYMBOL.Width = 82;
            // 
            // colExpiration
            // 
            colExpiration.Caption = "Expiration";
            colExpiration.DisplayFormat.FormatString = "dd MMM yy";
            colExpiration.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colExpiration.FieldName = "Expiration";
            colExpiration.Name = "colExpiration";
            colExpiration.OptionsColumn.AllowEdit = false;
            colExpiration.OptionsColumn.ReadOnly = true;
            colExpiration.OptionsColumn.ShowInExpressionEditor = false;
            colExpiration.Width = 130;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "UDESCRIPTION";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.AllowShowHide = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.OptionsColumn.ShowInCustomizationForm = false;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 0;
            this.colDescription.Width = 205;
            // 
            // gridControl1
            // 
            this.gridControl1.DataMember = "UnderlierTicker";
            this.gridControl1.DataSource = this._dataSet;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(0);
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_chkSelect,
            this.ri_bePosition});
            this.gridControl1.Size = new System.Drawing.Size(519, 129);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ToolTipController = this.toolTipController1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.Appearance.Row.Options.UseTextOptions = true;
            this.gridView1.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colSelect,
            this.colDescription,
            colSYMBOL,
            colExpiration,
            this.colPosition});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsLayout.LayoutVersion = "6";
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.PaintStyleName = "Skin";
            // 
            // colPosition
            // 
            this.colPosition.Caption = "Position";
            this.colPosition.ColumnEdit = this.ri_bePosition;
            this.colPosition.FieldName = "Position";
            this.colPosition.Name = "colPosition";
            this.colPosition.OptionsColumn.AllowEdit = false;
            this.colPosition.OptionsColumn.ReadOnly = true;
            this.colPosition.OptionsColumn.ShowInExpressionEditor = false;
            this.colPosition.Visible = true;
            this.colPosition.VisibleIndex = 1;
            // 
            // ri_bePosition
            // 
            this.ri_bePosition.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.ri_bePosition.AutoHeight = false;
            this.ri_bePosition.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_bePosition.Name = "ri_bePosition";
            this.ri_bePosition.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // toolTipController1
            // 
            this.toolTipController1.AllowHtmlText = true;
            this.toolTipController1.InitialDelay = 1;
            this.toolTipController1.ReshowDelay = 1;
            this.toolTipController1.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // _dataSet
            // 
            this._dataSet.DataSetName = "UnderlierTickerControlDataSet";
            this._dataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // UnderlierTickerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UnderlierTickerControl";
            this.Size = new System.Drawing.Size(519, 129);
            ((System.ComponentModel.ISupportInitialize)(this.ri_chkSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_bePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataSet)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private UnderlierTickerControlDataSet _dataSet;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ri_chkSelect;
        private DevExpress.XtraGrid.Columns.GridColumn colPosition;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_bePosition;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;        
    }
}
