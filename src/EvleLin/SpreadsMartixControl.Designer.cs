namespace EvleLin
{
    partial class SpreadsMartixControl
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
            this.components = new System.ComponentModel.Container();
            this.gridControl1 = new SpreadsMatrixGridControl();
            this.gridView1 = new SpreadsMatrixGridView();
            this.gridBandCalls = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colCALL_Symbol = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCALL_SpreadID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCALL_Position = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ri_bePosition = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colCALL_Bid = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCALL_Ask = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBandStrike = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colSTRIKE = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colEXPIRATION = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBandPuts = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colPUT_Bid = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPUT_Ask = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPUT_Position = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPUT_SpreadID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPUT_Symbol = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ri_Delta = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_bePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_Delta)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.AllowDrop = true;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_bePosition,
            this.ri_Delta});
            this.gridControl1.Size = new System.Drawing.Size(613, 217);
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
            this.gridView1.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandCalls,
            this.gridBandStrike,
            this.gridBandPuts});
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colCALL_SpreadID,
            this.colCALL_Symbol,
            this.colCALL_Position,
            this.colCALL_Bid,
            this.colCALL_Ask,
            this.colSTRIKE,
            this.colEXPIRATION,
            this.colPUT_Bid,
            this.colPUT_Ask,
            this.colPUT_Position,
            this.colPUT_Symbol,
            this.colPUT_SpreadID});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupCount = 1;
            this.gridView1.GroupFormat = "{1} {2}";
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "StandardDeviations", null, "", "StandardDeviations"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "VolAverage", null, "{0:#,0.00%}", "VolAverage"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PositionsInfo", null, "", "PositionsInfo")});
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsLayout.LayoutVersion = "4";
            this.gridView1.OptionsNavigation.AutoMoveRowFocus = false;
            this.gridView1.OptionsNavigation.UseOfficePageNavigation = false;
            this.gridView1.OptionsNavigation.UseTabKey = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colEXPIRATION, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridBandCalls
            // 
            this.gridBandCalls.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBandCalls.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBandCalls.Caption = global::EvleLin.Properties.Resources.Calls;
            this.gridBandCalls.Columns.Add(this.colCALL_Symbol);
            this.gridBandCalls.Columns.Add(this.colCALL_SpreadID);
            this.gridBandCalls.Columns.Add(this.colCALL_Position);
            this.gridBandCalls.Columns.Add(this.colCALL_Bid);
            this.gridBandCalls.Columns.Add(this.colCALL_Ask);
            this.gridBandCalls.MinWidth = 20;
            this.gridBandCalls.Name = "gridBandCalls";
            this.gridBandCalls.OptionsBand.AllowHotTrack = false;
            this.gridBandCalls.OptionsBand.AllowMove = false;
            this.gridBandCalls.OptionsBand.AllowPress = false;
            this.gridBandCalls.OptionsBand.AllowSize = false;
            this.gridBandCalls.OptionsBand.ShowInCustomizationForm = false;
            this.gridBandCalls.VisibleIndex = 0;
            this.gridBandCalls.Width = 296;
            // 
            // colCALL_Symbol
            // 
            this.colCALL_Symbol.Caption = global::EvleLin.Properties.Resources.Symbol;
            this.colCALL_Symbol.FieldName = "CALL_Symbol";
            this.colCALL_Symbol.Name = "colCALL_Symbol";
            // 
            // colCALL_SpreadID
            // 
            this.colCALL_SpreadID.Caption = "ID";
            this.colCALL_SpreadID.FieldName = "CALL_SpreadID";
            this.colCALL_SpreadID.Name = "colCALL_SpreadID";
            this.colCALL_SpreadID.OptionsColumn.ShowInCustomizationForm = false;
            this.colCALL_SpreadID.Tag = false;
            // 
            // colCALL_Position
            // 
            this.colCALL_Position.AppearanceCell.Options.UseTextOptions = true;
            this.colCALL_Position.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCALL_Position.Caption = "Pos";
            this.colCALL_Position.ColumnEdit = this.ri_bePosition;
            this.colCALL_Position.FieldName = "CALL_Position";
            this.colCALL_Position.MinWidth = 10;
            this.colCALL_Position.Name = "colCALL_Position";
            this.colCALL_Position.OptionsColumn.AllowMove = false;
            this.colCALL_Position.OptionsColumn.AllowShowHide = false;
            this.colCALL_Position.OptionsColumn.AllowSize = false;
            this.colCALL_Position.OptionsColumn.FixedWidth = true;
            this.colCALL_Position.OptionsColumn.ShowInCustomizationForm = false;
            this.colCALL_Position.Visible = true;
            this.colCALL_Position.Width = 56;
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
            // colCALL_Bid
            // 
            this.colCALL_Bid.Caption = global::EvleLin.Properties.Resources.Bid;
            this.colCALL_Bid.FieldName = "CALL_Bid";
            this.colCALL_Bid.Name = "colCALL_Bid";
            this.colCALL_Bid.OptionsColumn.AllowMove = false;
            this.colCALL_Bid.OptionsColumn.AllowShowHide = false;
            this.colCALL_Bid.OptionsColumn.ShowInCustomizationForm = false;
            this.colCALL_Bid.Tag = false;
            this.colCALL_Bid.Visible = true;
            this.colCALL_Bid.Width = 117;
            // 
            // colCALL_Ask
            // 
            this.colCALL_Ask.Caption = global::EvleLin.Properties.Resources.Ask;
            this.colCALL_Ask.FieldName = "CALL_Ask";
            this.colCALL_Ask.Name = "colCALL_Ask";
            this.colCALL_Ask.OptionsColumn.AllowMove = false;
            this.colCALL_Ask.OptionsColumn.AllowShowHide = false;
            this.colCALL_Ask.OptionsColumn.ShowInCustomizationForm = false;
            this.colCALL_Ask.Tag = false;
            this.colCALL_Ask.Visible = true;
            this.colCALL_Ask.Width = 123;
            // 
            // gridBandStrike
            // 
            this.gridBandStrike.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBandStrike.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBandStrike.Columns.Add(this.colSTRIKE);
            this.gridBandStrike.Columns.Add(this.colEXPIRATION);
            this.gridBandStrike.MinWidth = 20;
            this.gridBandStrike.Name = "gridBandStrike";
            this.gridBandStrike.OptionsBand.AllowHotTrack = false;
            this.gridBandStrike.OptionsBand.AllowMove = false;
            this.gridBandStrike.OptionsBand.AllowPress = false;
            this.gridBandStrike.OptionsBand.AllowSize = false;
            this.gridBandStrike.OptionsBand.ShowCaption = false;
            this.gridBandStrike.OptionsBand.ShowInCustomizationForm = false;
            this.gridBandStrike.VisibleIndex = 1;
            this.gridBandStrike.Width = 60;
            // 
            // colSTRIKE
            // 
            this.colSTRIKE.AppearanceCell.Options.UseTextOptions = true;
            this.colSTRIKE.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSTRIKE.Caption = global::EvleLin.Properties.Resources.Strike;
            this.colSTRIKE.FieldName = "STRIKE";
            this.colSTRIKE.MinWidth = 50;
            this.colSTRIKE.Name = "colSTRIKE";
            this.colSTRIKE.OptionsColumn.AllowEdit = false;
            this.colSTRIKE.OptionsColumn.AllowMove = false;
            this.colSTRIKE.OptionsColumn.AllowShowHide = false;
            this.colSTRIKE.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSTRIKE.OptionsColumn.ReadOnly = true;
            this.colSTRIKE.OptionsColumn.ShowInCustomizationForm = false;
            this.colSTRIKE.Tag = false;
            this.colSTRIKE.Visible = true;
            this.colSTRIKE.Width = 60;
            // 
            // colEXPIRATION
            // 
            this.colEXPIRATION.Caption = global::EvleLin.Properties.Resources.Exp;
            this.colEXPIRATION.FieldName = "EXPIRATION";
            this.colEXPIRATION.Name = "colEXPIRATION";
            this.colEXPIRATION.OptionsColumn.AllowEdit = false;
            this.colEXPIRATION.OptionsColumn.AllowFocus = false;
            this.colEXPIRATION.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colEXPIRATION.OptionsColumn.AllowIncrementalSearch = false;
            this.colEXPIRATION.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colEXPIRATION.OptionsColumn.AllowMove = false;
            this.colEXPIRATION.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colEXPIRATION.OptionsColumn.ReadOnly = true;
            this.colEXPIRATION.OptionsColumn.TabStop = false;
            this.colEXPIRATION.Tag = false;
            // 
            // gridBandPuts
            // 
            this.gridBandPuts.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBandPuts.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBandPuts.Caption = global::EvleLin.Properties.Resources.Puts;
            this.gridBandPuts.Columns.Add(this.colPUT_Bid);
            this.gridBandPuts.Columns.Add(this.colPUT_Ask);
            this.gridBandPuts.Columns.Add(this.colPUT_Position);
            this.gridBandPuts.Columns.Add(this.colPUT_SpreadID);
            this.gridBandPuts.Columns.Add(this.colPUT_Symbol);
            this.gridBandPuts.MinWidth = 20;
            this.gridBandPuts.Name = "gridBandPuts";
            this.gridBandPuts.OptionsBand.AllowHotTrack = false;
            this.gridBandPuts.OptionsBand.AllowMove = false;
            this.gridBandPuts.OptionsBand.AllowPress = false;
            this.gridBandPuts.OptionsBand.AllowSize = false;
            this.gridBandPuts.OptionsBand.ShowInCustomizationForm = false;
            this.gridBandPuts.VisibleIndex = 2;
            this.gridBandPuts.Width = 257;
            // 
            // colPUT_Bid
            // 
            this.colPUT_Bid.Caption = global::EvleLin.Properties.Resources.Bid;
            this.colPUT_Bid.FieldName = "PUT_Bid";
            this.colPUT_Bid.Name = "colPUT_Bid";
            this.colPUT_Bid.OptionsColumn.AllowMove = false;
            this.colPUT_Bid.OptionsColumn.AllowShowHide = false;
            this.colPUT_Bid.OptionsColumn.ShowInCustomizationForm = false;
            this.colPUT_Bid.Tag = false;
            this.colPUT_Bid.Visible = true;
            this.colPUT_Bid.Width = 110;
            // 
            // colPUT_Ask
            // 
            this.colPUT_Ask.Caption = global::EvleLin.Properties.Resources.Ask;
            this.colPUT_Ask.FieldName = "PUT_Ask";
            this.colPUT_Ask.Name = "colPUT_Ask";
            this.colPUT_Ask.OptionsColumn.AllowMove = false;
            this.colPUT_Ask.OptionsColumn.AllowShowHide = false;
            this.colPUT_Ask.OptionsColumn.ShowInCustomizationForm = false;
            this.colPUT_Ask.Tag = false;
            this.colPUT_Ask.Visible = true;
            this.colPUT_Ask.Width = 112;
            // 
            // colPUT_Position
            // 
            this.colPUT_Position.AppearanceCell.Options.UseTextOptions = true;
            this.colPUT_Position.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colPUT_Position.Caption = "Pos";
            this.colPUT_Position.ColumnEdit = this.ri_bePosition;
            this.colPUT_Position.FieldName = "PUT_Position";
            this.colPUT_Position.Name = "colPUT_Position";
            this.colPUT_Position.OptionsColumn.AllowMove = false;
            this.colPUT_Position.OptionsColumn.AllowShowHide = false;
            this.colPUT_Position.OptionsColumn.AllowSize = false;
            this.colPUT_Position.OptionsColumn.FixedWidth = true;
            this.colPUT_Position.OptionsColumn.ShowInCustomizationForm = false;
            this.colPUT_Position.Visible = true;
            this.colPUT_Position.Width = 35;
            // 
            // colPUT_SpreadID
            // 
            this.colPUT_SpreadID.Caption = "ID";
            this.colPUT_SpreadID.FieldName = "PUT_SpreadID";
            this.colPUT_SpreadID.Name = "colPUT_SpreadID";
            this.colPUT_SpreadID.OptionsColumn.ShowInCustomizationForm = false;
            this.colPUT_SpreadID.Tag = false;
            // 
            // colPUT_Symbol
            // 
            this.colPUT_Symbol.Caption = global::EvleLin.Properties.Resources.Symbol;
            this.colPUT_Symbol.FieldName = "PUT_Symbol";
            this.colPUT_Symbol.Name = "colPUT_Symbol";
            // 
            // ri_Delta
            // 
            this.ri_Delta.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.ri_Delta.AutoHeight = false;
            this.ri_Delta.Name = "ri_Delta";
            this.ri_Delta.ReadOnly = true;
            // 
            // toolTipController1
            // 
            this.toolTipController1.AllowHtmlText = true;
            this.toolTipController1.InitialDelay = 1;
            this.toolTipController1.ReshowDelay = 1;
            this.toolTipController1.ToolTipStyle = DevExpress.Utils.ToolTipStyle.WindowsXP;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.Standard;
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // SpreadsMartixControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "SpreadsMartixControl";
            this.Size = new System.Drawing.Size(613, 217);
            this.VisibleChanged += new System.EventHandler(this.SpreadsMartixControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_bePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_Delta)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public SpreadsMatrixGridControl gridControl1;
        private SpreadsMatrixGridView gridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCALL_SpreadID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEXPIRATION;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSTRIKE;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPUT_SpreadID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCALL_Bid;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCALL_Ask;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPUT_Bid;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPUT_Ask;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPUT_Symbol;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCALL_Symbol;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_bePosition;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPUT_Position;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCALL_Position;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandCalls;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandStrike;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandPuts;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ri_Delta;
    }
}
