// Stand-in for DevExpress.XtraEditors.Repository (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings and events of an editor. A standalone editor owns one (its Properties); a grid column keeps
    /// one and edits its cells with CreateEditor(). The events fire with the editor as sender.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            LookAndFeel = new UserLookAndFeel();
            AllowFocused = true;
            AutoHeight = true;
            NullText = "";
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>The editor these settings belong to at present, if any.</summary>
        internal BaseEdit OwnerEdit { get; set; }

        public string Name { get; set; }
        public bool AllowFocused { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public bool AutoHeight { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public ContextMenu ContextMenu { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public string NullText { get; set; }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>A new editor working on these settings (a grid hosts it over the cell being edited).</summary>
        public BaseEdit CreateEditor()
        {
            BaseEdit edit = CreateEditInstance();
            edit.AttachProperties(this);
            return edit;
        }

        internal virtual BaseEdit CreateEditInstance()
        {
            return new BaseEdit();
        }

        public virtual BaseEditViewInfo CreateViewInfo()
        {
            return new BaseEditViewInfo(this);
        }

        /// <summary>The text shown for a value: formatted, then passed through CustomDisplayText.</summary>
        public string GetDisplayText(object editValue)
        {
            var e = new CustomDisplayTextEventArgs(editValue, FormatValue(editValue));
            CustomDisplayText?.Invoke((object)OwnerEdit ?? this, e);
            return e.DisplayText;
        }

        internal virtual string FormatValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return NullText;
            }
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>Raises EditValueChanging; false when a handler cancelled the change.</summary>
        internal bool RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }

        internal void RaiseEditValueChanged(object sender)
        {
            EditValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>Lets the owning editor show changed settings.</summary>
        internal void OnPropertiesChanged()
        {
            OwnerEdit?.OnPropertiesChanged();
        }

        internal void OnPropertiesChanged(object sender, EventArgs e)
        {
            OnPropertiesChanged();
        }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
            OnPropertiesChanged();
        }

        public void CancelUpdate()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnPropertiesChanged();
        }
    }

    /// <summary>The repository items a grid keeps for its columns.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>Adds a new item for the editor named, e.g. "CheckEdit".</summary>
        public RepositoryItem Add(string editorName)
        {
            Type type = typeof(RepositoryItem).Assembly.GetType(typeof(RepositoryItem).Namespace + ".RepositoryItem" + editorName);
            var item = (RepositoryItem)Activator.CreateInstance(type);
            Add(item);
            return item;
        }
    }
}
