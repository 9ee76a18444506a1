// Stand-in for the missing options analyzer application: its main window, one tab per EvleLin control, wired as
// the application would wire them; every event the controls raise is printed to standard output, one line each.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using EvleLin.ChainsFilter;
using EvleLin.Controls.BarChartControl;
using EvleLin.Controls.SettingsControl;
using EvleLin.Controls.SymbolSearchControl;

namespace AnalyzerHost
{
    internal class MainForm : Form
    {
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string SettingsFile = Path.Combine(Dir, "Settings.xml");

        private readonly SampleData _data = new SampleData(Path.Combine(Dir, "Data"));
        private readonly SettingsDataModel _settings = new SettingsDataModel();
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly PopupFilterContainerEdit _filter = new PopupFilterContainerEdit();

        public MainForm(string panel)
        {
            Text = "EvleLin - analyzer host (stand-in)";
            Size = new Size(1280, 800);
            if (File.Exists(SettingsFile))
                _settings.LoadSettings(SettingsFile);
            _settings.SettingsChanged += (s, col) => Program.Print("SettingsChanged: {0} = {1}", col == null ? "(all)" : col.ColumnName,
                col == null ? "" : _settings.SettingsRow[col]);
            _settings.OnResetAllRefaults += (s, e) => Program.Print("OnResetAllRefaults");
            _settings.OnResetLayout += (s, e) => Program.Print("OnResetLayout");
            _settings.OnHelp += () => Program.Print("OnHelp: settings");

            var menu = new MenuStrip();
            menu.Items.Add("&Settings...", null, (s, e) => new SettingsForm(_settings).ShowDialog(this));
            menu.Items.Add("Symbol &Search...", null, (s, e) => SearchSymbol());
            Controls.Add(_tabs);
            Controls.Add(menu);
            MainMenuStrip = menu;

            AddPanel("bars", "Bar Chart", new BarChartControl { BarProvider = _data, Style = ChartStyle.CandleWithTrend });
            AddPanel("filter", "Chain Filter", FilterPanel());
            _data.LoadBars();

            TabPage first = _tabs.TabPages[panel];
            if (first == null)
                Program.Print("unknown panel {0}; the panels: {1}", panel, string.Join(", ", _tabs.TabPages.Cast<TabPage>().Select(p => p.Name)));
            else
                _tabs.SelectedTab = first;
        }

        private void AddPanel(string name, string text, Control control)
        {
            control.Dock = DockStyle.Fill;
            _tabs.TabPages.Add(name, text);
            _tabs.TabPages[name].Controls.Add(control);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _settings.SaveSettings(SettingsFile);
            base.OnFormClosed(e);
        }

        #region Chain filter

        private Control FilterPanel()
        {
            var panel = new Panel();
            _filter.Location = new Point(10, 10);
            panel.Controls.Add(_filter);
            _filter.FilterChanged += (s, r) => Program.Print("FilterChanged: {0} (below {1}, above {2}, expirations {3}, width {4}, categories {5})",
                r, r.StrikesBelow, r.StrikesAbove, r.NumExpirations, r.SpreadWidth, r.Category);
            return panel;
        }

        #endregion

        private void SearchSymbol()
        {
            var search = new SymbolSearchControl { SearchProvider = _data };
            bool ok = search.DoModal();
            Program.Print("symbol search: {0} {1}", ok ? "OK" : "cancelled", search.SymbolResult);
        }
    }
}
