// Stand-in for DevExpress.XtraEditors (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public delegate void TrackBarValueToolTipEventHandler(object sender, TrackBarValueToolTipEventArgs e);

    public class TrackBarValueToolTipEventArgs : EventArgs
    {
        public TrackBarValueToolTipEventArgs(ToolTipControllerShowEventArgs showArgs)
        {
            ShowArgs = showArgs;
        }

        public ToolTipControllerShowEventArgs ShowArgs { get; private set; }
    }

    /// <summary>A TrackBar editor: EditValue (Value) is an int between Properties.Minimum and Maximum.</summary>
    public class TrackBarControl : BaseEdit
    {
        private readonly TrackBar _trackBar = new TrackBar { Dock = DockStyle.Fill, AutoSize = false };
        private readonly ToolTip _valueTip = new ToolTip();
        private int _shownValue;

        public TrackBarControl()
        {
            AddInner(_trackBar);
            _trackBar.ValueChanged += (s, e) => OnUserEdit(_trackBar.Value);
            _trackBar.Scroll += (s, e) =>
            {
                if (Properties.ShowValueToolTip)
                {
                    _valueTip.Show(Properties.GetValueToolTip(this, Value), this, 0, -20, 1500);
                }
            };
        }

        public event EventHandler ValueChanged;

        public new RepositoryItemTrackBar Properties
        {
            get { return (RepositoryItemTrackBar)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTrackBar();
        }

        [Bindable(true)]
        public int Value
        {
            get { return EditValue == null || EditValue is DBNull ? Properties.Minimum : Convert.ToInt32(EditValue); }
            set { EditValue = value; }
        }

        internal override void UpdateEditor()
        {
            _trackBar.Minimum = Properties.Minimum;
            _trackBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            _trackBar.Value = Math.Max(_trackBar.Minimum, Math.Min(_trackBar.Maximum, Value));
            _trackBar.TickStyle = Properties.TickStyle;
            _trackBar.Enabled = !Properties.ReadOnly;
            if (Value != _shownValue)
            {
                _shownValue = Value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _valueTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class ZoomTrackBarControl : TrackBarControl
    {
        public new RepositoryItemZoomTrackBar Properties
        {
            get { return (RepositoryItemZoomTrackBar)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemZoomTrackBar();
        }
    }

    /// <summary>A track with two thumbs: EditValue (Value) is the TrackBarRange between them.</summary>
    public class RangeTrackBarControl : BaseEdit
    {
        private const int ThumbWidth = 10;
        private int _dragThumb = -1;

        public RangeTrackBarControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public new RepositoryItemRangeTrackBar Properties
        {
            get { return (RepositoryItemRangeTrackBar)base.Properties; }
        }

        internal override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRangeTrackBar();
        }

        [Bindable(true)]
        public TrackBarRange Value
        {
            get { return EditValue is TrackBarRange ? (TrackBarRange)EditValue : new TrackBarRange(Properties.Minimum, Properties.Minimum); }
            set { EditValue = value; }
        }

        private int XOf(int value)
        {
            int span = Math.Max(1, Properties.Maximum - Properties.Minimum);
            return ThumbWidth / 2 + (Width - ThumbWidth) * (value - Properties.Minimum) / span;
        }

        private int ValueAt(int x)
        {
            int span = Properties.Maximum - Properties.Minimum;
            int value = Properties.Minimum + (int)Math.Round((double)(x - ThumbWidth / 2) * span / Math.Max(1, Width - ThumbWidth));
            return Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value));
        }

        /// <summary>
        /// Only the groove, the highlighted span and two plain button thumbs are drawn in this
        /// stub; DevExpress's RangeTrackBarControl also draws tick marks and follows the current
        /// skin.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int y = Height / 3;
            TrackBarRange range = Value;
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, ThumbWidth / 2, y - 2, Width - ThumbWidth, 4);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, XOf(range.Minimum), y - 2, XOf(range.Maximum) - XOf(range.Minimum), 4);
            foreach (int value in new[] { range.Minimum, range.Maximum })
            {
                var thumb = new Rectangle(XOf(value) - ThumbWidth / 2, y - 9, ThumbWidth, 18);
                ControlPaint.DrawButton(e.Graphics, thumb, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Properties.ReadOnly)
            {
                return;
            }
            TrackBarRange range = Value;
            _dragThumb = Math.Abs(e.X - XOf(range.Minimum)) <= Math.Abs(e.X - XOf(range.Maximum)) ? 0 : 1;
            if (range.Minimum == range.Maximum)
            {
                _dragThumb = e.X < XOf(range.Minimum) ? 0 : 1;
            }
            OnMouseMove(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragThumb < 0)
            {
                return;
            }
            TrackBarRange range = Value;
            int value = ValueAt(e.X);
            if (_dragThumb == 0)
            {
                range.Minimum = Math.Min(value, range.Maximum);
            }
            else
            {
                range.Maximum = Math.Max(value, range.Minimum);
            }
            OnUserEdit(range);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragThumb = -1;
        }
    }
}
