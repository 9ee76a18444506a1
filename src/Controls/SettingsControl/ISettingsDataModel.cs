using System;
using System.Data;

namespace EvleLin.Controls.SettingsControl
{
    public delegate void OnHelpEvent();
    public delegate void OnResetEvent(object sender, EventArgs e);
    public delegate void SettingsChangedEventHandler(object sender, DataColumn col);


    public interface ISettingsDataModel
    {
        /// <summary>
        /// This event fires when help is requested.
        /// </summary>
        event OnHelpEvent OnHelp;

        /// <summary>
        /// This event fires when an individual setting changes value.
        /// </summary>
        event SettingsChangedEventHandler SettingsChanged;

        /// <summary>
        /// This event fires when the reset all button is used.
        /// </summary>
        event OnResetEvent OnResetAllRefaults;

        /// <summary>
        /// this event fires on reset layout.
        /// </summary>
        event OnResetEvent OnResetLayout;

        /// <summary>
        /// This returns a settings row that has all of the settings.
        /// </summary>
        SettingsDataSet.SettingsRow SettingsRow { get; }

        void InvokeResetAll();

        void InvokeResetLayout();

        void InvokeHelp();

        /// <summary>
        /// LoadDefaultSettings must be called to assure there is at least one
        /// row in the settings table. Once there is at least one row SettingsRow will be set and returned to 
        /// the caller.
        /// </summary>
        void LoadDefaultSettings();

        /// <summary>
        /// Reset the given fields to default values
        /// </summary>
        /// <param name="fields"></param>
        void LoadDefaultSettings(string[] fields);

        /// <summary>
        /// This loads settings from the given settings file. If the
        /// settings file does not exist it is created and the defaults will
        /// be loaded. If the file does exist the SettingsDataModel.Load() method
        /// is called to load the settings.
        /// </summary>
        /// <param name="SettingsFile"></param>
        void LoadSettings(string SettingsFile);

        /// <summary>
        /// The method saves the settings keeping a backup.
        /// </summary>
        /// <param name="SettingsFile"></param>
        void SaveSettings(string SettingsFile);



    }

}
