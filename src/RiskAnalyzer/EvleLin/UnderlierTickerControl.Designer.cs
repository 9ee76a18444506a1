namespace EvleLin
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
      this.gridControl1 = new DevExpress.XtraGrid.GridControl();
      this._dataSet = new EvleLin.UnderlierTickerControlDataSet();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colSYMBOL = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._dataSet)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      this.SuspendLayout();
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
      this.gridControl1.Size = new System.Drawing.Size(662, 165);
      this.gridControl1.TabIndex = 0;
      this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      // 
      // _dataSet
      // 
      this._dataSet.DataSetName = "UnderlierTickerControlDataSet";
      this._dataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // gridView1
      // 
      this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridView1.Appearance.Row.Options.UseTextOptions = true;
      this.gridView1.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSYMBOL});
      this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this.gridView1.GridControl = this.gridControl1;
      this.gridView1.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsBehavior.Editable = false;
      this.gridView1.OptionsBehavior.ReadOnly = true;
      this.gridView1.OptionsBehavior.SmartVertScrollBar = false;
      this.gridView1.OptionsCustomization.AllowFilter = false;
      this.gridView1.OptionsCustomization.AllowGroup = false;
      this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView1.OptionsCustomization.AllowSort = false;
      this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
      this.gridView1.OptionsFilter.AllowFilterEditor = false;
      this.gridView1.OptionsFilter.AllowMRUFilterList = false;
      this.gridView1.OptionsFind.AllowFindPanel = false;
      this.gridView1.OptionsLayout.LayoutVersion = "3";
      this.gridView1.OptionsMenu.EnableFooterMenu = false;
      this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
      this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
      this.gridView1.OptionsView.RowAutoHeight = true;
      this.gridView1.OptionsView.ShowDetailButtons = false;
      this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.OptionsView.ShowIndicator = false;
      this.gridView1.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
      this.gridView1.PaintStyleName = "Skin";
      // 
      // colSYMBOL
      // 
      this.colSYMBOL.FieldName = "SYMBOL";
      this.colSYMBOL.Name = "colSYMBOL";
      this.colSYMBOL.OptionsColumn.AllowShowHide = false;
      this.colSYMBOL.OptionsColumn.ShowInCustomizationForm = false;
      this.colSYMBOL.Visible = true;
      this.colSYMBOL.VisibleIndex = 0;
      // 
      // UnderlierTickerControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gridControl1);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "UnderlierTickerControl";
      this.Size = new System.Drawing.Size(662, 165);
      this.Load += new System.EventHandler(this.UnderlierTickerControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._dataSet)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn colSYMBOL;
    private UnderlierTickerControlDataSet _dataSet;
  }
}
