using System;
using System.Windows.Forms;

namespace EvleLin.Controls
{
    /// <summary>
    /// Binds a control's bool property (e.g. Enabled) to a radio group's selection:
    /// true while the group's index property equals the given index.
    /// </summary>
    public class RadioGroupBinder : Binding
    {
        private readonly int _index;

        public RadioGroupBinder(string propertyName, object radioGroup, string indexMember, int index)
            : base(propertyName, radioGroup, indexMember, true, DataSourceUpdateMode.Never)
        {
            _index = index;
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            cevent.Value = Convert.ToInt32(cevent.Value) == _index;
            base.OnFormat(cevent);
        }
    }
}
