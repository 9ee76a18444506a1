/*
 * Holds the symbol-search filter values for strikes, expirations, calls/puts, composites/regionals
 * and minis, plus a default flag, and saves or loads them as XML. The constructor sets the
 * defaults. Assign copies every interface property from another instance, and both stream methods
 * go through Assign, so saving writes a plain FilterSettings copy and loading overwrites this
 * instance in place.
 */
namespace EvleLin.Controls.SymbolSearchControl{
    using System;
    using System.IO;
    using System.Resources;
    using System.Xml.Serialization;
    using AnalyzerInterface;

	/// <summary>
	/// Symbol search filter settings.
	/// Assign method copies the settings from another instance.
	/// ToStream and FromStream save and load the settings as XML.
	/// </summary>
    public class FilterSettings : ISymbolSearchFilterSettings
    {
        //strikes
        public int    StrikesSettingIndex {get; set;}
        public int    NumStrikes { get; set; }
        public int    StrikesFrom { get; set; }
        public int    StrikesTo { get; set; }
        //expirations
        public int    ExpirationsSettingIndex { get; set; }
        public int    Expirations { get; set; }
        public DateTime    ExpDateFrom { get; set; }
        public DateTime    ExpDateTo { get; set; }
        //calls/puts
        public bool    IncludeCalls { get; set; }
        public bool    IncludePuts { get; set; }
        //combination show composites and regionals
        public bool    IncludeComposites { get; set; }
        public bool    IncludeReqionals { get; set; }
        //minis
        public bool IncludeMinis { get; set; }
        //Default
        public bool    SetAsDefault { get; set; }
   
        /// <summary>
        /// Copies all fourteen interface properties one by one, and other must not be null.
        /// ToStream and FromStream both depend on this method, so a property added to the interface
        /// but not copied here is lost on both save and load.
        /// </summary>
        public void Assign(ISymbolSearchFilterSettings other)
        {
            StrikesSettingIndex = other.StrikesSettingIndex;
            NumStrikes = other.NumStrikes;
            StrikesFrom = other.StrikesFrom;
            StrikesTo = other.StrikesTo;
            ExpirationsSettingIndex = other.ExpirationsSettingIndex;
            Expirations = other.Expirations;
            ExpDateFrom = other.ExpDateFrom;
            ExpDateTo = other.ExpDateTo;
            IncludeCalls = other.IncludeCalls;
            IncludePuts = other.IncludePuts;
            IncludeComposites = other.IncludeComposites;
            IncludeReqionals = other.IncludeReqionals;
            IncludeMinis = other.IncludeMinis;
            SetAsDefault = other.SetAsDefault;
        }

        /// <summary>
        /// XmlSerializer creates objects through this parameterless constructor, so any property
        /// missing from loaded XML keeps the value set here, for example NumStrikes 3 and
        /// IncludeCalls true.
        /// </summary>
        public FilterSettings()
        {
            StrikesSettingIndex = 0; // index of Strikes setting in combobox
            NumStrikes = 3;
            StrikesFrom = 0;
            StrikesTo = 0;
            ExpirationsSettingIndex = 0; // index of Expirations setting in combobox
            Expirations = 3;
            // Both dates start at the same current local time, so the default date range covers a
            // single instant.
            ExpDateFrom = DateTime.Now;
            ExpDateTo = DateTime.Now;
            IncludeCalls = true;
            IncludePuts = true;
            IncludeComposites = true;
            IncludeReqionals = false;
            IncludeMinis = false;
            SetAsDefault = false;
        }

        /// <summary>
        /// Returns true on success, or false after logging any exception. Closing the writer also
        /// closes the caller's stream, so that stream cannot be used after this call.
        /// </summary>
        public bool ToStream(Stream stream)
        {
            FilterSettings value;
            try
            {
                // A fresh FilterSettings is serialized rather than this. The object written is
                // then exactly a FilterSettings even if this is a derived instance, which the
                // typeof(FilterSettings) serializer would reject.
                value = new FilterSettings();
                value.Assign(this);
                var serializer = new XmlSerializer(typeof(FilterSettings));
                System.IO.TextWriter textWriter = new System.IO.StreamWriter(stream);
                serializer.Serialize(textWriter, value);
                textWriter.Close();
            }
            catch (Exception exception)
            {
                 AnalyzerInterface.LogHelper.For(this).Error("Exception", exception);
                return false;

            }
            return true;
        }

        /// <summary>
        /// Failures are only logged. On unreadable XML this instance keeps its current values and
        /// the caller gets no signal.
        /// </summary>
        public void FromStream(Stream stream)
        {
            FilterSettings value;
            try
            {
                var serializer = new XmlSerializer(typeof(FilterSettings));
                System.IO.TextReader textReader = new System.IO.StreamReader(stream);
                value = (FilterSettings)serializer.Deserialize(textReader);
                // If Deserialize throws, Assign is skipped, so settings are never partly
                // overwritten.
                Assign(value);
                textReader.Close();

            }
            catch (Exception exception)
            {
                 AnalyzerInterface.LogHelper.For(this).Error("Exception", exception);
            }
        }
    }
}
