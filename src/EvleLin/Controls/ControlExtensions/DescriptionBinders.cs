using System;
using System.Windows.Forms;
using AnalyzerInterface;

namespace EvleLin.Controls.ControlExtensions
{
    /// <summary>
    /// Binds a control's text to an enum member of the data source, shown by its [Description].
    /// </summary>
    public class EnumDescriptionBinder : Binding
    {
        private readonly Type _enumType;

        public EnumDescriptionBinder(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, null)
        {
        }

        /// <param name="enumType">The enum an int member stands for (null: the member is the enum).</param>
        protected EnumDescriptionBinder(string propertyName, object dataSource, string dataMember, Type enumType)
            : base(propertyName, dataSource, dataMember, true, DataSourceUpdateMode.Never)
        {
            _enumType = enumType;
        }

        protected override void OnFormat(ConvertEventArgs cevent)
        {
            if (cevent.Value != null)
            {
                cevent.Value = Enums.GetDescription((Enum)(_enumType == null ? cevent.Value : Enum.ToObject(_enumType, cevent.Value)));
            }
            base.OnFormat(cevent);
        }
    }

    /// <summary>
    /// Shows a strike proximity (an int of NumStrikes) by its description.
    /// </summary>
    public class StrikeProximityDescriptionBinder : EnumDescriptionBinder
    {
        public StrikeProximityDescriptionBinder(string propertyName, object dataSource, string dataMember)
            : base(propertyName, dataSource, dataMember, typeof(NumStrikes))
        {
        }
    }

    /// <summary>
    /// Shows an expiration proximity (an int of NumExpirations) by its description.
    /// </summary>
    public class ExpirationProximityDescriptionBinder : EnumDescriptionBinder
    {
        public ExpirationProximityDescriptionBinder(string propertyName, object dataSource, string dataMember)
            : base(propertyName, dataSource, dataMember, typeof(NumExpirations))
        {
        }
    }
}
