using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using EvleLin.Controls.SettingsControl;
using Xunit;

namespace EvleLin.Tests
{
    // The settings model (file upgrade, save and load) and the dialog's dependent fields.
    public class SettingsTests
    {
        private static string WriteFile(string xml)
        {
            // GetTempFileName creates the file empty; each test deletes it at its end.
            var file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            return file;
        }

        [Fact]
        public void OldFileWithoutVersionIsUpgraded()
        {
            // a file of version 1.3.6: values as fractions, no Version, fewer columns, the font by name
            var file = WriteFile("<SettingsDataSet><Settings><OptVolatilityType>0</OptVolatilityType>" +
                "<OptVolatilityFixedValue>0.3</OptVolatilityFixedValue><StockVolatilityFixedValue>0.25</StockVolatilityFixedValue>" +
                "<InterestRateFixedValue>0.02</InterestRateFixedValue><Font>Tahoma, 9.75pt</Font></Settings></SettingsDataSet>");
            var model = new SettingsDataModel();
            var changed = new List<DataColumn>();
            model.SettingsChanged += (sender, col) => changed.Add(col);

            // A file with no Version is read as fractions and turned into percent: 0.3 → 30, 0.25
            // → 25, 0.02 → 2.
            model.LoadSettings(file);

            var row = model.SettingsRow;
            Assert.Equal(30, row.OptVolatilityFixedValue, 6);
            Assert.Equal(25, row.StockVolatilityFixedValue, 6);
            Assert.Equal(2, row.InterestRateFixedValue, 6);
            Assert.Equal(OptionVolatilityTypeId.Const, (OptionVolatilityTypeId)row.OptVolatilityType);
            // Of "Tahoma, 9.75pt" only "9" is kept.
            Assert.Equal("9", row.Font);
            // After the upgrade the row carries version 4, and columns missing from the file get
            // their defaults.
            Assert.Equal(4, row.Version);
            Assert.Equal((int)NumPlotsType.Two, row.NumPlots);
            Assert.Equal("Dark", row.Skin);
            // A whole load is announced as one change with a null column.
            Assert.Contains(null, changed);

            // version 0: values already in percent, expirations proximity back to its default
            File.WriteAllText(file, "<SettingsDataSet><Settings><Version>0</Version><OptVolatilityFixedValue>30</OptVolatilityFixedValue>" +
                "<ProximityOnExpirations>1</ProximityOnExpirations></Settings></SettingsDataSet>");
            // Version 0 is already in percent, so 30 stays 30 rather than becoming 3000.
            model.LoadSettings(file);
            Assert.Equal(30, model.SettingsRow.OptVolatilityFixedValue, 6);
            // The stored 1 is dropped for the default Four.
            Assert.Equal((int)NumExpirations.Four, model.SettingsRow.ProximityOnExpirations);
            File.Delete(file);
        }

        [Fact]
        public void SettingsPanelPutsTheDefaultsBackAndRethrowsOnABadFile()
        {
            // unlike the model, the legacy panel does not keep the values of a file it cannot read
            var file = WriteFile("not xml");
            var panel = new SettingsControl();
            // Set before the failing load, so the assert below shows the default 30 replacing it.
            panel.DataSet.Settings[0].OptVolatilityFixedValue = 42;
            var changed = new List<DataColumn>();
            panel.SettingsChanged += (sender, col) => changed.Add(col);

            // Any exception type passes; only that the panel rethrows is pinned.
            Assert.ThrowsAny<Exception>(() => panel.LoadSettings(file));
            Assert.Equal(30, panel.DataSet.Settings[0].OptVolatilityFixedValue);
            Assert.Contains(null, changed);
            File.Delete(file);
        }

        [Fact]
        public void SavedSettingsLoadBackAndABadFileChangesNothing()
        {
            var file = Path.GetTempFileName();
            var model = new SettingsDataModel();
            model.SettingsRow.OptVolatilityFixedValue = 42;
            model.SettingsRow.Skin = "Light";
            model.SaveSettings(file);

            var loaded = new SettingsDataModel();
            loaded.LoadSettings(file);
            Assert.Equal(42, loaded.SettingsRow.OptVolatilityFixedValue);
            Assert.Equal("Light", loaded.SettingsRow.Skin);
            // The type was never set, so the default real must survive the save and load.
            Assert.Equal((int)OptionVolatilityTypeId.real, loaded.SettingsRow.OptVolatilityType);

            File.WriteAllText(file, "not xml");
            var events = 0;
            loaded.SettingsChanged += (sender, col) => events++;
            // Unlike the panel, the model swallows the bad file: no exception, no change, no
            // event.
            loaded.LoadSettings(file);
            Assert.Equal(42, loaded.SettingsRow.OptVolatilityFixedValue);
            Assert.Equal(0, events);
            File.Delete(file);
        }

        [Fact]
        public void DialogFieldsFollowTheSettingsTheyDependOn()
        {
            var model = new SettingsDataModel();
            var controller = new SettingsControlController(model);

            // Three plots enable the first three colour fields only.
            model.SettingsRow.NumPlots = 3;
            Assert.Equal(new[] { true, true, true, false },
                new[] { controller.Plot1Enabled, controller.Plot2Enabled, controller.Plot3Enabled, controller.Plot4Enabled });

            // The default date range is not Custom, so the from/to fields are off.
            Assert.False(controller.GraphFromToEnabled);
            Assert.Equal("Earliest Exp", controller.GraphToText);
            model.SettingsRow.DateRangeType = (int)DateRangeTypeId.Custom;
            Assert.True(controller.GraphFromToEnabled);
            Assert.Equal(model.SettingsRow.DateTo.ToShortDateString(), controller.GraphToText);
            model.SettingsRow.DateRangeType = (int)DateRangeTypeId.Earliest_Furthest;
            Assert.Equal("Latest Exp", controller.GraphToText);

            Assert.True(controller.InterestRateFixedValueEnabled);
            model.SettingsRow.InterestRateType = (int)InterestRateTypeId.Automatic;
            Assert.False(controller.InterestRateFixedValueEnabled);
            Assert.True(controller.InterestRateAutoValueEnabled);

            // a page's Reset puts back only that page's fields
            model.SettingsRow.DateRangeType = (int)DateRangeTypeId.Custom;
            // Unknown field names are ignored. Fields not named, like NumPlots, keep their values.
            model.LoadDefaultSettings(new[] { "DateRangeType", "NoSuchField" });
            Assert.False(controller.GraphFromToEnabled);
            Assert.Equal(3, model.SettingsRow.NumPlots);
        }

        [Fact]
        public void DialogFieldsFollowTheSettingsWhileShownAndButtonsRaiseTheModelEvents()
        {
            var model = new SettingsDataModel();
            var events = new List<string>();
            model.SettingsChanged += (sender, col) => events.Add(col == null ? "(all)" : col.ColumnName);
            // The button only raises the event; this handler is what puts the defaults back.
            model.OnResetAllRefaults += (sender, e) =>
            {
                events.Add("reset all");
                model.LoadDefaultSettings();
            };
            model.OnResetLayout += (sender, e) => events.Add("reset layout");
            model.OnHelp += () => events.Add("help");
            using (var form = new SettingsForm(model))
            {
                form.Show();
                Control Find(string name) => form.Controls.Find(name, true)[0];
                var tabs = (XtraTabControl)Find("xtraTabControl1");
                tabs.SelectedTabPage = (XtraTabPage)Find("pageCommon");
                ((ImageComboBoxEdit)Find("icbInterestRateType")).SelectedIndex = (int)InterestRateTypeId.Automatic;
                Assert.Equal(new[] { false, true }, new[] { Find("spinInterestRateValue").Visible, Find("edAutoIterestRate").Visible });

                // Reset All with another page shown brings the fixed rate back
                tabs.SelectedTabPage = (XtraTabPage)Find("pageGraph");
                ((ImageComboBoxEdit)Find("icbNumPlots")).SelectedIndex = 2;
                Assert.True(Find("colorEditPlot3").Enabled);
                ((Button)Find("btnResetDefaults")).PerformClick();
                Assert.False(Find("colorEditPlot3").Enabled);
                tabs.SelectedTabPage = (XtraTabPage)Find("pageCommon");
                Assert.Equal(new[] { true, false }, new[] { Find("spinInterestRateValue").Visible, Find("edAutoIterestRate").Visible });

                // the focused field's help text
                Find("spinInterestRateValue").Focus();
                // Focus changes are handled through the message loop, so it must run before the
                // help label is read.
                GridInput.DoEvents();
                Assert.Equal("Fixed Value", Find("lblHelp").Text);

                events.Clear();
                ((Button)Find("btnResetCommon")).PerformClick();
                ((Button)Find("btnHelp")).PerformClick();
                tabs.SelectedTabPage = (XtraTabPage)Find("pageAppearance");
                ((Button)Find("btnResetLayout")).PerformClick();
                // Per-column changes, whose names start upper-case, are filtered out. Reset Common
                // must give exactly one whole-row change, followed by the help and layout events
                // in click order.
                Assert.Equal(new[] { "(all)", "help", "reset layout" }, events.Where(e => e == "(all)" || !char.IsUpper(e[0])));
            }
        }

        [Fact]
        public void StockVolatilityFollowsTheSettingsInPercentPoints()
        {
            var model = new SettingsDataModel();
            var strategy = new StockVolatilityStrategy(model);
            var changes = 0;
            strategy.DataChanged += sender => changes++;
            var stock = new OptionsCache.Instrument("XYZ", InstrumentType.Stock);

            // the defaults: a fixed 30 (%) when the stock has no VIX or historical volatility
            Assert.Equal(0.30, strategy.GetStockVolatilityValue(stock), 6);
            model.SettingsRow.StockVolatilityAdjustment = 5;
            // The adjustment adds 5 percent points (30 + 5 = 35), not 5% of 30.
            Assert.Equal(0.35, strategy.GetStockVolatilityValue(stock), 6);
            // A change through the column indexer still raises DataChanged, exactly once.
            model.SettingsRow["BarsBack"] = 30;
            Assert.Equal(1, changes);
        }

        [Fact]
        public void FixedOptionVolatilityIsTheFixedValueInPercent()
        {
            var model = new SettingsDataModel();
            var strategy = new SpreadVolatilityStrategy(model, new MarketDataEngine.Engine());
            var spread = new Spread();
            spread.Legs.Add(new Spread.Leg(SampleChain.Option(SampleChain.Near, 100, OptionType.Call), 1));

            model.SettingsRow.OptVolatilityType = (int)OptionVolatilityTypeId.Const;
            model.SettingsRow.OptVolatilityFixedValue = 40;
            OptionVolatilityTypeId type = strategy.GetSpreadVolatilityType(spread);
            Assert.Equal(OptionVolatilityTypeId.Const, type);
            // 40 → 0.40.
            Assert.Equal(0.40, strategy.GetSpreadVolatilityValue(type, spread).Data, 6);
        }
    }
}
