namespace EvleLin.Controls.SettingsControl {
    using DevExpress.XtraEditors;
    using DevExpress.XtraBars.Ribbon;
    using System.Drawing;
    partial class SettingsForm {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItemDark1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItemLight1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.pageAppearance = new DevExpress.XtraTab.XtraTabPage();
            this.btnResetLayout = new DevExpress.XtraEditors.SimpleButton();
            this.cbxFontSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelFontSize = new DevExpress.XtraEditors.LabelControl();
            this.galleryControlSkins = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.pageCommon = new DevExpress.XtraTab.XtraTabPage();
            this.chkFuturesData = new DevExpress.XtraEditors.CheckEdit();
            this.btnResetCommon = new DevExpress.XtraEditors.SimpleButton();
            this.edAutoIterestRate = new DevExpress.XtraEditors.TextEdit();
            this.icbFracPricesFormat = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinMRUSymbols = new DevExpress.XtraEditors.SpinEdit();
            this.chkUseMidAsPrice = new DevExpress.XtraEditors.CheckEdit();
            this.icbPricingModel = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.spinInterestRateValue = new DevExpress.XtraEditors.SpinEdit();
            this.icbInterestRateType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.icbOptionVolSource = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelMaxMRUSymbols = new DevExpress.XtraEditors.LabelControl();
            this.labelFractionalPricesFormat = new DevExpress.XtraEditors.LabelControl();
            this.labelPricingModel = new DevExpress.XtraEditors.LabelControl();
            this.labelInterestRate = new DevExpress.XtraEditors.LabelControl();
            this.labelOptionsVolSource = new DevExpress.XtraEditors.LabelControl();
            this.spinBarsBack = new DevExpress.XtraEditors.SpinEdit();
            this.labelHisVolBarsBack = new DevExpress.XtraEditors.LabelControl();
            this.pageGraph = new DevExpress.XtraTab.XtraTabPage();
            this.btnResetGraph = new DevExpress.XtraEditors.SimpleButton();
            this.colorEditPlot4 = new DevExpress.XtraEditors.ColorEdit();
            this.labelColor4 = new DevExpress.XtraEditors.LabelControl();
            this.track4Date = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.labelDate4 = new DevExpress.XtraEditors.LabelControl();
            this.labelPlot4 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditPlot3 = new DevExpress.XtraEditors.ColorEdit();
            this.labelColor3 = new DevExpress.XtraEditors.LabelControl();
            this.track3Date = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.labelDate3 = new DevExpress.XtraEditors.LabelControl();
            this.labelPlot3 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditPlot2 = new DevExpress.XtraEditors.ColorEdit();
            this.labelColor2 = new DevExpress.XtraEditors.LabelControl();
            this.track2Date = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.labelDate2 = new DevExpress.XtraEditors.LabelControl();
            this.labelPlot2 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditPlot1 = new DevExpress.XtraEditors.ColorEdit();
            this.labelColor1 = new DevExpress.XtraEditors.LabelControl();
            this.track1Date = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.labelDate1 = new DevExpress.XtraEditors.LabelControl();
            this.labelPlot1 = new DevExpress.XtraEditors.LabelControl();
            this.icbNumPlots = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelPlots = new DevExpress.XtraEditors.LabelControl();
            this.labelTo = new DevExpress.XtraEditors.LabelControl();
            this.labelFrom = new DevExpress.XtraEditors.LabelControl();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.icbDateRange = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelDateRange = new DevExpress.XtraEditors.LabelControl();
            this.pageOptionChains = new DevExpress.XtraTab.XtraTabPage();
            this.btnResetChains = new DevExpress.XtraEditors.SimpleButton();
            this.cbPlacesForProb = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbPlacesForGreeks = new DevExpress.XtraEditors.ComboBoxEdit();
            this.icbMaxFutures = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.icbPriceUpdating = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.icbExpectedMoveCalc = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelMaxFuturesToLoad = new DevExpress.XtraEditors.LabelControl();
            this.labelPlacesForProbabilities = new DevExpress.XtraEditors.LabelControl();
            this.labelPlacesForGreeks = new DevExpress.XtraEditors.LabelControl();
            this.labelPriceUpdating = new DevExpress.XtraEditors.LabelControl();
            this.labelExpMoveCalc = new DevExpress.XtraEditors.LabelControl();
            this.pageOrderSettings = new DevExpress.XtraTab.XtraTabPage();
            this.btnResetOrder = new DevExpress.XtraEditors.SimpleButton();
            this.ckeckShowQtyMult = new DevExpress.XtraEditors.CheckEdit();
            this.btnResetDefaults = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.scrcDescription = new DevExpress.XtraEditors.XtraScrollableControl();
            this.lblHelp = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.pageAppearance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControlSkins)).BeginInit();
            this.galleryControlSkins.SuspendLayout();
            this.pageCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFuturesData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAutoIterestRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbFracPricesFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMRUSymbols.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseMidAsPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbPricingModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInterestRateValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbInterestRateType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbOptionVolSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBarsBack.Properties)).BeginInit();
            this.pageGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPlot4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track4Date)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track4Date.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPlot3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track3Date)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track3Date.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPlot2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track2Date)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track2Date.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPlot1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track1Date)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.track1Date.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbNumPlots.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbDateRange.Properties)).BeginInit();
            this.pageOptionChains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPlacesForProb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPlacesForGreeks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbMaxFutures.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbPriceUpdating.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbExpectedMoveCalc.Properties)).BeginInit();
            this.pageOrderSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckeckShowQtyMult.Properties)).BeginInit();
            this.scrcDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.AppearancePage.HeaderActive.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.xtraTabControl1.AppearancePage.HeaderActive.Options.UseFont = true;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.xtraTabControl1.Location = new System.Drawing.Point(1, 1);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.pageAppearance;
            this.xtraTabControl1.Size = new System.Drawing.Size(554, 329);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageAppearance,
            this.pageCommon,
            this.pageGraph,
            this.pageOptionChains,
            this.pageOrderSettings});
            // 
            // pageAppearance
            // 
            this.pageAppearance.Controls.Add(this.btnResetLayout);
            this.pageAppearance.Controls.Add(this.cbxFontSize);
            this.pageAppearance.Controls.Add(this.labelFontSize);
            this.pageAppearance.Controls.Add(this.galleryControlSkins);
            this.pageAppearance.Name = "pageAppearance";
            this.pageAppearance.Size = new System.Drawing.Size(453, 327);
            this.pageAppearance.Text = "Appearance";
            // 
            // btnResetLayout
            // 
            this.btnResetLayout.Location = new System.Drawing.Point(18, 200);
            this.btnResetLayout.Name = "btnResetLayout";
            this.btnResetLayout.Size = new System.Drawing.Size(75, 23);
            this.btnResetLayout.TabIndex = 3;
            this.btnResetLayout.Text = "Reset Layout";
            this.btnResetLayout.ToolTip = "Reset Layout of all Windows";
            this.btnResetLayout.Click += new System.EventHandler(this.btnResetLayout_Click);
            // 
            // cbxFontSize
            // 
            this.cbxFontSize.CausesValidation = false;
            this.cbxFontSize.EditValue = "8";
            this.cbxFontSize.Location = new System.Drawing.Point(85, 156);
            this.cbxFontSize.Name = "cbxFontSize";
            this.cbxFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFontSize.Properties.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "12",
            "14"});
            this.cbxFontSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxFontSize.Size = new System.Drawing.Size(67, 20);
            this.cbxFontSize.TabIndex = 2;
            // 
            // labelFontSize
            // 
            this.labelFontSize.Location = new System.Drawing.Point(20, 159);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Size = new System.Drawing.Size(44, 13);
            this.labelFontSize.TabIndex = 1;
            this.labelFontSize.Text = "Font Size";
            // 
            // galleryControlSkins
            // 
            this.galleryControlSkins.CausesValidation = false;
            this.galleryControlSkins.Controls.Add(this.galleryControlClient1);
            this.galleryControlSkins.Cursor = System.Windows.Forms.Cursors.Default;
            this.galleryControlSkins.DesignGalleryGroupIndex = 0;
            this.galleryControlSkins.DesignGalleryItemIndex = 0;
            // 
            // 
            // 
            this.galleryControlSkins.Gallery.AutoSize = DevExpress.XtraBars.Ribbon.GallerySizeMode.Vertical;
            this.galleryControlSkins.Gallery.ColumnCount = 2;
            this.galleryControlSkins.Gallery.FixedImageSize = false;
            galleryItemGroup2.Caption = "Skins";
            galleryItemGroup2.CaptionAlignment = DevExpress.XtraBars.Ribbon.GalleryItemGroupCaptionAlignment.Center;
            galleryItemDark1.Caption = "Dark";
            galleryItemDark1.Image = global::EvleLin.Properties.Resources.Dark_Skin_48;
            galleryItemLight1.Caption = "Light";
            galleryItemLight1.Checked = true;
            galleryItemLight1.Image = global::EvleLin.Properties.Resources.Light_Skin_48;
            galleryItemGroup2.Items.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItem[] {
            galleryItemDark1,
            galleryItemLight1});
            this.galleryControlSkins.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup2});
            this.galleryControlSkins.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleRadio;
            this.galleryControlSkins.Gallery.RowCount = 1;
            this.galleryControlSkins.Gallery.ShowItemText = true;
            this.galleryControlSkins.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Hide;
            this.galleryControlSkins.Location = new System.Drawing.Point(18, 10);
            this.galleryControlSkins.Name = "galleryControlSkins";
            this.galleryControlSkins.Size = new System.Drawing.Size(136, 111);
            this.galleryControlSkins.TabIndex = 0;
            this.galleryControlSkins.Text = "Skins";
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.galleryControlSkins;
            this.galleryControlClient1.Location = new System.Drawing.Point(2, 2);
            this.galleryControlClient1.Size = new System.Drawing.Size(132, 107);
            // 
            // pageCommon
            // 
            this.pageCommon.Controls.Add(this.chkFuturesData);
            this.pageCommon.Controls.Add(this.btnResetCommon);
            this.pageCommon.Controls.Add(this.edAutoIterestRate);
            this.pageCommon.Controls.Add(this.icbFracPricesFormat);
            this.pageCommon.Controls.Add(this.spinMRUSymbols);
            this.pageCommon.Controls.Add(this.chkUseMidAsPrice);
            this.pageCommon.Controls.Add(this.icbPricingModel);
            this.pageCommon.Controls.Add(this.spinInterestRateValue);
            this.pageCommon.Controls.Add(this.icbInterestRateType);
            this.pageCommon.Controls.Add(this.icbOptionVolSource);
            this.pageCommon.Controls.Add(this.labelMaxMRUSymbols);
            this.pageCommon.Controls.Add(this.labelFractionalPricesFormat);
            this.pageCommon.Controls.Add(this.labelPricingModel);
            this.pageCommon.Controls.Add(this.labelInterestRate);
            this.pageCommon.Controls.Add(this.labelOptionsVolSource);
            this.pageCommon.Controls.Add(this.spinBarsBack);
            this.pageCommon.Controls.Add(this.labelHisVolBarsBack);
            this.pageCommon.Name = "pageCommon";
            this.pageCommon.Size = new System.Drawing.Size(453, 327);
            this.pageCommon.Text = "Common";
            // 
            // chkFuturesData
            // 
            this.chkFuturesData.CausesValidation = false;
            this.chkFuturesData.Location = new System.Drawing.Point(16, 164);
            this.chkFuturesData.Name = "chkFuturesData";
            this.chkFuturesData.Properties.Caption = "Show Futures Options Data";
            this.chkFuturesData.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkFuturesData.Size = new System.Drawing.Size(156, 19);
            this.chkFuturesData.TabIndex = 14;
            // 
            // btnResetCommon
            // 
            this.btnResetCommon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetCommon.Location = new System.Drawing.Point(374, 297);
            this.btnResetCommon.Name = "btnResetCommon";
            this.btnResetCommon.Size = new System.Drawing.Size(75, 23);
            this.btnResetCommon.TabIndex = 16;
            this.btnResetCommon.Text = "Reset";
            this.btnResetCommon.ToolTip = "Reset Common Settings to Defaults";
            this.btnResetCommon.Click += new System.EventHandler(this.btnResetCommon_Click);
            // 
            // edAutoIterestRate
            // 
            this.edAutoIterestRate.Location = new System.Drawing.Point(263, 60);
            this.edAutoIterestRate.Name = "edAutoIterestRate";
            this.edAutoIterestRate.Properties.Appearance.Options.UseTextOptions = true;
            this.edAutoIterestRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edAutoIterestRate.Properties.ReadOnly = true;
            this.edAutoIterestRate.Size = new System.Drawing.Size(105, 20);
            this.edAutoIterestRate.TabIndex = 15;
            // 
            // icbFracPricesFormat
            // 
            this.icbFracPricesFormat.CausesValidation = false;
            this.icbFracPricesFormat.Location = new System.Drawing.Point(155, 189);
            this.icbFracPricesFormat.Name = "icbFracPricesFormat";
            this.icbFracPricesFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbFracPricesFormat.Size = new System.Drawing.Size(217, 20);
            this.icbFracPricesFormat.TabIndex = 15;
            // 
            // spinMRUSymbols
            // 
            this.spinMRUSymbols.CausesValidation = false;
            this.spinMRUSymbols.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMRUSymbols.Location = new System.Drawing.Point(155, 137);
            this.spinMRUSymbols.Name = "spinMRUSymbols";
            this.spinMRUSymbols.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMRUSymbols.Properties.IsFloatValue = false;
            this.spinMRUSymbols.Properties.Mask.EditMask = "N00";
            this.spinMRUSymbols.Properties.MaxValue = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.spinMRUSymbols.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMRUSymbols.Size = new System.Drawing.Size(82, 20);
            this.spinMRUSymbols.TabIndex = 13;
            // 
            // chkUseMidAsPrice
            // 
            this.chkUseMidAsPrice.CausesValidation = false;
            this.chkUseMidAsPrice.Location = new System.Drawing.Point(16, 112);
            this.chkUseMidAsPrice.Name = "chkUseMidAsPrice";
            this.chkUseMidAsPrice.Properties.Caption = "Use Midpoint as Price";
            this.chkUseMidAsPrice.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkUseMidAsPrice.Size = new System.Drawing.Size(156, 19);
            this.chkUseMidAsPrice.TabIndex = 12;
            // 
            // icbPricingModel
            // 
            this.icbPricingModel.CausesValidation = false;
            this.icbPricingModel.Location = new System.Drawing.Point(155, 86);
            this.icbPricingModel.Name = "icbPricingModel";
            this.icbPricingModel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbPricingModel.Size = new System.Drawing.Size(217, 20);
            this.icbPricingModel.TabIndex = 11;
            // 
            // spinInterestRateValue
            // 
            this.spinInterestRateValue.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinInterestRateValue.Location = new System.Drawing.Point(253, 60);
            this.spinInterestRateValue.Name = "spinInterestRateValue";
            this.spinInterestRateValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinInterestRateValue.Size = new System.Drawing.Size(105, 20);
            this.spinInterestRateValue.TabIndex = 10;
            // 
            // icbInterestRateType
            // 
            this.icbInterestRateType.CausesValidation = false;
            this.icbInterestRateType.Location = new System.Drawing.Point(155, 60);
            this.icbInterestRateType.Name = "icbInterestRateType";
            this.icbInterestRateType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbInterestRateType.Size = new System.Drawing.Size(106, 20);
            this.icbInterestRateType.TabIndex = 9;
            // 
            // icbOptionVolSource
            // 
            this.icbOptionVolSource.CausesValidation = false;
            this.icbOptionVolSource.Location = new System.Drawing.Point(155, 34);
            this.icbOptionVolSource.Name = "icbOptionVolSource";
            this.icbOptionVolSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbOptionVolSource.Size = new System.Drawing.Size(217, 20);
            this.icbOptionVolSource.TabIndex = 8;
            // 
            // labelMaxMRUSymbols
            // 
            this.labelMaxMRUSymbols.Location = new System.Drawing.Point(18, 140);
            this.labelMaxMRUSymbols.Name = "labelMaxMRUSymbols";
            this.labelMaxMRUSymbols.Size = new System.Drawing.Size(83, 13);
            this.labelMaxMRUSymbols.TabIndex = 7;
            this.labelMaxMRUSymbols.Text = "Max Mru Symbols";
            // 
            // labelFractionalPricesFormat
            // 
            this.labelFractionalPricesFormat.Location = new System.Drawing.Point(18, 192);
            this.labelFractionalPricesFormat.Name = "labelFractionalPricesFormat";
            this.labelFractionalPricesFormat.Size = new System.Drawing.Size(115, 13);
            this.labelFractionalPricesFormat.TabIndex = 6;
            this.labelFractionalPricesFormat.Text = "Fractional Prices Format";
            // 
            // labelPricingModel
            // 
            this.labelPricingModel.Location = new System.Drawing.Point(18, 89);
            this.labelPricingModel.Name = "labelPricingModel";
            this.labelPricingModel.Size = new System.Drawing.Size(62, 13);
            this.labelPricingModel.TabIndex = 4;
            this.labelPricingModel.Text = "Pricing Model";
            // 
            // labelInterestRate
            // 
            this.labelInterestRate.Location = new System.Drawing.Point(18, 63);
            this.labelInterestRate.Name = "labelInterestRate";
            this.labelInterestRate.Size = new System.Drawing.Size(65, 13);
            this.labelInterestRate.TabIndex = 3;
            this.labelInterestRate.Text = "Interest Rate";
            // 
            // labelOptionsVolSource
            // 
            this.labelOptionsVolSource.Location = new System.Drawing.Point(18, 37);
            this.labelOptionsVolSource.Name = "labelOptionsVolSource";
            this.labelOptionsVolSource.Size = new System.Drawing.Size(116, 13);
            this.labelOptionsVolSource.TabIndex = 2;
            this.labelOptionsVolSource.Text = "Options Volatility Source";
            // 
            // spinBarsBack
            // 
            this.spinBarsBack.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinBarsBack.Location = new System.Drawing.Point(155, 8);
            this.spinBarsBack.Name = "spinBarsBack";
            this.spinBarsBack.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBarsBack.Properties.IsFloatValue = false;
            this.spinBarsBack.Properties.Mask.EditMask = "N00";
            this.spinBarsBack.Properties.MaxValue = new decimal(new int[] {
            252,
            0,
            0,
            0});
            this.spinBarsBack.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinBarsBack.Size = new System.Drawing.Size(82, 20);
            this.spinBarsBack.TabIndex = 1;
            // 
            // labelHisVolBarsBack
            // 
            this.labelHisVolBarsBack.Location = new System.Drawing.Point(18, 11);
            this.labelHisVolBarsBack.Name = "labelHisVolBarsBack";
            this.labelHisVolBarsBack.Size = new System.Drawing.Size(110, 13);
            this.labelHisVolBarsBack.TabIndex = 0;
            this.labelHisVolBarsBack.Text = "Hist Volatility Bars Back";
            // 
            // pageGraph
            // 
            this.pageGraph.Controls.Add(this.btnResetGraph);
            this.pageGraph.Controls.Add(this.colorEditPlot4);
            this.pageGraph.Controls.Add(this.labelColor4);
            this.pageGraph.Controls.Add(this.track4Date);
            this.pageGraph.Controls.Add(this.labelDate4);
            this.pageGraph.Controls.Add(this.labelPlot4);
            this.pageGraph.Controls.Add(this.colorEditPlot3);
            this.pageGraph.Controls.Add(this.labelColor3);
            this.pageGraph.Controls.Add(this.track3Date);
            this.pageGraph.Controls.Add(this.labelDate3);
            this.pageGraph.Controls.Add(this.labelPlot3);
            this.pageGraph.Controls.Add(this.colorEditPlot2);
            this.pageGraph.Controls.Add(this.labelColor2);
            this.pageGraph.Controls.Add(this.track2Date);
            this.pageGraph.Controls.Add(this.labelDate2);
            this.pageGraph.Controls.Add(this.labelPlot2);
            this.pageGraph.Controls.Add(this.colorEditPlot1);
            this.pageGraph.Controls.Add(this.labelColor1);
            this.pageGraph.Controls.Add(this.track1Date);
            this.pageGraph.Controls.Add(this.labelDate1);
            this.pageGraph.Controls.Add(this.labelPlot1);
            this.pageGraph.Controls.Add(this.icbNumPlots);
            this.pageGraph.Controls.Add(this.labelPlots);
            this.pageGraph.Controls.Add(this.labelTo);
            this.pageGraph.Controls.Add(this.labelFrom);
            this.pageGraph.Controls.Add(this.dateEditTo);
            this.pageGraph.Controls.Add(this.dateEditFrom);
            this.pageGraph.Controls.Add(this.icbDateRange);
            this.pageGraph.Controls.Add(this.labelDateRange);
            this.pageGraph.Name = "pageGraph";
            this.pageGraph.Size = new System.Drawing.Size(453, 327);
            this.pageGraph.Text = "Graph";
            // 
            // btnResetGraph
            // 
            this.btnResetGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetGraph.Location = new System.Drawing.Point(374, 297);
            this.btnResetGraph.Name = "btnResetGraph";
            this.btnResetGraph.Size = new System.Drawing.Size(75, 23);
            this.btnResetGraph.TabIndex = 28;
            this.btnResetGraph.Text = "Reset";
            this.btnResetGraph.ToolTip = "Reset Graph Settings to Defaults";
            this.btnResetGraph.Click += new System.EventHandler(this.btnResetGraph_Click);
            // 
            // colorEditPlot4
            // 
            this.colorEditPlot4.CausesValidation = false;
            this.colorEditPlot4.EditValue = System.Drawing.Color.Empty;
            this.colorEditPlot4.Location = new System.Drawing.Point(103, 263);
            this.colorEditPlot4.Name = "colorEditPlot4";
            this.colorEditPlot4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditPlot4.Size = new System.Drawing.Size(161, 20);
            this.colorEditPlot4.TabIndex = 27;
            // 
            // labelColor4
            // 
            this.labelColor4.Location = new System.Drawing.Point(72, 267);
            this.labelColor4.Name = "labelColor4";
            this.labelColor4.Size = new System.Drawing.Size(25, 13);
            this.labelColor4.TabIndex = 26;
            this.labelColor4.Text = "Color";
            // 
            // track4Date
            // 
            this.track4Date.CausesValidation = false;
            this.track4Date.EditValue = null;
            this.track4Date.Location = new System.Drawing.Point(103, 285);
            this.track4Date.Name = "track4Date";
            this.track4Date.Properties.Maximum = 100;
            this.track4Date.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.track4Date.Size = new System.Drawing.Size(161, 16);
            this.track4Date.TabIndex = 25;
            // 
            // labelDate4
            // 
            this.labelDate4.Location = new System.Drawing.Point(72, 285);
            this.labelDate4.Name = "labelDate4";
            this.labelDate4.Size = new System.Drawing.Size(23, 13);
            this.labelDate4.TabIndex = 24;
            this.labelDate4.Text = "Date";
            // 
            // labelPlot4
            // 
            this.labelPlot4.Location = new System.Drawing.Point(35, 267);
            this.labelPlot4.Name = "labelPlot4";
            this.labelPlot4.Size = new System.Drawing.Size(27, 13);
            this.labelPlot4.TabIndex = 23;
            this.labelPlot4.Text = "Plot 4";
            // 
            // colorEditPlot3
            // 
            this.colorEditPlot3.CausesValidation = false;
            this.colorEditPlot3.EditValue = System.Drawing.Color.Empty;
            this.colorEditPlot3.Location = new System.Drawing.Point(103, 213);
            this.colorEditPlot3.Name = "colorEditPlot3";
            this.colorEditPlot3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditPlot3.Size = new System.Drawing.Size(161, 20);
            this.colorEditPlot3.TabIndex = 22;
            // 
            // labelColor3
            // 
            this.labelColor3.Location = new System.Drawing.Point(72, 216);
            this.labelColor3.Name = "labelColor3"; 
            this.labelColor3.Size = new System.Drawing.Size(25, 13);
            this.labelColor3.TabIndex = 21;
            this.labelColor3.Text = "Color";
            // 
            // track3Date
            // 
            this.track3Date.CausesValidation = false;
            this.track3Date.EditValue = null;
            this.track3Date.Location = new System.Drawing.Point(103, 235);
            this.track3Date.Name = "track3Date";
            this.track3Date.Properties.Maximum = 100;
            this.track3Date.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.track3Date.Size = new System.Drawing.Size(161, 16);
            this.track3Date.TabIndex = 20;
            // 
            // labelDate3
            // 
            this.labelDate3.Location = new System.Drawing.Point(72, 235);
            this.labelDate3.Name = "labelDate3";
            this.labelDate3.Size = new System.Drawing.Size(23, 13);
            this.labelDate3.TabIndex = 19;
            this.labelDate3.Text = "Date";
            // 
            // labelPlot3
            // 
            this.labelPlot3.Location = new System.Drawing.Point(35, 216);
            this.labelPlot3.Name = "labelPlot3";
            this.labelPlot3.Size = new System.Drawing.Size(27, 13);
            this.labelPlot3.TabIndex = 18;
            this.labelPlot3.Text = "Plot 3";
            // 
            // colorEditPlot2
            // 
            this.colorEditPlot2.CausesValidation = false;
            this.colorEditPlot2.EditValue = System.Drawing.Color.Empty;
            this.colorEditPlot2.Location = new System.Drawing.Point(103, 163);
            this.colorEditPlot2.Name = "colorEditPlot2";
            this.colorEditPlot2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditPlot2.Size = new System.Drawing.Size(161, 20);
            this.colorEditPlot2.TabIndex = 17;
            // 
            // labelColor2
            // 
            this.labelColor2.Location = new System.Drawing.Point(72, 167);
            this.labelColor2.Name = "labelColor2";
            this.labelColor2.Size = new System.Drawing.Size(25, 13);
            this.labelColor2.TabIndex = 16;
            this.labelColor2.Text = "Color";
            // 
            // track2Date
            // 
            this.track2Date.CausesValidation = false;
            this.track2Date.EditValue = null;
            this.track2Date.Location = new System.Drawing.Point(103, 185);
            this.track2Date.Name = "track2Date";
            this.track2Date.Properties.Maximum = 100;
            this.track2Date.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.track2Date.Size = new System.Drawing.Size(161, 16);
            this.track2Date.TabIndex = 15;
            // 
            // labelDate2
            // 
            this.labelDate2.Location = new System.Drawing.Point(72, 185);
            this.labelDate2.Name = "labelDate2";
            this.labelDate2.Size = new System.Drawing.Size(23, 13);
            this.labelDate2.TabIndex = 14;
            this.labelDate2.Text = "Date";
            // 
            // labelPlot2
            // 
            this.labelPlot2.Location = new System.Drawing.Point(35, 167);
            this.labelPlot2.Name = "labelPlot2";
            this.labelPlot2.Size = new System.Drawing.Size(27, 13);
            this.labelPlot2.TabIndex = 13;
            this.labelPlot2.Text = "Plot 2";
            // 
            // colorEditPlot1
            // 
            this.colorEditPlot1.CausesValidation = false;
            this.colorEditPlot1.EditValue = System.Drawing.Color.Empty;
            this.colorEditPlot1.Location = new System.Drawing.Point(103, 113);
            this.colorEditPlot1.Name = "colorEditPlot1";
            this.colorEditPlot1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditPlot1.Size = new System.Drawing.Size(161, 20);
            this.colorEditPlot1.TabIndex = 12;
            // 
            // labelColor1
            // 
            this.labelColor1.Location = new System.Drawing.Point(72, 116);
            this.labelColor1.Name = "labelColor1";
            this.labelColor1.Size = new System.Drawing.Size(25, 13);
            this.labelColor1.TabIndex = 11;
            this.labelColor1.Text = "Color";
            // 
            // track1Date
            // 
            this.track1Date.CausesValidation = false;
            this.track1Date.EditValue = null;
            this.track1Date.Location = new System.Drawing.Point(103, 134);
            this.track1Date.Name = "track1Date";
            this.track1Date.Properties.Maximum = 100;
            this.track1Date.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.track1Date.Size = new System.Drawing.Size(161, 16);
            this.track1Date.TabIndex = 10;
            // 
            // labelDate1
            // 
            this.labelDate1.Location = new System.Drawing.Point(72, 135);
            this.labelDate1.Name = "labelDate1";
            this.labelDate1.Size = new System.Drawing.Size(23, 13);
            this.labelDate1.TabIndex = 9;
            this.labelDate1.Text = "Date";
            // 
            // labelPlot1
            // 
            this.labelPlot1.Location = new System.Drawing.Point(35, 116);
            this.labelPlot1.Name = "labelPlot1";
            this.labelPlot1.Size = new System.Drawing.Size(27, 13);
            this.labelPlot1.TabIndex = 8;
            this.labelPlot1.Text = "Plot 1";
            // 
            // icbNumPlots
            // 
            this.icbNumPlots.CausesValidation = false;
            this.icbNumPlots.Location = new System.Drawing.Point(91, 84);
            this.icbNumPlots.Name = "icbNumPlots";
            this.icbNumPlots.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbNumPlots.Size = new System.Drawing.Size(277, 20);
            this.icbNumPlots.TabIndex = 7;
            // 
            // labelPlots
            // 
            this.labelPlots.Location = new System.Drawing.Point(15, 87);
            this.labelPlots.Name = "labelPlots";
            this.labelPlots.Size = new System.Drawing.Size(47, 13);
            this.labelPlots.TabIndex = 6;
            this.labelPlots.Text = "Num Plots";
            // 
            // labelTo
            // 
            this.labelTo.Location = new System.Drawing.Point(236, 40);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(12, 13);
            this.labelTo.TabIndex = 5;
            this.labelTo.Text = "To";
            // 
            // labelFrom
            // 
            this.labelFrom.Location = new System.Drawing.Point(61, 40);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(24, 13);
            this.labelFrom.TabIndex = 4;
            this.labelFrom.Text = "From";
            // 
            // dateEditTo
            // 
            this.dateEditTo.CausesValidation = false;
            this.dateEditTo.EditValue = null;
            this.dateEditTo.Location = new System.Drawing.Point(254, 37);
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditTo.Size = new System.Drawing.Size(114, 20);
            this.dateEditTo.TabIndex = 3;
            // 
            // dateEditFrom
            // 
            this.dateEditFrom.CausesValidation = false;
            this.dateEditFrom.EditValue = null;
            this.dateEditFrom.Location = new System.Drawing.Point(91, 37);
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFrom.Size = new System.Drawing.Size(114, 20);
            this.dateEditFrom.TabIndex = 2;
            // 
            // icbDateRange
            // 
            this.icbDateRange.CausesValidation = false;
            this.icbDateRange.Location = new System.Drawing.Point(91, 11);
            this.icbDateRange.Name = "icbDateRange";
            this.icbDateRange.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbDateRange.Size = new System.Drawing.Size(277, 20);
            this.icbDateRange.TabIndex = 1;
            // 
            // labelDateRange
            // 
            this.labelDateRange.Location = new System.Drawing.Point(15, 14);
            this.labelDateRange.Name = "labelDateRange";
            this.labelDateRange.Size = new System.Drawing.Size(57, 13);
            this.labelDateRange.TabIndex = 0;
            this.labelDateRange.Text = "Date Range";
            // 
            // pageOptionChains
            // 
            this.pageOptionChains.Controls.Add(this.btnResetChains);
            this.pageOptionChains.Controls.Add(this.cbPlacesForProb);
            this.pageOptionChains.Controls.Add(this.cbPlacesForGreeks);
            this.pageOptionChains.Controls.Add(this.icbMaxFutures);
            this.pageOptionChains.Controls.Add(this.icbPriceUpdating);
            this.pageOptionChains.Controls.Add(this.icbExpectedMoveCalc);
            this.pageOptionChains.Controls.Add(this.labelMaxFuturesToLoad);
            this.pageOptionChains.Controls.Add(this.labelPlacesForProbabilities);
            this.pageOptionChains.Controls.Add(this.labelPlacesForGreeks);
            this.pageOptionChains.Controls.Add(this.labelPriceUpdating);
            this.pageOptionChains.Controls.Add(this.labelExpMoveCalc);
            this.pageOptionChains.Name = "pageOptionChains";
            this.pageOptionChains.Size = new System.Drawing.Size(453, 327);
            this.pageOptionChains.Text = "Option Chains";
            // 
            // btnResetChains
            // 
            this.btnResetChains.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetChains.Location = new System.Drawing.Point(374, 297);
            this.btnResetChains.Name = "btnResetChains";
            this.btnResetChains.Size = new System.Drawing.Size(75, 23);
            this.btnResetChains.TabIndex = 10;
            this.btnResetChains.Text = "Reset";
            this.btnResetChains.ToolTip = "Reset Option Chains Settings to Defaults";
            this.btnResetChains.Click += new System.EventHandler(this.btnResetChains_Click);
            // 
            // cbPlacesForProb
            // 
            this.cbPlacesForProb.CausesValidation = false;
            this.cbPlacesForProb.Location = new System.Drawing.Point(170, 115);
            this.cbPlacesForProb.Name = "cbPlacesForProb";
            this.cbPlacesForProb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPlacesForProb.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPlacesForProb.Size = new System.Drawing.Size(78, 20);
            this.cbPlacesForProb.TabIndex = 9;
            this.cbPlacesForProb.Visible = false;
            // 
            // cbPlacesForGreeks
            // 
            this.cbPlacesForGreeks.CausesValidation = false;
            this.cbPlacesForGreeks.Location = new System.Drawing.Point(170, 63);
            this.cbPlacesForGreeks.Name = "cbPlacesForGreeks";
            this.cbPlacesForGreeks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPlacesForGreeks.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPlacesForGreeks.Size = new System.Drawing.Size(78, 20);
            this.cbPlacesForGreeks.TabIndex = 8;
            // 
            // icbMaxFutures
            // 
            this.icbMaxFutures.CausesValidation = false;
            this.icbMaxFutures.Location = new System.Drawing.Point(170, 89);
            this.icbMaxFutures.Name = "icbMaxFutures";
            this.icbMaxFutures.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbMaxFutures.Size = new System.Drawing.Size(78, 20);
            this.icbMaxFutures.TabIndex = 7;
            // 
            // icbPriceUpdating
            // 
            this.icbPriceUpdating.CausesValidation = false;
            this.icbPriceUpdating.Location = new System.Drawing.Point(170, 37);
            this.icbPriceUpdating.Name = "icbPriceUpdating";
            this.icbPriceUpdating.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbPriceUpdating.Size = new System.Drawing.Size(221, 20);
            this.icbPriceUpdating.TabIndex = 6;
            // 
            // icbExpectedMoveCalc
            // 
            this.icbExpectedMoveCalc.CausesValidation = false;
            this.icbExpectedMoveCalc.Location = new System.Drawing.Point(170, 10);
            this.icbExpectedMoveCalc.Name = "icbExpectedMoveCalc";
            this.icbExpectedMoveCalc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbExpectedMoveCalc.Size = new System.Drawing.Size(221, 20);
            this.icbExpectedMoveCalc.TabIndex = 5;
            // 
            // labelMaxFuturesToLoad
            // 
            this.labelMaxFuturesToLoad.Location = new System.Drawing.Point(16, 92);
            this.labelMaxFuturesToLoad.Name = "labelMaxFuturesToLoad";
            this.labelMaxFuturesToLoad.Size = new System.Drawing.Size(99, 13);
            this.labelMaxFuturesToLoad.TabIndex = 4;
            this.labelMaxFuturesToLoad.Text = "Max Futures to Load";
            // 
            // labelPlacesForProbabilities
            // 
            this.labelPlacesForProbabilities.Location = new System.Drawing.Point(16, 118);
            this.labelPlacesForProbabilities.Name = "labelPlacesForProbabilities";
            this.labelPlacesForProbabilities.Size = new System.Drawing.Size(146, 13);
            this.labelPlacesForProbabilities.TabIndex = 3;
            this.labelPlacesForProbabilities.Text = "Decimal Places for Probabilities";
            this.labelPlacesForProbabilities.Visible = false;
            // 
            // labelPlacesForGreeks
            // 
            this.labelPlacesForGreeks.Location = new System.Drawing.Point(16, 66);
            this.labelPlacesForGreeks.Name = "labelPlacesForGreeks";
            this.labelPlacesForGreeks.Size = new System.Drawing.Size(122, 13);
            this.labelPlacesForGreeks.TabIndex = 2;
            this.labelPlacesForGreeks.Text = "Decimal Places for Greeks";
            // 
            // labelPriceUpdating
            // 
            this.labelPriceUpdating.Location = new System.Drawing.Point(16, 40);
            this.labelPriceUpdating.Name = "labelPriceUpdating";
            this.labelPriceUpdating.Size = new System.Drawing.Size(69, 13);
            this.labelPriceUpdating.TabIndex = 1;
            this.labelPriceUpdating.Text = "Price Updating";
            // 
            // labelExpMoveCalc
            // 
            this.labelExpMoveCalc.Location = new System.Drawing.Point(16, 13);
            this.labelExpMoveCalc.Name = "labelExpMoveCalc";
            this.labelExpMoveCalc.Size = new System.Drawing.Size(129, 13);
            this.labelExpMoveCalc.TabIndex = 0;
            this.labelExpMoveCalc.Text = "Expected Move Calculation";
            // 
            // pageOrderSettings
            // 
            this.pageOrderSettings.Controls.Add(this.btnResetOrder);
            this.pageOrderSettings.Controls.Add(this.ckeckShowQtyMult);
            this.pageOrderSettings.Name = "pageOrderSettings";
            this.pageOrderSettings.Size = new System.Drawing.Size(453, 327);
            this.pageOrderSettings.Text = "Order Settings";
            // 
            // btnResetOrder
            // 
            this.btnResetOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetOrder.Location = new System.Drawing.Point(374, 297);
            this.btnResetOrder.Name = "btnResetOrder";
            this.btnResetOrder.Size = new System.Drawing.Size(75, 23);
            this.btnResetOrder.TabIndex = 1;
            this.btnResetOrder.Text = "Reset";
            this.btnResetOrder.ToolTip = "Reset Order Settings to Defaults";
            this.btnResetOrder.Click += new System.EventHandler(this.btnResetOrder_Click);
            // 
            // ckeckShowQtyMult
            // 
            this.ckeckShowQtyMult.CausesValidation = false;
            this.ckeckShowQtyMult.Location = new System.Drawing.Point(15, 11);
            this.ckeckShowQtyMult.Name = "ckeckShowQtyMult";
            this.ckeckShowQtyMult.Properties.Caption = "Show Quantity Multiplier";
            this.ckeckShowQtyMult.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ckeckShowQtyMult.Size = new System.Drawing.Size(151, 19);
            this.ckeckShowQtyMult.TabIndex = 0;
            // 
            // btnResetDefaults
            // 
            this.btnResetDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDefaults.Location = new System.Drawing.Point(101, 425);
            this.btnResetDefaults.Name = "btnResetDefaults";
            this.btnResetDefaults.Size = new System.Drawing.Size(75, 23);
            this.btnResetDefaults.TabIndex = 1;
            this.btnResetDefaults.Text = "Reset All";
            this.btnResetDefaults.ToolTip = "Reset All Settings to Default Values";
            this.btnResetDefaults.Click += new System.EventHandler(this.btnResetDefaults_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(469, 425);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // btnHelp
            // 
            this.btnHelp.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Image = global::EvleLin.Properties.Resources.Help;
            this.btnHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(12, 425);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(22, 23);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.ToolTip = "Displays OptionStation Pro Help.";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // scrcDescription
            // 
            this.scrcDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrcDescription.Appearance.Options.UseTextOptions = true;
            this.scrcDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.scrcDescription.Controls.Add(this.lblHelp);
            this.scrcDescription.Location = new System.Drawing.Point(101, 332);
            this.scrcDescription.Name = "scrcDescription";
            this.scrcDescription.Size = new System.Drawing.Size(453, 87);
            this.scrcDescription.TabIndex = 4;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblHelp.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.lblHelp.Location = new System.Drawing.Point(0, 4);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(453, 13);
            this.lblHelp.TabIndex = 0;
            this.lblHelp.Tag = "";
            this.lblHelp.Text = " ";
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 455);
            this.Controls.Add(this.scrcDescription);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnResetDefaults);
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.pageAppearance.ResumeLayout(false);
            this.pageAppearance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControlSkins)).EndInit();
            this.galleryControlSkins.ResumeLayout(false);
            this.pageCommon.ResumeLayout(false);
            this.pageCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFuturesData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAutoIterestRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbFracPricesFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMRUSymbols.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseMidAsPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbPricingModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInterestRateValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbInterestRateType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbOptionVolSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBarsBack.Properties)).EndInit();
            this.pageGraph.ResumeLayout(false);
            this.pageGraph.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPlot4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track4Date.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track4Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPlot3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track3Date.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track3Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPlot2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track2Date.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track2Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditPlot1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track1Date.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.track1Date)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbNumPlots.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbDateRange.Properties)).EndInit();
            this.pageOptionChains.ResumeLayout(false);
            this.pageOptionChains.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPlacesForProb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPlacesForGreeks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbMaxFutures.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbPriceUpdating.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbExpectedMoveCalc.Properties)).EndInit();
            this.pageOrderSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckeckShowQtyMult.Properties)).EndInit();
            this.scrcDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage pageAppearance;
        private DevExpress.XtraTab.XtraTabPage pageCommon;
        private DevExpress.XtraTab.XtraTabPage pageGraph;
        private DevExpress.XtraTab.XtraTabPage pageOptionChains;
        private DevExpress.XtraTab.XtraTabPage pageOrderSettings;
        private DevExpress.XtraBars.Ribbon.GalleryControl galleryControlSkins;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private ComboBoxEdit cbxFontSize;
        private LabelControl labelFontSize;
        private LabelControl labelMaxMRUSymbols;
        private LabelControl labelFractionalPricesFormat;
        private LabelControl labelPricingModel;
        private LabelControl labelInterestRate;
        private LabelControl labelOptionsVolSource;
        private SpinEdit spinBarsBack;
        private LabelControl labelHisVolBarsBack;
        private ImageComboBoxEdit icbFracPricesFormat;
        private SpinEdit spinMRUSymbols;
        private CheckEdit chkUseMidAsPrice;
        private ImageComboBoxEdit icbPricingModel;
        private SpinEdit spinInterestRateValue;
        private ImageComboBoxEdit icbInterestRateType;
        private ImageComboBoxEdit icbOptionVolSource;
        private ImageComboBoxEdit icbExpectedMoveCalc;
        private LabelControl labelMaxFuturesToLoad;
        private LabelControl labelPlacesForProbabilities;
        private LabelControl labelPlacesForGreeks;
        private LabelControl labelPriceUpdating;
        private LabelControl labelExpMoveCalc;
        private DevExpress.XtraEditors.ComboBoxEdit cbPlacesForProb;
        private DevExpress.XtraEditors.ComboBoxEdit cbPlacesForGreeks;
        private ImageComboBoxEdit icbMaxFutures;
        private ImageComboBoxEdit icbPriceUpdating;
        private CheckEdit ckeckShowQtyMult;
        private LabelControl labelDate1;
        private LabelControl labelPlot1;
        private ImageComboBoxEdit icbNumPlots;
        private LabelControl labelPlots;
        private LabelControl labelTo;
        private LabelControl labelFrom;
        private DateEdit dateEditTo;
        private DateEdit dateEditFrom;
        private ImageComboBoxEdit icbDateRange;
        private LabelControl labelDateRange;
        private LabelControl labelColor1;
        private ZoomTrackBarControl track1Date;
        private ColorEdit colorEditPlot1;
        private ColorEdit colorEditPlot4;
        private LabelControl labelColor4;
        private ZoomTrackBarControl track4Date;
        private LabelControl labelDate4;
        private LabelControl labelPlot4;
        private ColorEdit colorEditPlot3;
        private LabelControl labelColor3;
        private ZoomTrackBarControl track3Date;
        private LabelControl labelDate3;
        private LabelControl labelPlot3;
        private ColorEdit colorEditPlot2;
        private LabelControl labelColor2;
        private ZoomTrackBarControl track2Date;
        private LabelControl labelDate2;
        private LabelControl labelPlot2;
        private TextEdit edAutoIterestRate;
        private SimpleButton btnResetDefaults;
        private SimpleButton btnClose;
        private SimpleButton btnHelp;
        private XtraScrollableControl scrcDescription;
        private LabelControl lblHelp;
        private SimpleButton btnResetCommon;
        private SimpleButton btnResetGraph;
        private SimpleButton btnResetChains;
        private SimpleButton btnResetOrder;
        private SimpleButton btnResetLayout;
        private CheckEdit chkFuturesData;
    }
}
