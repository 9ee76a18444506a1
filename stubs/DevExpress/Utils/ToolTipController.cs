// Stand-in for DevExpress.Utils (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipStyle { Default, WindowsXP, Windows7 }

    public enum ToolTipType { Default, Standard, SuperTip }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point controlMousePosition)
        {
            SelectedControl = control;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public string ToolTip { get; set; }
    }

    /// <summary>The object a tip is for and its text.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; private set; }
        public string Text { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public bool ImmediateToolTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
    }

    public class SuperToolTip
    {
    }

    /// <summary>
    /// Shows a WinForms tooltip over its client controls with the text its GetActiveObjectInfo handlers give.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private Control _activeControl;
        private string _shownText;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container) : this()
        {
            container.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public bool AllowHtmlText { get; set; }
        public int InitialDelay { get; set; }
        public int ReshowDelay { get; set; }
        public ToolTipStyle ToolTipStyle { get; set; }
        public ToolTipType ToolTipType { get; set; }

        /// <summary>Makes the controller ask for tips while the mouse moves over the control.</summary>
        public void AddClientControl(Control control)
        {
            control.MouseMove += Client_MouseMove;
            control.MouseLeave += Client_MouseLeave;
        }

        public void ShowHint(ToolTipControlInfo info)
        {
            if (_activeControl == null || _activeControl.IsDisposed)
            {
                return;
            }
            Show(_activeControl, info, _activeControl.PointToClient(Control.MousePosition));
        }

        private void HideHint()
        {
            if (_activeControl != null && _shownText != null)
            {
                _toolTip.Hide(_activeControl);
            }
            _shownText = null;
        }

        private void Client_MouseMove(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            _activeControl = control;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            GetActiveObjectInfo?.Invoke(this, args);
            Show(control, args.Info, e.Location);
        }

        private void Client_MouseLeave(object sender, EventArgs e)
        {
            HideHint();
        }

        private void Show(Control control, ToolTipControlInfo info, Point location)
        {
            string text = info == null ? null : info.Text;
            if (string.IsNullOrEmpty(text))
            {
                HideHint();
                return;
            }
            if (AllowHtmlText || info.AllowHtmlText == DefaultBoolean.True)
            {
                text = Regex.Replace(text, "<[^>]*>", "");
            }
            if (text == _shownText)
            {
                return;
            }
            _shownText = text;
            _toolTip.Show(text, control, location.X + 12, location.Y + 18);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
