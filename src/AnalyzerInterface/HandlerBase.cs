using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace AnalyzerInterface
{
    /// <summary>
    /// The calculator of one calculated field (a grid column). The user's changes to its
    /// display properties are kept in Overrides, by property name, so that they can be saved
    /// with the layout and put back; the key "FieldName" names the handler they belong to.
    /// </summary>
    public abstract class HandlerBase
    {
        private readonly Dictionary<string, object> _overrides = new Dictionary<string, object>();
        private readonly string _caption;

        protected HandlerBase(string fieldName, string caption)
        {
            FieldName = fieldName;
            _caption = caption;
        }

        [Browsable(false)]
        public string FieldName { get; private set; }

        public string Caption
        {
            get { return GetOverride("Caption", _caption); }
            set { SetOverride("Caption", value); }
        }

        public Color CaptionForeColor
        {
            get { return GetOverride("CaptionForeColor", Color.Empty); }
            set { SetOverride("CaptionForeColor", value); }
        }

        public bool UseCaptionForeColor
        {
            get { return GetOverride("UseCaptionForeColor", false); }
            set { SetOverride("UseCaptionForeColor", value); }
        }

        [Browsable(false)]
        public IDictionary<string, object> Overrides
        {
            get { return _overrides; }
        }

        /// <summary>whether the user can format this field (caption, colours...)</summary>
        public virtual bool HasEditableProperties()
        {
            return true;
        }

        /// <summary>Overrides[propertyName] was changed: the handler applies it.</summary>
        public virtual void PropertyUpdated(string propertyName)
        {
            _overrides["FieldName"] = FieldName;
        }

        /// <summary>drops the user's changes</summary>
        public virtual void ResetToDefaults()
        {
            _overrides.Clear();
        }

        protected T GetOverride<T>(string propertyName, T defaultValue)
        {
            object value;
            return _overrides.TryGetValue(propertyName, out value) ? (T)value : defaultValue;
        }

        protected void SetOverride(string propertyName, object value)
        {
            _overrides[propertyName] = value;
            PropertyUpdated(propertyName);
        }
    }

    /// <summary>
    /// A named value of a calculated field, with its display format and colours.
    /// </summary>
    public class NVP
    {
        public NVP(string field, object value, string format)
        {
            Field = field;
            Value = value;
            Format = format;
        }

        public string Field { get; private set; }
        public object Value { get; private set; }
        public string Format { get; private set; }
        /// <summary>changed since the last time it was shown</summary>
        public bool Dirty { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }

        public override string ToString()
        {
            var formattable = Value as System.IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(Format))
                return formattable.ToString(Format, null);
            return Value == null ? "" : Value.ToString();
        }
    }
}
