namespace EvleLin.ChainsFilter
{
    partial class PopupFilterControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.spinStrikesBelow = new DevExpress.XtraEditors.SpinEdit();
            this.rtrackStrikes = new DevExpress.XtraEditors.RangeTrackBarControl();
            this.spinStrikesAbove = new DevExpress.XtraEditors.SpinEdit();
            this.cbExpTypes = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cbDeliverables = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cbExpirations = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lblAtm = new DevExpress.XtraEditors.LabelControl();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.spinSpreadWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinStrikesBelow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtrackStrikes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtrackStrikes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStrikesAbove.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeliverables.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpirations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpreadWidth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinStrikesBelow
            // 
            this.spinStrikesBelow.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinStrikesBelow.Location = new System.Drawing.Point(100, 37);
            this.spinStrikesBelow.Name = "spinStrikesBelow";
            this.spinStrikesBelow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinStrikesBelow.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinStrikesBelow.Properties.MaxValue = new decimal(new int[] { 21, 0, 0, 0 });
            this.spinStrikesBelow.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.spinStrikesBelow.Size = new System.Drawing.Size(44, 20);
            this.spinStrikesBelow.TabIndex = 4;
            this.spinStrikesBelow.EditValueChanged += new System.EventHandler(this.spinStrikesDown_EditValueChanged);
            // 
            // rtrackStrikes
            // 
            this.rtrackStrikes.EditValue = new DevExpress.XtraEditors.Repository.TrackBarRange(0, 0);
            this.rtrackStrikes.Location = new System.Drawing.Point(150, 37);
            this.rtrackStrikes.Name = "rtrackStrikes";
            this.rtrackStrikes.Properties.Maximum = 42;
            this.rtrackStrikes.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.rtrackStrikes.Size = new System.Drawing.Size(185, 45);
            this.rtrackStrikes.TabIndex = 3;
            this.rtrackStrikes.EditValueChanged += new System.EventHandler(this.rtrackStrikes_EditValueChanged);
            this.rtrackStrikes.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.rtrackStrikes_EditValueChanging);
            // 
            // spinStrikesAbove
            // 
            this.spinStrikesAbove.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinStrikesAbove.Location = new System.Drawing.Point(342, 37);
            this.spinStrikesAbove.Name = "spinStrikesAbove";
            this.spinStrikesAbove.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinStrikesAbove.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinStrikesAbove.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.spinStrikesAbove.Size = new System.Drawing.Size(44, 20);
            this.spinStrikesAbove.TabIndex = 5;
            this.spinStrikesAbove.EditValueChanged += new System.EventHandler(this.spinStrikesUp_EditValueChanged);
            // 
            // cbExpTypes
            // 
            this.cbExpTypes.EditValue = "";
            this.cbExpTypes.Location = new System.Drawing.Point(100, 118);
            this.cbExpTypes.Name = "cbExpTypes";
            this.cbExpTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbExpTypes.Properties.PopupSizeable = false;
            this.cbExpTypes.Properties.SelectAllItemVisible = false;
            this.cbExpTypes.Properties.ShowButtons = false;
            this.cbExpTypes.Properties.ShowPopupCloseButton = false;
            this.cbExpTypes.Size = new System.Drawing.Size(194, 20);
            this.cbExpTypes.TabIndex = 7;
            // 
            // cbDeliverables
            // 
            this.cbDeliverables.EditValue = "";
            this.cbDeliverables.Location = new System.Drawing.Point(100, 158);
            this.cbDeliverables.Name = "cbDeliverables";
            this.cbDeliverables.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDeliverables.Properties.PopupSizeable = false;
            this.cbDeliverables.Properties.SelectAllItemVisible = false;
            this.cbDeliverables.Properties.ShowButtons = false;
            this.cbDeliverables.Properties.ShowPopupCloseButton = false;
            this.cbDeliverables.Size = new System.Drawing.Size(194, 20);
            this.cbDeliverables.TabIndex = 8;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(61, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "Strike Range";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 80);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(81, 13);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Num. Expirations";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 121);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(80, 13);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "Expiration Types";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(13, 161);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(58, 13);
            this.labelControl4.TabIndex = 12;
            this.labelControl4.Text = "Deliverables";
            // 
            // cbExpirations
            // 
            this.cbExpirations.Location = new System.Drawing.Point(100, 77);
            this.cbExpirations.Name = "cbExpirations";
            this.cbExpirations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbExpirations.Size = new System.Drawing.Size(100, 20);
            this.cbExpirations.TabIndex = 13;
            // 
            // lblAtm
            // 
            this.lblAtm.Location = new System.Drawing.Point(235, 18);
            this.lblAtm.Name = "lblAtm";
            this.lblAtm.Size = new System.Drawing.Size(21, 13);
            this.lblAtm.TabIndex = 14;
            this.lblAtm.Text = "ATM";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(13, 231);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(58, 23);
            this.btnReset.TabIndex = 15;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(328, 231);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(58, 23);
            this.btnApply.TabIndex = 16;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // spinSpreadWidth
            // 
            this.spinSpreadWidth.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinSpreadWidth.Location = new System.Drawing.Point(100, 197);
            this.spinSpreadWidth.Name = "spinSpreadWidth";
            this.spinSpreadWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinSpreadWidth.Properties.IsFloatValue = false;
            this.spinSpreadWidth.Properties.Mask.EditMask = "N00";
            this.spinSpreadWidth.Properties.MaxValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.spinSpreadWidth.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinSpreadWidth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.spinSpreadWidth.Size = new System.Drawing.Size(44, 20);
            this.spinSpreadWidth.TabIndex = 17;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(13, 200);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(65, 13);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "Spread Width";
            // 
            // PopupFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.spinSpreadWidth);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lblAtm);
            this.Controls.Add(this.cbExpirations);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cbDeliverables);
            this.Controls.Add(this.cbExpTypes);
            this.Controls.Add(this.spinStrikesBelow);
            this.Controls.Add(this.rtrackStrikes);
            this.Controls.Add(this.spinStrikesAbove);
            this.LookAndFeel.SkinName = "Dark";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "PopupFilterControl";
            this.Size = new System.Drawing.Size(400, 266);
            ((System.ComponentModel.ISupportInitialize)(this.spinStrikesBelow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtrackStrikes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtrackStrikes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStrikesAbove.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeliverables.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExpirations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpreadWidth.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SpinEdit spinStrikesBelow;
        private DevExpress.XtraEditors.RangeTrackBarControl rtrackStrikes;
        private DevExpress.XtraEditors.SpinEdit spinStrikesAbove;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbExpTypes;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbDeliverables;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbExpirations;
        private DevExpress.XtraEditors.LabelControl lblAtm;
        private DevExpress.XtraEditors.SimpleButton btnReset;
        public DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.SpinEdit spinSpreadWidth;
        private DevExpress.XtraEditors.LabelControl labelControl5;
    }
}
