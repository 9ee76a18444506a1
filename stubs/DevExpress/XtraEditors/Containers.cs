// Stand-in for DevExpress.XtraEditors (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft }

    public enum LabelAutoSizeMode { Default, Vertical }

    public enum LineLocation { Default, Top }

    /// <summary>A control that lends its look to editors (the stand-in's LayoutControl).</summary>
    public interface IStyleController
    {
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Font = AppearanceObject.DefaultFont;
            LookAndFeel = new UserLookAndFeel();
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Font = AppearanceObject.DefaultFont;
        }

        /// <summary>Set when the form is given a result (a button's Click handler may give None: stay open).</summary>
        internal bool ResultGiven { get; set; }

        public new DialogResult DialogResult
        {
            get { return base.DialogResult; }
            set
            {
                ResultGiven = true;
                base.DialogResult = value;
            }
        }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>A panel with a DevExpress border style.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        public PanelControl()
        {
            Appearance = new AppearanceObject();
            LookAndFeel = new UserLookAndFeel();
            BackColor = SystemColors.Control;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_borderStyle != BorderStyles.NoBorder)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A panel with its Text as a caption across the top.</summary>
    public class GroupControl : PanelControl
    {
        private int CaptionHeight
        {
            get { return Font.Height + 6; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                return new Rectangle(r.X + 2, r.Y + CaptionHeight, Math.Max(0, r.Width - 4), Math.Max(0, r.Height - CaptionHeight - 2));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 8, CaptionHeight), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>A label; with AllowHtmlString its text shows without the markup.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
        }

        public bool AllowHtmlString { get; set; }
        public LineLocation LineLocation { get; set; }
        public IStyleController StyleController { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                // Vertical here only turns AutoSize off, so the height stays fixed. DevExpress's
                // Vertical mode instead grows the label's height to fit its text wrapped at the
                // current width.
                AutoSize = value != LabelAutoSizeMode.Vertical;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!AllowHtmlString)
            {
                base.OnPaint(e);
                return;
            }
            // The markup is only stripped by the regex and the rest drawn as plain text.
            // DevExpress instead renders supported tags such as bold, italic or color as
            // formatting.
            TextRenderer.DrawText(e.Graphics, Regex.Replace(Text, "<[^>]*>", ""), Font, ClientRectangle,
                Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.WordBreak);
        }
    }

    /// <summary>A push button (an IButtonControl for Form.AcceptButton/CancelButton).</summary>
    public class SimpleButton : Button
    {
        private static readonly ToolTip _toolTips = new ToolTip();
        private string _toolTip;

        /// <summary>
        /// Stored only, so the button still takes focus in this stub. In DevExpress, AllowFocus
        /// false keeps a SimpleButton from receiving focus.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// Stored only; the tooltip shows just ToolTip. DevExpress shows ToolTipTitle as a heading
        /// above the tooltip text.
        /// </summary>
        public string ToolTipTitle { get; set; }

        /// <summary>
        /// The form takes the button's DialogResult after the Click handlers, unless one gave it another (None keeps
        /// it open on invalid input): Mono closes a modal form as soon as it takes a result.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            var form = FindForm() as XtraForm;
            DialogResult result = DialogResult;
            if (form == null || result == DialogResult.None)
            {
                base.OnClick(e);
                return;
            }
            form.ResultGiven = false;
            DialogResult = DialogResult.None;
            try
            {
                base.OnClick(e);
            }
            finally
            {
                DialogResult = result;
            }
            if (!form.ResultGiven)
            {
                form.DialogResult = result;
            }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                _toolTips.SetToolTip(this, value);
            }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
