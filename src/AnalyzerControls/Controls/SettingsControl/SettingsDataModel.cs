/*
 * Holds the live settings as a single row in a typed data set and keeps that row in step with
 * column defaults and an XML file. SettingsChanged is raised with a null column after every bulk
 * load, and with the one column after each single edit through the table's ColumnChanged hook. The
 * constructor creates the data set with one row, and every reader and writer uses row 0, so that
 * row must stay in place. LoadSettings reads the file into a separate data set, upgrades
 * old-version values, fills gaps from column defaults, and only then copies the values into the
 * live row. The reset and help methods only raise their events for listeners to act on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Xml;
using AnalyzerInterface;
using EvleLin.Utils;

namespace EvleLin.Controls.SettingsControl
{
    public class SettingsDataModel : ISettingsDataModel
    {
        /// <summary>
        /// The live settings; built in the constructor with its single row and watched for column
        /// changes.
        /// </summary>
        private readonly SettingsDataSet settingsDataSet1;

        public event OnHelpEvent OnHelp;
        public event SettingsChangedEventHandler SettingsChanged;
        public event OnResetEvent OnResetAllRefaults;
        public event OnResetEvent OnResetLayout;


        /// <summary>
        /// Always row 0 of the live table, the row the constructor adds.
        /// </summary>
        public SettingsDataSet.SettingsRow SettingsRow
        {
            get { return settingsDataSet1.Settings[0]; }
        }

        /// <summary>
        /// Resets every column of row 0 to its DefaultValue, then raises SettingsChanged with a
        /// null column, which listeners treat as "all columns changed".
        /// </summary>
        public void LoadDefaultSettings()
        {
            try
            {
                // BeginLoadData suspends constraints and index maintenance for the bulk write; the
                // finally block turns them back on even if an assignment throws.
                settingsDataSet1.Settings.BeginLoadData();
                var r = settingsDataSet1.Settings[0];
                foreach (DataColumn c in settingsDataSet1.Settings.Columns)
                {
                     settingsDataSet1.Settings[0][c] = c.DefaultValue;
                }
            }
            finally
            {
                settingsDataSet1.Settings.EndLoadData();
                // AcceptChanges marks the row unchanged, so the values just written become the new
                // baseline.
                settingsDataSet1.Settings.AcceptChanges();
            }

            SettingsChanged?.Invoke(this, null);
        }

        /// <summary>
        /// A null or empty array returns at once without raising SettingsChanged, and names that
        /// are not columns are skipped. For example, {"Font", "NoSuchColumn"} resets Font only and
        /// still raises the event once with a null column.
        /// </summary>
        public void LoadDefaultSettings(string[] fields)
        {
            if (fields == null || fields.Length == 0)
                return;

            try
            {
                settingsDataSet1.Settings.BeginLoadData();

                foreach (var f in fields)
                {
                    if (!settingsDataSet1.Settings.Columns.Contains(f)) continue;

                    var columnMetadata = settingsDataSet1.Settings.Columns[f];
                    settingsDataSet1.Settings[0][columnMetadata] = columnMetadata.DefaultValue;
                }
            }
            finally
            {
                settingsDataSet1.Settings.EndLoadData();
                settingsDataSet1.Settings.AcceptChanges();
            }

            SettingsChanged?.Invoke(this, null);
        }

        /// <summary>
        /// The file is read into a throwaway data set first, so a missing or malformed file, or one
        /// with no row, ends in the catch below and leaves the live row as it was.
        /// </summary>
        public void LoadSettings(string SettingsFile)
        {
            try
            {
                var temp_dataset = CreateDataSet();

                try
                {
                    // The Clear below drops the default row that CreateDataSet added, so the row
                    // read from the file becomes row 0; if the file holds no row, the Settings[0]
                    // access that follows throws and is caught.
                    temp_dataset.Settings.BeginLoadData();
                    // remember to clear the dataset first
                    temp_dataset.Clear();
                    // DTDs are rejected and no resolver is set, so reading the file fetches no
                    // outside resources.
                    var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (var reader = XmlReader.Create(SettingsFile, readerSettings))
                    {
                        temp_dataset.ReadXml(reader);
                    }
                    // The order matters: the upgrade reads a null Version as an old file (-1), and
                    // running checkForMissingValues first would fill in the current version and
                    // skip the upgrade.
                    handleVersionUpgradeScenario(temp_dataset);
                    checkForMissingValues(temp_dataset);
                }
                catch (Exception ex)
                {
                    // On any failure, the error is logged and the method returns without raising
                    // SettingsChanged; the outer finally still runs on the live table.
                    LogHelper.For(this).Error(@"Exception Loading Settings. Will use defaults", ex);
                    return;
                }
                finally
                {
                    temp_dataset.Settings.EndLoadData();
                }

                // The copy matches columns by name and skips DBNull values, so a column left null
                // keeps its current live value.
                settingsDataSet1.Settings.BeginLoadData();
                foreach (DataColumn c in settingsDataSet1.Settings.Columns)
                {
                    var val = temp_dataset.Settings[0][c.ColumnName];
                    if (val != DBNull.Value)
                        settingsDataSet1.Settings[0][c] = temp_dataset.Settings[0][c.ColumnName];
                }
            }
            finally
            {
                settingsDataSet1.Settings.EndLoadData();
                settingsDataSet1.Settings.AcceptChanges();
            }

            SettingsChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Writes the whole live data set to the path; any exception is logged and swallowed, so
        /// the caller gets no sign of failure.
        /// </summary>
        public void SaveSettings(string SettingsFile)
        {
            try
            {
                settingsDataSet1.WriteXml(SettingsFile);
            }
            catch (Exception ex)
            {
                LogHelper.For(this).Error(@"Exception Saving Settings.", ex);
            }

        }

        public SettingsDataModel()
        {
            settingsDataSet1 = CreateDataSet();
            // Each later single-column edit of the live row is forwarded as SettingsChanged
            // carrying that column.
            settingsDataSet1.Settings.ColumnChanged += Settings_ColumnChanged;
        }

        public void InvokeResetAll()
        {
            OnResetAllRefaults?.Invoke(this, new EventArgs());
        }

        public void InvokeResetLayout()
        {
            OnResetLayout?.Invoke(this, new EventArgs());
        }

        public void InvokeHelp()
        {
            OnHelp?.Invoke();
        }

        /// <summary>
        /// The sender passed on is the table, not the model as in the bulk loads.
        /// </summary>
        private void Settings_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SettingsChanged?.Invoke(sender, e.Column);
        }

        /// <summary>
        /// The Version column's default is the current version, and a missing Version counts as -1.
        /// Example: a file with no Version has its volatility and rate fixed values multiplied by
        /// 100 (0.10 becomes 10), its OptVolatilityType set to 1, and, since -1 &lt; 4, the font
        /// step applied. A file with version 0 has ProximityOnExpirations reset to its default and
        /// the font step applied.
        /// </summary>
        private void handleVersionUpgradeScenario(SettingsDataSet ds)
        {
            var currentVersion = (int)ds.Settings.VersionColumn.DefaultValue;
            var val = ds.Settings[0][ds.Settings.VersionColumn];
            var settingsVersion = val == DBNull.Value ? -1 : (int)val;
            // Version is set to the current value up front, so once these settings are saved,
            // later loads skip the upgrade steps.
            ds.Settings[0].Version = currentVersion;
            if (settingsVersion < currentVersion)
            {
                if (settingsVersion == -1)
                {
                    // version 1.3.6 scenario, need to get the volatility values multiplied by 100 n case they were like 0.10
                    ds.Settings[0].StockVolatilityFixedValue *= 100;
                    ds.Settings[0].OptVolatilityFixedValue *= 100;
                    ds.Settings[0].InterestRateFixedValue *= 100;
                    ds.Settings[0].OptVolatilityType = 1;   // set to fixed if upgrade
                }

                if (settingsVersion == 0)
                {
                    ds.Settings[0].ProximityOnExpirations = (int)ds.Settings.ProximityOnExpirationsColumn.DefaultValue;
                }

                if (settingsVersion < 4)
                {
                    // version 1.4.1 scenario was used font name instead of just size and doesn't remember size at all, so fallback on system default in that case
                    var fontStr = ds.Settings[0].Font;
                    float t;
                    // A Font value that already parses as a number is kept. Otherwise it is parsed
                    // as a font and its size in points is truncated, so 9.75 pt becomes "9"; if
                    // FontFromString returns null, the string is left as it was.
                    if (!float.TryParse(fontStr, out t))
                    {
                        var f = FontsHelper.FontFromString(fontStr);
                        if (f != null) ds.Settings[0].Font = ((int)f.SizeInPoints).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Builds an empty typed data set with one fresh row. The row is created before the date
        /// defaults are set, so those defaults reach it only through a later default reset or
        /// missing-value fill.
        /// </summary>
        private SettingsDataSet CreateDataSet()
        {
            var data = new SettingsDataSet();
            data.DataSetName = @"SettingsDataSet";
            data.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            // add default row
            data.Settings.Rows.Add(data.Settings.NewSettingsRow());

            // Date defaults are fixed when the data set is created: now, and now plus 30 days.
            data.Settings.DateFromColumn.DefaultValue = DateTime.Now;
            data.Settings.DateToColumn.DefaultValue = DateTime.Now.AddDays(30);

            return data;
        }

        /// <summary>
        /// Replaces each DBNull in row 0 with the column default. It runs after the version
        /// upgrade, so that step still sees the missing Version.
        /// </summary>
        private void checkForMissingValues(SettingsDataSet ds)
        {
            foreach (DataColumn c in ds.Settings.Columns)
            {
                if (ds.Settings[0][c] == DBNull.Value)
                {
                    ds.Settings[0][c] = c.DefaultValue;
                }
            }

        }
    }
}
