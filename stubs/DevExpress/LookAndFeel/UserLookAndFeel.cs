// Stand-in for DevExpress.LookAndFeel (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;

namespace DevExpress.LookAndFeel
{
    /// <summary>The skin settings of a control; the stand-in paints plain WinForms whatever the skin.</summary>
    public class UserLookAndFeel
    {
        private string _skinName = "";

        public event EventHandler StyleChanged;

        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }

        public string SkinName
        {
            get { return _skinName; }
            set
            {
                if (_skinName == value)
                {
                    return;
                }
                _skinName = value;
                StyleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Assign(UserLookAndFeel source)
        {
            UseDefaultLookAndFeel = source.UseDefaultLookAndFeel;
            UseWindowsXPTheme = source.UseWindowsXPTheme;
            SkinName = source.SkinName;
        }
    }
}
