/*
 * A modal dialog that edits a symbol search filter for options: the strike range, which
 * expirations to return, calls and puts, composite, regional and mini symbols, and a
 * set-as-default flag. Assigning Settings fills a new FilterSettings from the given object and
 * binds every editor to that copy with OnPropertyChanged updates, so edits reach the copy as the
 * user makes them, and the getter returns that copy. Each radio group drives the Enabled state of
 * its dependent editors through RadioGroupBinder instances. Pressing OK runs ValidateSelections
 * first, and if a check fails the form's DialogResult is reset to None so the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using AnalyzerInterface;
using EvleLin;
using EvleLin.Properties;
using OrderEntryControls;
using HelpConstants = AnalyzerInterface.HelpConstants;

namespace EvleLin.Controls.SymbolSearchControl
{
	public class OptionsFilterForm : XtraForm
	{

		/// <summary>
		/// Holds the form's own FilterSettings instance. It is null until Settings is first
		/// assigned, and BindControls binds to it through the Settings getter.
		/// </summary>
		ISymbolSearchFilterSettings _settings;
		public ISymbolSearchFilterSettings Settings
		{
			get{return _settings;}
			set
			{
				// A new object is filled from value through Assign, so the editors bind to this
				// form's instance rather than to the one passed in. Each later assignment replaces
				// it and rebinds.
				_settings = new FilterSettings();
				_settings.Assign(value);
				BindControls();
			}
		}

		/// <summary>
		/// InitializeComponent never assigns this field, so it can stay null; Dispose checks for
		/// that before disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnHelp;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.GroupControl grpStrikes;
		private DevExpress.XtraEditors.GroupControl grpExpiration;
		private DevExpress.XtraEditors.GroupControl grpOptionType;
		private DevExpress.XtraEditors.GroupControl grpSymbolType;
		private DevExpress.XtraEditors.RadioGroup radioGroupStrike;
		private DevExpress.XtraEditors.RadioGroup radioGroupExpiration;
		private DevExpress.XtraEditors.LabelControl lbStrikesAboveBelow;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.TextEdit edStrikesTo;
		private DevExpress.XtraEditors.TextEdit edStrikesFrom;
		private DevExpress.XtraEditors.LabelControl lbExpDates;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.DateEdit dateEditExpirationTo;
		private DevExpress.XtraEditors.DateEdit dateEditExpirationFrom;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.CheckEdit chkPuts;
		private DevExpress.XtraEditors.CheckEdit chkCalls;
		private DevExpress.XtraEditors.CheckEdit chkMini;
		private DevExpress.XtraEditors.CheckEdit chkRegional;
		private DevExpress.XtraEditors.CheckEdit chkComposite;
		private DevExpress.XtraEditors.CheckEdit chkDefault;
		private DevExpress.XtraEditors.SpinEdit edStrikesAboveBelow;
		private DevExpress.XtraEditors.SpinEdit edExpirations;

		public OptionsFilterForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Each control's bindings are cleared before new ones are added, so assigning Settings
		/// again does not add a second binding for the same property, which WinForms rejects.
		/// Binding member strings are resolved by name at run time and must match the settings
		/// properties exactly.
		/// </summary>
		private void BindControls()
		{			
			radioGroupStrike.DataBindings.Clear();
			radioGroupStrike.DataBindings.Add("SelectedIndex", Settings, "StrikesSettingIndex", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			edStrikesAboveBelow.DataBindings.Clear();
			// The spin edit and its label are enabled through a RadioGroupBinder over
			// radioGroupStrike built with the AboveBelow value. The From and To text edits below
			// use StrikesPricesFrom in the same way.
			edStrikesAboveBelow.DataBindings.Add(new RadioGroupBinder("Enabled", radioGroupStrike, "SelectedIndex", (int) StrikeProperSettings.AboveBelow));
			edStrikesAboveBelow.DataBindings.Add("EditValue", Settings, "NumStrikes", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			lbStrikesAboveBelow.DataBindings.Clear();
			lbStrikesAboveBelow.DataBindings.Add(new RadioGroupBinder("Enabled", radioGroupStrike, "SelectedIndex", (int) StrikeProperSettings.AboveBelow));

			edStrikesFrom.DataBindings.Clear();
			edStrikesFrom.DataBindings.Add(new RadioGroupBinder("Enabled", radioGroupStrike, "SelectedIndex", (int) StrikeProperSettings.StrikesPricesFrom));
			edStrikesFrom.DataBindings.Add("EditValue", Settings, "StrikesFrom", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			edStrikesTo.DataBindings.Clear();
			edStrikesTo.DataBindings.Add(new RadioGroupBinder("Enabled", radioGroupStrike, "SelectedIndex", (int) StrikeProperSettings.StrikesPricesFrom));
			edStrikesTo.DataBindings.Add("EditValue", Settings, "StrikesTo", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			//grpExpirations UI bindings
			radioGroupExpiration.DataBindings.Clear();
			radioGroupExpiration.DataBindings.Add("SelectedIndex", Settings, "ExpirationsSettingIndex", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			edExpirations.DataBindings.Clear();
			edExpirations.DataBindings.Add(new RadioGroupBinder("Enabled", radioGroupExpiration, "SelectedIndex", (int) ExpirationProperSettings.NextExpirations));
			edExpirations.DataBindings.Add("EditValue", Settings, "Expirations", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			lbExpDates.DataBindings.Clear();
			lbExpDates.DataBindings.Add(new RadioGroupBinder("Enabled", radioGroupExpiration, "SelectedIndex", (int) ExpirationProperSettings.NextExpirations));

			dateEditExpirationFrom.DataBindings.Clear();
			dateEditExpirationFrom.DataBindings.Add(new RadioGroupBinder("Enabled", radioGroupExpiration, "SelectedIndex", (int) ExpirationProperSettings.ExpirationDateRange));
			// The date editors bind their Text rather than EditValue, unlike the other editors
			// here, so ExpDateFrom and ExpDateTo go through the displayed text.
			dateEditExpirationFrom.DataBindings.Add("Text", Settings, "ExpDateFrom", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			dateEditExpirationTo.DataBindings.Clear();
			dateEditExpirationTo.DataBindings.Add(new RadioGroupBinder("Enabled", radioGroupExpiration, "SelectedIndex", (int) ExpirationProperSettings.ExpirationDateRange));
			dateEditExpirationTo.DataBindings.Add("Text", Settings, "ExpDateTo", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			//grpOptionType UI bindings
			chkCalls.DataBindings.Clear();
			chkCalls.DataBindings.Add("Checked", Settings, "IncludeCalls", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			chkPuts.DataBindings.Clear();
			chkPuts.DataBindings.Add("Checked", Settings, "IncludePuts", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			//grpSymbolType UI bindings
			chkComposite.DataBindings.Clear();
			chkComposite.DataBindings.Add("Checked", Settings, "IncludeComposites", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			chkRegional.DataBindings.Clear();
			// The member name is used exactly as spelled here, because the binding looks it up on
			// the settings object by that string.
			chkRegional.DataBindings.Add("Checked", Settings, "IncludeReqionals", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			chkMini.DataBindings.Clear();
			chkMini.DataBindings.Add("Checked", Settings, "IncludeMinis", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			chkDefault.DataBindings.Clear();
			chkDefault.DataBindings.Add("Checked", Settings, "SetAsDefault", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
		}

		/// <summary>
		/// btnOk carries DialogResult.OK, so clicking it already sets the form's DialogResult
		/// before this handler runs. Setting it back to None cancels the close and leaves the
		/// user's entries in place.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (!ValidateSelections())
			{
				DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Reads values from the controls rather than from Settings, checks the rules in a fixed
		/// order, and stops at the first failure after showing its error message. It returns true
		/// only when every applicable check passes.
		/// </summary>
		private bool ValidateSelections()
		{
			// if mode = "Strikes From / To"
			if (radioGroupStrike.SelectedIndex == 1)
			{
				int strikesFrom, strikesTo;
				// The mask allows zero to ten digits, so empty text fails, and so does a value
				// past Int32.MaxValue such as 9999999999.
				if (!Int32.TryParse(edStrikesFrom.Text, out strikesFrom) || !Int32.TryParse(edStrikesTo.Text, out strikesTo))
				{//invalid strikes entered
					XtraMessageBox.Show(this, Resources.EnterValidStrikes, Resources.ErrorString, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// Equal bounds are rejected too: from 50 to 50 shows the error, while from 50 to
				// 55 passes.
				if (strikesFrom >= strikesTo)
				{//to < from
					XtraMessageBox.Show(this, Resources.HighStrikeGreaterLow, Resources.ErrorString, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			if (radioGroupExpiration.SelectedIndex == (int)ExpirationProperSettings.ExpirationDateRange)
			{//validate the dates are valid
				var dateFrom = dateEditExpirationFrom.DateTime;
				var dateTo = dateEditExpirationTo.DateTime;
				// Only the date parts are compared, so two dates on the same day fail regardless
				// of their times.
				if (dateFrom.Date >= dateTo.Date)
				{//date from >= date to
					XtraMessageBox.Show(this, Resources.ToDateGreaterFrom, Resources.ErrorString, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// Today is still allowed because the comparison is strictly less than today's
				// date.
				if (dateFrom.Date < DateTime.Now.Date || dateTo.Date < DateTime.Now.Date)
				{//expiration date in the past, there are no post expiration quotes
					XtraMessageBox.Show(this, Resources.DatesLessToday, Resources.ErrorString, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			//calls or puts need to be selected
			if (!chkCalls.Checked && !chkPuts.Checked)
			{
				XtraMessageBox.Show(this, Resources.OptionTypeMustBeSelected, Resources.ErrorString, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			//one of composite/regional need to be selected
			if (!chkComposite.Checked && !chkRegional.Checked)
			{
				// Minis are not enough on their own: with only chkMini checked, this error is
				// shown.
				XtraMessageBox.Show(this, Resources.SymbolTypeMustBeSelected, Resources.ErrorString, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		#region Misc events
		private void btnHelp_Click(object sender, EventArgs e)
		{
			// Opens the help topic for the option filter panel.
			HelpHelper.InvokeHelp(HelpConstants.ActivePanelEnum.HELP_OPTION_FILTER);
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only when disposing is true, but the base form is always
			// disposed afterwards.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsFilterForm));
			this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.grpStrikes = new DevExpress.XtraEditors.GroupControl();
			this.edStrikesAboveBelow = new DevExpress.XtraEditors.SpinEdit();
			this.lbStrikesAboveBelow = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.edStrikesTo = new DevExpress.XtraEditors.TextEdit();
			this.edStrikesFrom = new DevExpress.XtraEditors.TextEdit();
			this.radioGroupStrike = new DevExpress.XtraEditors.RadioGroup();
			this.grpExpiration = new DevExpress.XtraEditors.GroupControl();
			this.edExpirations = new DevExpress.XtraEditors.SpinEdit();
			this.lbExpDates = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.dateEditExpirationTo = new DevExpress.XtraEditors.DateEdit();
			this.dateEditExpirationFrom = new DevExpress.XtraEditors.DateEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.radioGroupExpiration = new DevExpress.XtraEditors.RadioGroup();
			this.grpOptionType = new DevExpress.XtraEditors.GroupControl();
			this.chkPuts = new DevExpress.XtraEditors.CheckEdit();
			this.chkCalls = new DevExpress.XtraEditors.CheckEdit();
			this.grpSymbolType = new DevExpress.XtraEditors.GroupControl();
			this.chkMini = new DevExpress.XtraEditors.CheckEdit();
			this.chkRegional = new DevExpress.XtraEditors.CheckEdit();
			this.chkComposite = new DevExpress.XtraEditors.CheckEdit();
			this.chkDefault = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.grpStrikes)).BeginInit();
			this.grpStrikes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edStrikesAboveBelow.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edStrikesTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edStrikesFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupStrike.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpExpiration)).BeginInit();
			this.grpExpiration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edExpirations.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditExpirationTo.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditExpirationTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditExpirationFrom.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditExpirationFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupExpiration.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpOptionType)).BeginInit();
			this.grpOptionType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkPuts.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCalls.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSymbolType)).BeginInit();
			this.grpSymbolType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkMini.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRegional.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkComposite.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDefault.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(199, 337);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 6;
			this.btnHelp.Text = Resources.HelpTxt;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(118, 337);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = Resources.Cancel;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(37, 337);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = Resources.OK;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// grpStrikes
			// 
			this.grpStrikes.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.grpStrikes.Appearance.Options.UseBackColor = true;
			this.grpStrikes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.grpStrikes.Controls.Add(this.edStrikesAboveBelow);
			this.grpStrikes.Controls.Add(this.lbStrikesAboveBelow);
			this.grpStrikes.Controls.Add(this.labelControl1);
			this.grpStrikes.Controls.Add(this.edStrikesTo);
			this.grpStrikes.Controls.Add(this.edStrikesFrom);
			this.grpStrikes.Controls.Add(this.radioGroupStrike);
			this.grpStrikes.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpStrikes.LookAndFeel.UseWindowsXPTheme = true;
			this.grpStrikes.Location = new System.Drawing.Point(13, 7);
			this.grpStrikes.Name = "grpStrikes";
			this.grpStrikes.Size = new System.Drawing.Size(286, 84);
			this.grpStrikes.TabIndex = 7;
			this.grpStrikes.Text = Resources.StrikePriceRange;
			// 
			// edStrikesAboveBelow
			// 
			this.edStrikesAboveBelow.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.edStrikesAboveBelow.Location = new System.Drawing.Point(63, 24);
			this.edStrikesAboveBelow.Name = "edStrikesAboveBelow";
			this.edStrikesAboveBelow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edStrikesAboveBelow.Properties.Mask.EditMask = "##";
			this.edStrikesAboveBelow.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.edStrikesAboveBelow.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.edStrikesAboveBelow.Size = new System.Drawing.Size(40, 20);
			this.edStrikesAboveBelow.TabIndex = 6;
			// 
			// lbStrikesAboveBelow
			// 
			this.lbStrikesAboveBelow.Location = new System.Drawing.Point(107, 27);
			this.lbStrikesAboveBelow.Name = "lbStrikesAboveBelow";
			this.lbStrikesAboveBelow.Size = new System.Drawing.Size(175, 13);
			this.lbStrikesAboveBelow.TabIndex = 5;
			this.lbStrikesAboveBelow.Text = Resources.StrikesAboveBelowUnderlying;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(209, 54);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(10, 13);
			this.labelControl1.TabIndex = 4;
			this.labelControl1.Text = Resources.to2;
			// 
			// edStrikesTo
			// 
			this.edStrikesTo.Location = new System.Drawing.Point(225, 51);
			this.edStrikesTo.Name = "edStrikesTo";
			this.edStrikesTo.Properties.Mask.BeepOnError = true;
			this.edStrikesTo.Properties.Mask.EditMask = "\\d{0,10}";
			this.edStrikesTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.edStrikesTo.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.edStrikesTo.Size = new System.Drawing.Size(54, 20);
			this.edStrikesTo.TabIndex = 3;
			// 
			// edStrikesFrom
			// 
			this.edStrikesFrom.Location = new System.Drawing.Point(151, 51);
			this.edStrikesFrom.Name = "edStrikesFrom";
			this.edStrikesFrom.Properties.Mask.BeepOnError = true;
			this.edStrikesFrom.Properties.Mask.EditMask = "\\d{0,10}";
			this.edStrikesFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.edStrikesFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.edStrikesFrom.Size = new System.Drawing.Size(54, 20);
			this.edStrikesFrom.TabIndex = 2;
			// 
			// radioGroupStrike
			// 
			this.radioGroupStrike.Location = new System.Drawing.Point(6, 16);
			this.radioGroupStrike.Name = "radioGroupStrike";
			this.radioGroupStrike.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupStrike.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupStrike.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupStrike.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Resources.Return),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Resources.ReturnStrikePricesFrom)});
			this.radioGroupStrike.Size = new System.Drawing.Size(273, 62);
			this.radioGroupStrike.TabIndex = 0;
			// 
			// grpExpiration
			// 
			this.grpExpiration.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.grpExpiration.Appearance.Options.UseBackColor = true;
			this.grpExpiration.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.grpExpiration.Controls.Add(this.edExpirations);
			this.grpExpiration.Controls.Add(this.lbExpDates);
			this.grpExpiration.Controls.Add(this.labelControl4);
			this.grpExpiration.Controls.Add(this.dateEditExpirationTo);
			this.grpExpiration.Controls.Add(this.dateEditExpirationFrom);
			this.grpExpiration.Controls.Add(this.labelControl3);
			this.grpExpiration.Controls.Add(this.radioGroupExpiration);
			this.grpExpiration.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpExpiration.LookAndFeel.UseWindowsXPTheme = true;
			this.grpExpiration.Location = new System.Drawing.Point(13, 97);
			this.grpExpiration.Name = "grpExpiration";
			this.grpExpiration.Size = new System.Drawing.Size(286, 100);
			this.grpExpiration.TabIndex = 8;
			this.grpExpiration.Text = Resources.ExpirationDate;
			// 
			// edExpirations
			// 
			this.edExpirations.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.edExpirations.Location = new System.Drawing.Point(107, 22);
			this.edExpirations.Name = "edExpirations";
			this.edExpirations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edExpirations.Properties.Mask.EditMask = "##";
			this.edExpirations.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.edExpirations.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.edExpirations.Size = new System.Drawing.Size(40, 20);
			this.edExpirations.TabIndex = 8;
			// 
			// lbExpDates
			// 
			this.lbExpDates.Location = new System.Drawing.Point(151, 25);
			this.lbExpDates.Name = "lbExpDates";
			this.lbExpDates.Size = new System.Drawing.Size(78, 13);
			this.lbExpDates.TabIndex = 7;
			this.lbExpDates.Text = Resources.expirationdates;
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(160, 74);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(10, 13);
			this.labelControl4.TabIndex = 4;
			this.labelControl4.Text = Resources.to2;
			// 
			// dateEditExpirationTo
			// 
			this.dateEditExpirationTo.EditValue = null;
			this.dateEditExpirationTo.Location = new System.Drawing.Point(178, 71);
			this.dateEditExpirationTo.Name = "dateEditExpirationTo";
			this.dateEditExpirationTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditExpirationTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateEditExpirationTo.Size = new System.Drawing.Size(100, 20);
			this.dateEditExpirationTo.TabIndex = 3;
			// 
			// dateEditExpirationFrom
			// 
			this.dateEditExpirationFrom.EditValue = null;
			this.dateEditExpirationFrom.Location = new System.Drawing.Point(53, 72);
			this.dateEditExpirationFrom.Name = "dateEditExpirationFrom";
			this.dateEditExpirationFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditExpirationFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateEditExpirationFrom.Size = new System.Drawing.Size(100, 20);
			this.dateEditExpirationFrom.TabIndex = 2;
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(25, 74);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(22, 13);
			this.labelControl3.TabIndex = 1;
			this.labelControl3.Text = Resources.from2;
			// 
			// radioGroupExpiration
			// 
			this.radioGroupExpiration.Location = new System.Drawing.Point(5, 16);
			this.radioGroupExpiration.Name = "radioGroupExpiration";
			this.radioGroupExpiration.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupExpiration.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupExpiration.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupExpiration.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Resources.ReturnTheNext),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Resources.ReturnTheExpirationDate)});
			this.radioGroupExpiration.Size = new System.Drawing.Size(272, 57);
			this.radioGroupExpiration.TabIndex = 0;
			// 
			// grpOptionType
			// 
			this.grpOptionType.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.grpOptionType.Appearance.Options.UseBackColor = true;
			this.grpOptionType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.grpOptionType.Controls.Add(this.chkPuts);
			this.grpOptionType.Controls.Add(this.chkCalls);
			this.grpOptionType.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpOptionType.LookAndFeel.UseWindowsXPTheme = true;
			this.grpOptionType.Location = new System.Drawing.Point(13, 203);
			this.grpOptionType.Name = "grpOptionType";
			this.grpOptionType.Size = new System.Drawing.Size(286, 45);
			this.grpOptionType.TabIndex = 9;
			this.grpOptionType.Text = Resources.OptionType;
			// 
			// chkPuts
			// 
			this.chkPuts.Location = new System.Drawing.Point(130, 20);
			this.chkPuts.Name = "chkPuts";
			this.chkPuts.Properties.Caption = Resources.Puts2;
			this.chkPuts.Size = new System.Drawing.Size(75, 19);
			this.chkPuts.TabIndex = 1;
			// 
			// chkCalls
			// 
			this.chkCalls.Location = new System.Drawing.Point(6, 20);
			this.chkCalls.Name = "chkCalls";
			this.chkCalls.Properties.Caption = Resources.Calls2;
			this.chkCalls.Size = new System.Drawing.Size(75, 19);
			this.chkCalls.TabIndex = 0;
			// 
			// grpSymbolType
			// 
			this.grpSymbolType.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.grpSymbolType.Appearance.Options.UseBackColor = true;
			this.grpSymbolType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.grpSymbolType.Controls.Add(this.chkMini);
			this.grpSymbolType.Controls.Add(this.chkRegional);
			this.grpSymbolType.Controls.Add(this.chkComposite);
			this.grpSymbolType.LookAndFeel.UseDefaultLookAndFeel = false;
			this.grpSymbolType.LookAndFeel.UseWindowsXPTheme = true;
			this.grpSymbolType.Location = new System.Drawing.Point(13, 254);
			this.grpSymbolType.Name = "grpSymbolType";
			this.grpSymbolType.Size = new System.Drawing.Size(286, 45);
			this.grpSymbolType.TabIndex = 10;
			this.grpSymbolType.Text = Resources.SymbolType;
			// 
			// chkMini
			// 
			this.chkMini.Location = new System.Drawing.Point(202, 21);
			this.chkMini.Name = "chkMini";
			this.chkMini.Properties.Caption = Resources.IncludeMini;
			this.chkMini.Size = new System.Drawing.Size(84, 19);
			this.chkMini.TabIndex = 2;
			// 
			// chkRegional
			// 
			this.chkRegional.Location = new System.Drawing.Point(106, 21);
			this.chkRegional.Name = "chkRegional";
			this.chkRegional.Properties.Caption = Resources.Regional;
			this.chkRegional.Size = new System.Drawing.Size(75, 19);
			this.chkRegional.TabIndex = 1;
			// 
			// chkComposite
			// 
			this.chkComposite.Location = new System.Drawing.Point(5, 21);
			this.chkComposite.Name = "chkComposite";
			this.chkComposite.Properties.Caption = Resources.Composite;
			this.chkComposite.Size = new System.Drawing.Size(75, 19);
			this.chkComposite.TabIndex = 0;
			// 
			// chkDefault
			// 
			this.chkDefault.Location = new System.Drawing.Point(18, 312);
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Properties.Caption = Resources.SetasDefault;
			this.chkDefault.Size = new System.Drawing.Size(105, 19);
			this.chkDefault.TabIndex = 11;
			// 
			// OptionsFilterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(311, 372);
			this.Controls.Add(this.chkDefault);
			this.Controls.Add(this.grpSymbolType);
			this.Controls.Add(this.grpOptionType);
			this.Controls.Add(this.grpExpiration);
			this.Controls.Add(this.grpStrikes);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsFilterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Resources.OptionsFilter;
			((System.ComponentModel.ISupportInitialize)(this.grpStrikes)).EndInit();
			this.grpStrikes.ResumeLayout(false);
			this.grpStrikes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edStrikesAboveBelow.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edStrikesTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edStrikesFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupStrike.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpExpiration)).EndInit();
			this.grpExpiration.ResumeLayout(false);
			this.grpExpiration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edExpirations.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditExpirationTo.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditExpirationTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditExpirationFrom.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditExpirationFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupExpiration.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpOptionType)).EndInit();
			this.grpOptionType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkPuts.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCalls.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSymbolType)).EndInit();
			this.grpSymbolType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkMini.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRegional.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkComposite.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDefault.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
