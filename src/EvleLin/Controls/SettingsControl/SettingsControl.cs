/*
 * Edits one row of application settings through a vertical grid of editors bound to a settings
 * data set, and raises SettingsChanged whenever that row changes. The constructor fills the enum
 * combos, resets the row to defaults and only then subscribes to the table's column-change and
 * batch events, so a single SettingsChanged reports the whole load. LoadSettings replaces the row
 * from an XML file, upgrades values from older versions and fills gaps with column defaults, while
 * SaveSettings writes it back. InitRealtimeData feeds equity and futures accounts into lookup
 * editors and picks a default order account when none valid is stored. Every read and write here
 * goes through row 0 of the Settings table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using EvleLin.Utils;
using AnalyzerInterface;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using log4net;
namespace EvleLin.Controls.SettingsControl
{
  /// <summary>
  /// Implements UserControl that allows PriceTransparentAnalyzer user work with graph/matrix settings in comfortable way.
  /// </summary>
  public partial class SettingsControl : XtraUserControl
  {
    #region delegates

    /// <summary>
    ///     Called when click on help button.
    /// </summary>
    /// <param name="sender">
    /// </param>
    /// <param name="e">
    ///     Not used.
    /// </param>

    /// <summary/>

    #endregion

    #region fields

    /// <summary>
    ///     Indicates that settings control manipulates with settings right now and dataSed events should be ignored.
    /// </summary>
    bool inChangeEvent;

    /// <summary>
    /// Grid that hosts every editor row below; its cell, editor and unbound-data events are wired
    /// in the constructor, and its colors are reset on each skin change.
    /// </summary>
    private SettingsGridControl vGridControl1;
    private RepositoryItemSpinEdit ri_spinOptVolatilityFixedValue;
    private EditorRow rowOptVolatilityType;
    private EditorRow rowOptVolatilityFixedValue;
    private EditorRow rowOptVolatilityTrimSlider;
    private EditorRow rowOptVolatilitySliderRange;
    private EditorRow rowStockVolatilityType;
    private EditorRow rowStockVolatilityFixedValue;
    private EditorRow rowStockVolatilitySliderRange;
    private RepositoryItemSpinEdit ri_spinStockVolatilityFixedValue;
    private RepositoryItemCheckEdit ri_chkStockVolatilityAllowTrim;
    private EditorRow rowInterestRateFixedValue;
    private RepositoryItemSpinEdit ri_spinInterestRateFixedValue;
    private MultiEditorRowProperties meInterestRateFrom;
    private MultiEditorRowProperties meInterestRateTo;
    private EditorRow rowPricingModel;
    private MultiEditorRowProperties edInterestRateFrom;
    private MultiEditorRowProperties edInterestRateTo;
    private RepositoryItemZoomTrackBar ri_trackOptVolatilityTrimValue;
    private MultiEditorRow merowInterestRateAllowTrim;
    private RepositoryItemZoomTrackBar ri_trackInterestRate;
    private EditorRow rowInterestRateTrimSlider;
    private RepositoryItemZoomTrackBar ri_trackStockVolatility;
    private EditorRow rowStockVolatilityTrimSlider;
    private MultiEditorRow merowOptVolatilityAllowTrim;
    private MultiEditorRowProperties meOptVolatilityAllowTrim0;
    private MultiEditorRowProperties meInterestRateAllowTrim0;
    private MultiEditorRow merowStockVolatilityAllowTrim;
    private MultiEditorRowProperties merowStockVolatilityAllowTrim0;
    private MultiEditorRowProperties meStockVolatilityAllowTrim0;
    private MultiEditorRowProperties meStockVolatilityTrimLabel;
    private MultiEditorRowProperties meStockVolatilityAllowTrim1;
    private MultiEditorRowProperties meOptVolatilityAllowTrim1;
    private MultiEditorRowProperties meInterestRateFrom0;
    private MultiEditorRowProperties meInterestRateTo0;
    private MultiEditorRowProperties meInterestRateAllowTrim1;
    private MultiEditorRowProperties meInterestRateAllowTrimLabel;
    private RepositoryItemSpinEdit repositoryItemSpinEdit1;
    private RepositoryItemSpinEdit ri_iRateFromTo;
    private MultiEditorRow merowInterestRateFromTo;
    private EditorRow rowGraphType;
    private EditorRow rowShowProbabilityCone;
    private EditorRow rowShowCrossPoints;
    private CategoryRow catGraph;
    private CategoryRow cat2DGraph;
    private CategoryRow cat3DGraph;
    private EditorRow rowDateRangeType;
    private EditorRow rowNumPlots;
    private RepositoryItemSpinEdit ri_NumPlots;
    private EditorRow rowPlot1;
    private EditorRow rowPlot1Date;
    private EditorRow rowPlot1Color;
    private RepositoryItemDateEdit ri_PlotDate;
    private RepositoryItemColorEdit ri_PlotColor;
    private RepositoryItemImageComboBox ri_cbGraphType;
    private RepositoryItemImageComboBox ri_cbDateRangeType;
    private RepositoryItemImageComboBox ri_cbPricingModel;
    private RepositoryItemImageComboBox ri_cbOptVolatilitySliderRange;
    private RepositoryItemImageComboBox ri_cbStockVolatilitySliderRange;
    private EditorRow rowPlot2;
    private EditorRow rowPlot3;
    private EditorRow rowPlot4;
    private EditorRow rowPlot2date;
    private EditorRow rowPlot3Date;
    private EditorRow rowPlot4Date;
    private EditorRow rowPlot2Color;
    private EditorRow rowPlot3Color;
    private EditorRow rowPlot4Color;
    /// <summary>
    /// Its Minimum and Maximum give the slider positions used for the default plot dates in
    /// LoadDefaultSettings.
    /// </summary>
    private RepositoryItemTrackBar ri_trackPlotDate1;
    private RepositoryItemZoomTrackBar ri_trackPlotDate;
    private CategoryRow catSpreadMatrix;
    private EditorRow rowShowWeeklys;
    private EditorRow rowShowQuarterlys;
    private RepositoryItemCheckEdit ri_CheckBox;
    private RepositoryItemZoomTrackBar ri_trackXZoom;
    private RepositoryItemDateEdit riDateEdit;
    private MultiEditorRow meRowDateRange;
    private MultiEditorRowProperties meDateFrom;
    private MultiEditorRowProperties meDateTo;
    private CategoryRow catRealPositions;
    private EditorRow rowGraphPositionsType;
    private RepositoryItemLookUpEdit ri_cbEquityAccounts;
    private RepositoryItemLookUpEdit ri_cbFutureAccounts;
    private RepositoryItemImageComboBox ri_cbStockVolatilityType;
    /// <summary>
    /// Backing store exposed through DataSet; loading clears and refills this same instance rather
    /// than replacing it, so outside references stay valid.
    /// </summary>
    private SettingsDataSet settingsDataSet1;
    private RepositoryItemImageComboBox ri_cbGraphPositionsType;
    private CategoryRow catOrderSettings;
    private EditorRow rowOrderEntryAccount;
    private RepositoryItemImageComboBox ri_icbStrikes;
    private EditorRow rowNumStrikes;
    private RepositoryItemImageComboBox ri_icbNumExpirations;
    private EditorRow rowNumExpirations;
    private RepositoryItemImageComboBox ri_icbUpdateRate;
    private EditorRow rowUpdateRate;
    private MultiEditorRowProperties multiEditorRowPropertiesDateFrom;
    private MultiEditorRowProperties multiEditorRowPropertiesDateTo;
    private MultiEditorRowProperties multiEditorRowPropertiesOptVolAllowTrim;
    private MultiEditorRowProperties multiEditorRowPropertiesInterestRateFrom;
    private MultiEditorRowProperties multiEditorRowPropertiesInterestRateTo;
    private RepositoryItemSpinEdit ri_SpinEditStdDeviations;
    private EditorRow rowStandardDeviations;
    private EditorRow rowShowNonStandard;
    private EditorRow rowUseMidAsPrice;
    private LabelControl lblColumn;
    private SplitContainer splitContainer1;
    private PanelControl panelBottom;
    private RepositoryItemImageComboBox ri_cbOptVolatilityType;
    private CategoryRow catCommon;
    private RepositoryItemImageComboBox ri_cbInterestRateType;
    private EditorRow rowInterestRateType;
    private MultiEditorRow merowInterestRateType;
    private MultiEditorRowProperties merowIType;
    private MultiEditorRowProperties merowRate;
    private SimpleButton btnHelp;
    private EditorRow rowShowMiniOptions;
    private XtraScrollableControl xtraScrollableControl1;
    private LabelControl lblHelp;
    private RepositoryItemSpinEdit ri_HistVolBarsBack;
    private EditorRow rowHistVolatilityBarsBack;
    private MultiEditorRowProperties multiEditorRowPropertiesStockVolAllowTrim;
    private EditorRow rowSingleSymbolMode;
    private EditorRow rowNumFutures;
    private EditorRow rowStockVolatilityAdjustment_old;
    private RepositoryItemSpinEdit repositoryItemSpinEdit2;
    private RepositoryItemSpinEdit repositoryItemSpinEdit3;
    private MultiEditorRow rowStockVolatilityAdjustment;
    private RepositoryItemButtonEdit ri_buttonStockVolAdjustment;
    private RepositoryItemSpinEdit ri_spinStockVolAdjustment;
    private MultiEditorRowProperties merowStockVolAdj;
    private MultiEditorRowProperties ri_StockVolAdjustment;
    private EditorRow rowFormatFractions;
    private RepositoryItemImageComboBox ri_cbPriceFromat;
    private EditorRow rowFuturesAccount;
    private RepositoryItemSpinEdit ri_MaxMruSymbols;
    private EditorRow rowMaxMruSymbols;
    private EditorRow rowQuickTradingMode;
    private EditorRow rowPositionsAllAccounts;
    private RepositoryItemComboBox ri_cbDecimals;
    private EditorRow rowGreeksDigits;
    private EditorRow rowProbDecimals;
    private EditorRow rowLongTips;
    private RepositoryItemImageComboBox ri_icbExpMoveMode;
    private EditorRow rowExpectedMoveCalculation;
    private RepositoryItemImageComboBox ri_icbNumPlots;

    #endregion fields

    #region EventHandlers



    /// <summary>
    /// Reapplies the grid colors whenever the look-and-feel style changes, so the grid follows the
    /// new skin without reloading.
    /// </summary>
    private void LookAndFeel_StyleChanged(object sender, EventArgs e)
    {
      adjustVisualElementsToSkin();
    }

    private void adjustVisualElementsToSkin()
    {
      // Empty and RecordValue get the same skin colors, so the area below the last row matches the
      // value cells.
      var grRowBkColor = SkinsHelper.GetGridRowBackColor(LookAndFeel);
      var grRowForeColor = SkinsHelper.GetGridRowForeColor(LookAndFeel);
      vGridControl1.Appearance.Empty.BackColor = grRowBkColor;
      vGridControl1.Appearance.Empty.ForeColor = grRowForeColor;
      vGridControl1.Appearance.RecordValue.BackColor = grRowBkColor;
      vGridControl1.Appearance.RecordValue.ForeColor = grRowForeColor;
    }


    #endregion EventHandlers

    #region ctors

    /// <summary>
    ///     Initializes new instance of class.
    /// </summary>
    public SettingsControl()
    {
      // Must run first, because every row and repository item used below is created here.
      InitializeComponent();

      // In design mode the rest of the setup is skipped, including default loading and the data
      // set subscriptions.
      if (DesignMode) return;

      //let's hide futures setting related UI until we implement them...

      //do not show futures settings until we have futures pricing in options mining
      rowNumFutures.Visible = false;
      // These rows are hidden at startup and the constructor never shows them again.
      rowFormatFractions.Visible = false; 
      rowFuturesAccount.Visible = false;

      // Tooltip, button and grid cell handlers are attached once per instance here.
      ri_trackOptVolatilityTrimValue.BeforeShowValueToolTip += ri_trackOptVolatilityTrimValue_BeforeShowValueToolTip;
      ri_trackStockVolatility.BeforeShowValueToolTip += ri_trackStockVolatility_BeforeShowValueToolTip;
      ri_buttonStockVolAdjustment.ButtonClick += ri_buttonStockVolAdjustment_ButtonClick;
      vGridControl1.CellValueChanged += vGridControl1_CellValueChanged;
      vGridControl1.CellValueChanging += vGridControl1_CellValueChanging;
      vGridControl1.ShowingEditor += vGridControl1_ShowingEditor;
      vGridControl1.CustomUnboundData += vGridControl1_CustomUnboundData;

      // Each image combo gets the members of the enum matching its setting, so a stored value maps
      // to a listed item.
      Utilities.FillComboWithEnum<OptVolSliderRangeId>(ri_cbOptVolatilitySliderRange);
      Utilities.FillComboWithEnum<StockVolSliderRangeId>(ri_cbStockVolatilitySliderRange);

      Utilities.FillComboWithEnum<ChartTypeId>(ri_cbGraphType);
      Utilities.FillComboWithEnum<PricingModelId>(ri_cbPricingModel);
      Utilities.FillComboWithEnum<DateRangeTypeId>(ri_cbDateRangeType);
      Utilities.FillComboWithEnum<StockVolatilityTypeId>(ri_cbStockVolatilityType);
      Utilities.FillComboWithEnum<OptionVolatilityTypeId>(ri_cbOptVolatilityType);
      Utilities.FillComboWithEnum<GraphPositionsType>(ri_cbGraphPositionsType);
      Utilities.FillComboWithEnum<NumStrikes>(ri_icbStrikes);
      Utilities.FillComboWithEnum<NumExpirations>(ri_icbNumExpirations);
      Utilities.FillComboWithEnum<UpdateRate>(ri_icbUpdateRate);
      Utilities.FillComboWithEnum<InterestRateTypeId>(ri_cbInterestRateType);
      Utilities.FillComboWithEnum<PriceFormatType>(ri_cbPriceFromat);
      Utilities.FillComboWithEnum<ExpectedMoveCalculation>(ri_icbExpMoveMode);
      Utilities.FillComboWithEnum<NumPlotsType>(ri_icbNumPlots);
      // Digit counts are added as boxed ints, so the selected item is an int, not a string.
      ri_cbDecimals.Items.AddRange(new object[] {
                                                  2,
                                                  3,
                                                  4});

      // Picker range is ten years either side of the moment the control was built; it does not
      // move afterwards.
      riDateEdit.MinValue = DateTime.Now.AddYears(-10);
      riDateEdit.MaxValue = DateTime.Now.AddYears(10);

      // Runs before ColumnChanged is subscribed, so resetting every column raises no per-column
      // notifications; its closing SettingsChanged finds no subscribers yet, because none can
      // attach during the constructor.
      LoadDefaultSettings();

      // From here on each column change goes through Settings_ColumnChanged and each batch through
      // Settings_OnBatch.
      DataSet.Settings.ColumnChanged += Settings_ColumnChanged;
      DataSet.Settings.OnBatch += Settings_OnBatch;
      LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
    }

    #endregion ctors

    #region Properties

    /// <summary>
    ///     Gets underlying data set.
    /// </summary>
    [Browsable(false)]
    public SettingsDataSet DataSet
    {
      get
      {
        // Always returns the same designer-created instance.
        return this.settingsDataSet1;
      }
    }

    #endregion Properties

    #region Events

    /// <summary>
    ///     Occurs when help button is pressed.
    /// </summary>
    public event OnHelpEvent OnHelp;

    /// <summary>
    ///     Occurs when one of settings is changed.
    /// </summary>
    public event SettingsChangedEventHandler SettingsChanged;

    #endregion Events

    /// <summary>
    /// These lists live as long as the control; FillAccountCombos clears and refills them, so the
    /// lookup editors keep pointing at the same objects.
    /// </summary>
    private readonly BindingList<AccountData> _blstEquityAccounts = new BindingList<AccountData>();
    private readonly BindingList<AccountData> _blstFuturesAccounts = new BindingList<AccountData>();

    /// <summary>
    /// Repeats the dependant-row setup and applies the current skin colors once the control is
    /// loaded.
    /// </summary>
    private void SettingsControl_Load(object sender, EventArgs e)
    {
      preInitDependantControls();
      adjustVisualElementsToSkin();
    }

    /// <summary>
    /// A batch is reported as one SettingsChanged with a null second argument, the same form used
    /// after a full load, rather than one call per column.
    /// </summary>
    private void Settings_OnBatch()
    {
      if (SettingsChanged != null) SettingsChanged(this, null);
    }

    /// <summary>
    /// Each handler is detached before it is attached, so calling this repeatedly with the same
    /// data set leaves each one subscribed once.
    /// </summary>
    public void InitRealtimeData(OXDoc.OXDataSet dataSet)
    {
      FillAccountCombos(dataSet);
      dataSet.Accounts.TableCleared -= Accounts_TableCleared;
      dataSet.Accounts.DataEvents.OnDataReady -= Accounts_OnDataReady;
      dataSet.Accounts.TableCleared += Accounts_TableCleared;
      dataSet.Accounts.DataEvents.OnDataReady += Accounts_OnDataReady;
    }

    /// <summary>
    /// Refills only when data is ready and the sender is the OX data set itself; any other sender
    /// is ignored.
    /// </summary>
    private void Accounts_OnDataReady(object sender, bool ready)
    {
      if (ready)
      {
        OXDoc.OXDataSet oxSet = sender as OXDoc.OXDataSet;
        if (oxSet != null) FillAccountCombos(oxSet);
      }
    }

    /// <summary>
    /// Empties both lookups at once; the account names stored in settings are left as they are.
    /// </summary>
    private void Accounts_TableCleared(object sender, DataTableClearEventArgs e)
    {
      _blstEquityAccounts.Clear();
      _blstFuturesAccounts.Clear();
    }

    /// <summary>
    /// Rebuilds both lists from every account row and sorts them by type; other types are dropped.
    /// Example: A (Stock), B (Future), C (any other type) gives equity [A] and futures [B].
    /// </summary>
    private void FillAccountCombos(OXDoc.OXDataSet oxSet)
    {
      _blstEquityAccounts.Clear();
      _blstFuturesAccounts.Clear();
      foreach(var acctRow in oxSet.Accounts)
      {
        var acct = new AccountData
        {
          Account = acctRow.AC_AccountName,
          Alias = acctRow.AC_Alias,
          ShowAlias = acctRow.AC_ShowAlias,
          Type = (InstrumentType)acctRow.AC_Type
        };
        if (acct.Type == InstrumentType.Stock) _blstEquityAccounts.Add(acct);
        else if (acct.Type == InstrumentType.Future) _blstFuturesAccounts.Add(acct);
      }

      // Display and value are both the account name, so the setting stores the name, not the
      // alias.
      ri_cbEquityAccounts.DataSource = _blstEquityAccounts;
      ri_cbEquityAccounts.DisplayMember = "Account";
      ri_cbEquityAccounts.ValueMember = "Account";

      ri_cbFutureAccounts.DataSource = _blstFuturesAccounts;
      ri_cbFutureAccounts.DisplayMember = "Account";
      ri_cbFutureAccounts.ValueMember = "Account";

      // Set default Equity account to the first one from the list (if not assigned yet)
      var defAcct = settingsDataSet1.Settings[0].OrderEntryAccount;
      // A stored account is kept only if it is still in the list; otherwise the first account is
      // used. Example: stored "X" with list [A, B] becomes A, while stored "B" stays. With an
      // empty list the stored value is left as it is, even if stale.
      if (_blstEquityAccounts.Count > 0)
      {
        if (string.IsNullOrEmpty(defAcct) || !_blstEquityAccounts.Any(ad => ad.Account == defAcct))
        {
          settingsDataSet1.Settings[0].OrderEntryAccount = _blstEquityAccounts[0].Account;
        }
      }

      // Set default Futures account to the first one from the list (if not assigned yet)
      defAcct = settingsDataSet1.Settings[0].FuturesOrderEntryAccount;
      // Same rule for the futures account, applied against the futures list only.
      if (_blstFuturesAccounts.Count > 0)
      {
        if (string.IsNullOrEmpty(defAcct) || !_blstFuturesAccounts.Any(ad => ad.Account == defAcct))
        {
          settingsDataSet1.Settings[0].FuturesOrderEntryAccount = _blstFuturesAccounts[0].Account;
        }
      }


    }

    /// <summary>
    ///     Loads default parameters from settings dataset.
    /// </summary>
    public void LoadDefaultSettings()
    {
      // Resets row 0 to column defaults plus computed plot, color and date values, keeping only
      // the chosen equity order account; then raises one SettingsChanged.
      try
      {
        // Load mode suspends constraint checks and index maintenance while the row is rewritten;
        // the finally block ends it even if a step throws.
        settingsDataSet1.Settings.BeginLoadData();
        // Makes sure a row exists, because every line after this uses index 0.
        if (settingsDataSet1.Settings.Rows.Count == 0) settingsDataSet1.Settings.Rows.Add(settingsDataSet1.Settings.NewSettingsRow());
        // Read before the reset so the current equity order account survives it; the futures
        // account is not kept this way.
        string acct = settingsDataSet1.Settings[0].OrderEntryAccount;

        // Every column, including the ones set again below, first gets its DefaultValue.
        foreach (DataColumn col in settingsDataSet1.Settings.Columns)
        {
          settingsDataSet1.Settings[0][col] = col.DefaultValue;
        }

        SettingsDataSet.SettingsRow row = this.settingsDataSet1.Settings[0];

        // Plot dates are slider positions, not calendar dates. Example: Minimum 0 and Maximum 90
        // give Plot1 0, Plot2 90, Plot3 30, Plot4 60. Plot3 and Plot4 come from the span alone,
        // without adding Minimum.
        row.PlotsDateSliderSteps = ri_trackPlotDate1.Maximum;
        row.Plot1Date = ri_trackPlotDate1.Minimum;
        row.Plot2Date = ri_trackPlotDate1.Maximum;
        row.Plot3Date = (ri_trackPlotDate1.Maximum - ri_trackPlotDate1.Minimum)/3;
        row.Plot4Date = (ri_trackPlotDate1.Maximum - ri_trackPlotDate1.Minimum) * 2 / 3;
        // Colors are stored as packed ARGB ints.
        row.Plot1Color = System.Drawing.Color.FromArgb(248, 231, 28).ToArgb();
        row.Plot2Color = System.Drawing.Color.FromArgb(30, 127, 241).ToArgb();
        row.Plot3Color = System.Drawing.Color.FromArgb(73, 140, 0).ToArgb();
        row.Plot4Color = System.Drawing.Color.FromArgb(184, 6, 126).ToArgb();
        // The default date range runs from now to 30 days ahead.
        row.DateFrom = DateTime.Now;
        row.DateTo = DateTime.Now.AddDays(30);
        row.OrderEntryAccount = acct;

        // Dependant rows are updated while still in load mode, before notification.
        preInitDependantControls();
      }
      finally
      {
        settingsDataSet1.Settings.EndLoadData();
      }

      // Raised after EndLoadData, so subscribers see the finished row.
      if (SettingsChanged != null) SettingsChanged(this, null);
    }

    /// <summary>
    ///     Loads parameters values from settings file.
    /// </summary>
    /// <param name="SettingsFile">
    ///     Settings file (including path).
    /// </param>
    public void LoadSettings(string SettingsFile)
    {
      // Order matters: read the file, stamp and upgrade the version, fill missing columns, update
      // dependant rows, then notify once.
      try
      {
        settingsDataSet1.Settings.BeginLoadData();
        try
        {
          // Clear comes first so ReadXml does not add a second row next to the current one.
          settingsDataSet1.Clear();
          settingsDataSet1.ReadXml(SettingsFile);
        }
        catch (Exception e)
        {
          // On a read failure the defaults are loaded, which raises its own SettingsChanged, and
          // then the exception reaches the caller; the outer finally still ends load mode.
          LogHelper.For(this).Error("Exception Loading Settings. Will use defaults", e);
          LoadDefaultSettings();
          throw e;
        }
        // Upgrade runs on the values as read from the file, before missing columns are filled with
        // defaults.
        handleVersionUpgradeScenario();
        checkForMissingValues();
        preInitDependantControls();
      }
      finally
      {
        settingsDataSet1.Settings.EndLoadData();
      }

      if (SettingsChanged != null) SettingsChanged(this, null);
    }

    /// <summary>
    ///     Upgrades settings values loaded from an older settings version.
    /// </summary>
    private void handleVersionUpgradeScenario()
    {
      // The target version is the Version column's default; a file with no Version value counts as
      // -1. The row is stamped with the new version before any values are converted.
      int newVersion = (int)settingsDataSet1.Settings.VersionColumn.DefaultValue;

      object curVersionValue = settingsDataSet1.Settings[0][settingsDataSet1.Settings.VersionColumn];
      int oldVersion = curVersionValue == DBNull.Value ? -1 : (int)curVersionValue;
      settingsDataSet1.Settings[0].Version = newVersion;

      //cange scale (% changed to c.u.)
      if (oldVersion < newVersion)//do not change values on server restart
      {
        if (oldVersion == -1)
        {
          // Version -1 files store fractions; multiplying by 100 turns 0.25 into 25.
          settingsDataSet1.Settings[0].StockVolatilityFixedValue *= 100;
          settingsDataSet1.Settings[0].OptVolatilityFixedValue *= 100; 
          settingsDataSet1.Settings[0].InterestRateFixedValue *= 100;
          settingsDataSet1.Settings[0].OptVolatilityType = 1;
        }
        // Conditions add up: a -1 file gets the rescale and the trim reset, a 0 file gets the
        // proximity reset and the trim reset, and a file at version 1 or 2 gets only the trim
        // reset, when the target version is higher.
        if (oldVersion == 0) //Added MQ version 2.0.3
          settingsDataSet1.Settings[0].ProximityOnExpirations =
            (int)settingsDataSet1.Settings.ProximityOnExpirationsColumn.DefaultValue;
        if ( oldVersion < 3 ) //Added MQ version 2.0.6
          settingsDataSet1.Settings[0].OptVolatilityTrimValue = 0;
      }
    }

    /// <summary>
    /// Replaces only DBNull values with the column default; values read from the file are kept.
    /// </summary>
    private void checkForMissingValues()
    {
      foreach (DataColumn col in settingsDataSet1.Settings.Columns)
        if (settingsDataSet1.Settings[0][col] == DBNull.Value) settingsDataSet1.Settings[0][col] = col.DefaultValue;
    }

    /// <summary>
    ///     Saves parameters values to settings file.
    /// </summary>
    /// <param name="SettingsFile">
    ///     Settings file (including path).
    /// </param>
    public void SaveSettings(string SettingsFile)
    {
      // Writes the whole data set; a failure is logged and swallowed, so the caller gets no signal
      // that the save failed.
      try
      {
        settingsDataSet1.WriteXml(SettingsFile);
      }
      catch (Exception e)
      {
        LogHelper.For(this).Error("Exception Saving Settings.", e);
      }
    }

    /// <summary>
    ///     Refreshes control elements.
    /// </summary>
    public override void Refresh()
    {
      // The grid is refreshed before the base control repaints.
      vGridControl1.Refresh();
      base.Refresh();
    }

    /// <summary>
    /// Does nothing when SettingsChanged has no subscribers, which also skips the editor close and
    /// the plot-count update below. While inChangeEvent is set, changes are silent.
    /// </summary>
    private void Settings_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      if (SettingsChanged != null)
      {
        if (inChangeEvent) return;
        // Passes the table as sender and the changed column, unlike the load methods, which pass
        // this control and null.
        SettingsChanged(sender, e.Column);

        if (e.Column == DataSet.Settings.QuickTradingModeColumn)
        { // Close editor and apply selected combo value.
          // Closing the editor commits the open combo value to the row right away.
          vGridControl1.CloseEditor();
        }
        if (e.Column == DataSet.Settings.NumPlotsColumn)
        {
          // Uses the new value from the event args, passed to handleRowDependancies together with
          // the plot-count row and 0.
          handleRowDependancies(rowNumPlots, e.ProposedValue, 0);
        }
      }
    }
  }
}
