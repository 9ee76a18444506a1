/*
 * A DevExpress popup editor whose value is a FilterResult, shown as HTML text in the edit box,
 * with a PopupFilterControl as its drop-down. Opening the popup copies the current value into the
 * panel, and the Apply button closes it. On close, the panel's result becomes the new value, and
 * FilterChanged fires only when that result differs from the old value. Each value change resizes
 * the edit so that its width fits the label text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace EvleLin.ChainsFilter
{
    public class PopupFilterContainerEdit : PopupContainerEdit
    {
        public delegate void FilterChangedDelegate(object sender, FilterResult r);

        /// <summary>
        /// Raised after the popup closes with a result that is not equal to the previous value, and
        /// carries that new result.
        /// </summary>
        public event FilterChangedDelegate FilterChanged;

        /// <inheritdoc />
        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                base.EditValue = value;
                // A null value is not measured, because sizing reads the text of EditValue.
                if (value != null)
                    ResizeToText(value.ToString());
            }
        }

        public PopupFilterContainerEdit()
        {
            InitPopupControl();
            EditValue = new FilterResult();
            // HTML drawing is turned on so that the <b> tags in FilterResult.ToString render as
            // bold text instead of appearing literally.
            this.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.Properties.PopupSizeable = false;
            this.Properties.ShowPopupCloseButton = false;
            this.QueryResultValue += PopupFilterContainerEdit_QueryResultValue;
            this.QueryPopUp += PopupFilterContainerEdit_QueryPopUp;
            this.EditValueChanged += PopupFilterContainerEdit_EditValueChanged;
        }

        private void PopupFilterContainerEdit_EditValueChanged(object sender, EventArgs e)
        {
            ResizeToText(EditValue.ToString());
        }
        public void InitPopupControl()
        {
            var filterPanel = new PopupFilterControl();
            filterPanel.Dock = DockStyle.Fill;
            var popupControlContainer = new PopupContainerControl();
            popupControlContainer.Size = filterPanel.Size;
            popupControlContainer.Controls.Add(filterPanel);
            filterPanel.btnApply.Click += btnApply_Click;
            this.Properties.PopupControl = popupControlContainer;
        }
        private void btnApply_Click(object sender, EventArgs e)
        {
            ClosePopup();
        }
        /// <summary>
        /// Controls[0] is the PopupFilterControl that InitPopupControl placed in the container, so
        /// the panel opens showing the current filter.
        /// </summary>
        private void PopupFilterContainerEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            ((this.Properties.PopupControl.Controls[0]) as PopupFilterControl).Result = EditValue as FilterResult;
        }

        private void PopupFilterContainerEdit_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            var par = ((this.Properties.PopupControl.Controls[0]) as PopupFilterControl);
            var newValu = par.Result;
            // An equal result returns before e.Value is set, so FilterChanged is not raised for an
            // unchanged filter.
            if (newValu.Equals(EditValue)) return;
            e.Value = newValu;
            FilterChanged?.Invoke(this, newValu);
        }
        // The header's width (only) should depend upon its text length 
        public void ResizeToText(string s)
        {
            var newWidth = GetPreferredWidth();
            if (Width != newWidth)
            {
                // Equal minimum and maximum widths pin the width, while a height of 0 leaves the
                // height unconstrained.
                this.MinimumSize = new Size(newWidth, 0);
                this.MaximumSize = new Size(newWidth, 0);
                // PopupFilterContainerEdit should be located inside a LayoutControl.
                // To proceed the changes and repaint the ParentControl, the LayoutControl.Refresh method must be called.
                if (this.StyleController is LayoutControl)
                {
                    (this.StyleController as LayoutControl).Refresh();
                }
            }
        }
        public int GetPreferredWidth()
        {
            var s = EditValue.ToString();
            s = AnalyzerInterface.Utils.StringHelper.StripHtml(s);
            // Measures the tag-stripped label plus one extra "W" as margin and adds the control's
            // Height. For example, a 90-pixel measurement on an edit 20 pixels high gives a width
            // of 110.
            return (int)this.CreateGraphics().MeasureString(s + "W", this.Font).Width + this.Height;
        }
    }
}
