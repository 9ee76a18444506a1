// Stand-in for DevExpress.XtraEditors (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor: a control hosting one WinForms control that shows and edits EditValue. Its settings and its
    /// EditValueChanging/EditValueChanged handlers live in Properties (a RepositoryItem). Data binding works on
    /// EditValue and Text (their Changed events fire on every change).
    /// </summary>
    public class BaseEdit : Control, ISupportInitialize
    {
        private RepositoryItem _properties;
        private object _editValue;
        private string _shownText = "";

        /// <summary>Set while the editor pushes EditValue into its inner control.</summary>
        internal bool Updating;

        public BaseEdit()
        {
            AttachProperties(CreateRepositoryItem());
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 20); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get { return _properties; }
        }

        public IStyleController StyleController { get; set; }

        public event EventHandler EditValueChanged
        {
            add { Properties.EditValueChanged += value; }
            remove { Properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { Properties.EditValueChanging += value; }
            remove { Properties.EditValueChanging -= value; }
        }

        /// <summary>The value edited; a change a handler cancels in EditValueChanging does not happen.</summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get { return _editValue; }
            set
            {
                value = ConvertEditValue(value);
                if (Equals(value, _editValue))
                {
                    return;
                }
                var e = new ChangingEventArgs(_editValue, value);
                if (Properties.RaiseEditValueChanging(this, e))
                {
                    _editValue = e.NewValue;
                    RefreshEditor();
                    Properties.RaiseEditValueChanged(this);
                }
                else
                {
                    RefreshEditor();
                }
            }
        }

        /// <summary>The display text; setting it sets EditValue from it.</summary>
        [Bindable(true)]
        public override string Text
        {
            get { return Properties == null ? "" : Properties.GetDisplayText(EditValue); }
            set { EditValue = ParseText(value); }
        }

        internal virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        internal void AttachProperties(RepositoryItem properties)
        {
            if (_properties != null)
            {
                _properties.OwnerEdit = null;
            }
            _properties = properties;
            properties.OwnerEdit = this;
            RefreshEditor();
        }

        /// <summary>The value as this editor keeps it (e.g. a SpinEdit keeps decimals).</summary>
        internal virtual object ConvertEditValue(object value)
        {
            return value;
        }

        internal virtual object ParseText(string text)
        {
            return text;
        }

        /// <summary>Called when Properties change: shows them.</summary>
        internal void OnPropertiesChanged()
        {
            RefreshEditor();
        }

        /// <summary>Shows EditValue and the settings in the inner control; raises TextChanged when the text changed.</summary>
        internal void RefreshEditor()
        {
            Updating = true;
            try
            {
                UpdateEditor();
            }
            finally
            {
                Updating = false;
            }
            string text = Text;
            if (text != _shownText)
            {
                _shownText = text;
                OnTextChanged(EventArgs.Empty);
            }
        }

        internal virtual void UpdateEditor()
        {
            Invalidate();
        }

        /// <summary>Called by the inner control when the user changed the value.</summary>
        internal void OnUserEdit(object value)
        {
            if (!Updating)
            {
                EditValue = value;
            }
        }

        /// <summary>Makes the inner control count as this editor for focus and mouse events.</summary>
        internal void AddInner(Control inner)
        {
            Controls.Add(inner);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
        }

        public virtual BaseControlViewInfo GetViewInfo()
        {
            var viewInfo = Properties.CreateViewInfo();
            viewInfo.OwnerEdit = this;
            viewInfo.Bounds = ClientRectangle;
            return viewInfo;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Controls.Count == 0)
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RefreshEditor();
        }
    }
}
