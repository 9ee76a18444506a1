/*
 * A popup filter panel for an option chain. A range track bar and two spin editors choose how many
 * strikes to show below and above the at-the-money point, and two checked combos choose expiration
 * types and deliverables; a combo sets the expiration count and a spinner the spread width. The
 * track bar and spinners write to each other through their change handlers, and _disableFeedBack
 * stops each write from echoing back. The Result property builds a new FilterResult from every
 * editor, or loads one into them, matching each ShowOptionCategory flag to the checked combo that
 * holds an item for it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using AnalyzerInterface;

namespace EvleLin.ChainsFilter
{
    public partial class PopupFilterControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// While true, the track bar and spinner EditValueChanged handlers return at once; a
        /// handler sets it around its own write so the other control does not write back and loop.
        /// </summary>
        private bool _disableFeedBack;

        public PopupFilterControl()
        {
            InitializeComponent();

            Paint += PopupFilterControl_Paint;
            
            // Centres the ATM label over the track bar's middle; the Paint handler places its
            // triangle from this label, so moving the label moves the marker.
            var atmCenter = rtrackStrikes.Location.X + (rtrackStrikes.Width / 2);
            lblAtm.Location = new Point(atmCenter - lblAtm.Width / 2, lblAtm.Location.Y);

            rtrackStrikes.Value = new TrackBarRange(rtrackStrikes.Properties.Minimum, rtrackStrikes.Properties.Maximum);
            // Half the track span; the handlers use it as the track position of the ATM point and
            // as the largest count either spinner can hold. For example, Minimum 0 and Maximum 40
            // give 20.
            var maxRange = (rtrackStrikes.Properties.Maximum - rtrackStrikes.Properties.Minimum) / 2;
            spinStrikesBelow.Properties.MaxValue = maxRange;
            spinStrikesAbove.Properties.MaxValue = maxRange;
            // One formatter instance is shared by both spinners; the handlers treat a spinner
            // whose text equals its MaxValueText as holding maxRange.
            var strikesFormatter = new StrikesSpinFormatter(0, maxRange, "ALL");
            spinStrikesBelow.Properties.DisplayFormat.FormatType = FormatType.Custom;
            spinStrikesBelow.Properties.DisplayFormat.Format = strikesFormatter;
            spinStrikesBelow.Properties.EditFormat.FormatType = FormatType.Custom;
            spinStrikesBelow.Properties.EditFormat.Format = strikesFormatter;
            // Accepts an optional literal ALL followed by any digits, so both the word and plain
            // numbers, or an empty field, can be typed.
            spinStrikesBelow.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            spinStrikesBelow.Properties.Mask.EditMask = "(ALL)?\\d*";
            
            spinStrikesAbove.Properties.DisplayFormat.FormatType = FormatType.Custom;
            spinStrikesAbove.Properties.DisplayFormat.Format = strikesFormatter;
            spinStrikesAbove.Properties.EditFormat.FormatType = FormatType.Custom;
            spinStrikesAbove.Properties.EditFormat.Format = strikesFormatter;
            spinStrikesAbove.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            spinStrikesAbove.Properties.Mask.EditMask = "(ALL)?\\d*";

            // FillComboWithEnum stores item values as int, so the selection is set as an int
            // rather than the enum.
            FillComboWithEnum<NumExpirations>(cbExpirations);
            cbExpirations.EditValue = (int)NumExpirations.ALL;

            // Only Monthlies starts checked here; Weeklies and Quarterlies start unchecked.
            cbExpTypes.Properties.Items.Add(new CheckedListBoxItem(ShowOptionCategory.Monthlies, Enums.GetDescription(ShowOptionCategory.Monthlies), System.Windows.Forms.CheckState.Checked, true));
            cbExpTypes.Properties.Items.Add(new CheckedListBoxItem(ShowOptionCategory.Weeklies, Enums.GetDescription(ShowOptionCategory.Weeklies), System.Windows.Forms.CheckState.Unchecked, true));
            cbExpTypes.Properties.Items.Add(new CheckedListBoxItem(ShowOptionCategory.Quarterlies, Enums.GetDescription(ShowOptionCategory.Quarterlies), System.Windows.Forms.CheckState.Unchecked, true));

            // Only StandardUnadjusted starts checked among the deliverables.
            cbDeliverables.Properties.Items.Add(new CheckedListBoxItem(ShowOptionCategory.StandardUnadjusted, Enums.GetDescription(ShowOptionCategory.StandardUnadjusted), System.Windows.Forms.CheckState.Checked, true));
            cbDeliverables.Properties.Items.Add(new CheckedListBoxItem(ShowOptionCategory.AdjustedTickers, Enums.GetDescription(ShowOptionCategory.AdjustedTickers), System.Windows.Forms.CheckState.Unchecked, true));
            cbDeliverables.Properties.Items.Add(new CheckedListBoxItem(ShowOptionCategory.MidCap, Enums.GetDescription(ShowOptionCategory.MidCap), System.Windows.Forms.CheckState.Unchecked, true));
        }

        /// <summary>
        /// Apex sits 8 px below the label's bottom edge and the base 7 px above the apex, 12 px
        /// wide. A label ending at y=30 gives an apex at y=38 and a base at y=31.
        /// </summary>
        private void PopupFilterControl_Paint(object sender, PaintEventArgs e)
        {
            // draws a downward pointing triangle to indicate the ATM coordinates

            var center = new Point(lblAtm.Location.X + (lblAtm.Width / 2), lblAtm.Location.Y + lblAtm.Height + 8);
            var p1 = new Point(center.X - 6, center.Y - 7);
            var p2 = new Point(center.X + 6, center.Y - 7);

            e.Graphics.FillPolygon(new SolidBrush(lblAtm.ForeColor), new Point[] { center, p1, p2 });
        }

        public FilterResult Result
        {
            get { return GetResult(); }
            set { SetResult(value); }
        }

        private FilterResult GetResult()
        {
            // Closes any open combo popup before the editors are read.
            cbExpTypes.ClosePopup();
            cbDeliverables.ClosePopup();
            cbExpirations.ClosePopup();

            FilterResult result = new FilterResult(21);

            result.StrikesBelow = Convert.ToInt32(spinStrikesBelow.EditValue);
            result.StrikesAbove = Convert.ToInt32(spinStrikesAbove.EditValue);
            // The combo holds a boxed int, which unboxes directly to the int-based enum.
            result.NumExpirations = (NumExpirations)cbExpirations.EditValue;
            result.SpreadWidth = Convert.ToInt32(spinSpreadWidth.EditValue);

            // Each category is looked for in the expiration types first, then in the deliverables;
            // a category in neither keeps the value the new FilterResult started with.
            foreach (ShowOptionCategory category in Enums.EnumToList<ShowOptionCategory>())
            {
                var item = GetItem(cbExpTypes, category);
                if (item != null)
                {
                    result.Category = Enums.SetFlag(result.Category, category, item.CheckState == System.Windows.Forms.CheckState.Checked);
                }
                else
                {
                    item = GetItem(cbDeliverables, category);
                    if (item != null)
                    {
                        result.Category = Enums.SetFlag(result.Category, category, item.CheckState == System.Windows.Forms.CheckState.Checked);
                    }
                }
            }

            return result;
        }

        private void SetResult(FilterResult data)
        {
            // A null result leaves every editor as it is.
            if (data == null) return;

            spinStrikesBelow.EditValue = data.StrikesBelow;
            spinStrikesAbove.EditValue = data.StrikesAbove;
            cbExpirations.EditValue = (int)data.NumExpirations;
            spinSpreadWidth.EditValue = data.SpreadWidth;

            foreach (ShowOptionCategory category in Enums.EnumToList<ShowOptionCategory>())
            {
                var item = GetItem(cbExpTypes, category);
                if (item != null)
                {
                    // Any shared bit between the stored flags and this category checks the item.
                    item.CheckState = (data.Category & category) == 0 ? System.Windows.Forms.CheckState.Unchecked : System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    item = GetItem(cbDeliverables, category);
                    if (item != null)
                    {
                        item.CheckState = (data.Category & category) == 0 ? System.Windows.Forms.CheckState.Unchecked : System.Windows.Forms.CheckState.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan returning the first item whose value equals v, or null when the combo has
        /// none; every item's value must cast to ShowOptionCategory.
        /// </summary>
        private CheckedListBoxItem GetItem(CheckedComboBoxEdit cb, ShowOptionCategory v)
        {
            foreach (CheckedListBoxItem item in cb.Properties.Items)
            {
                var iv = (ShowOptionCategory)(item.Value);
                if (iv == v) return item;
            }
            return null;
        }

        /// <summary>
        /// Turns the selection into counts measured from the midpoint. With maxRange 20 and a
        /// selection of 15..28, below is 20-15=5 and above is 28-20=8.
        /// </summary>
        private void rtrackStrikes_EditValueChanged(object sender, EventArgs e)
        {
            if (this._disableFeedBack) return;

            var maxRange = ((rtrackStrikes.Properties.Maximum - rtrackStrikes.Properties.Minimum) / 2);
            _disableFeedBack = true;
            spinStrikesBelow.EditValue = maxRange - rtrackStrikes.Value.Minimum;
            spinStrikesAbove.EditValue = rtrackStrikes.Value.Maximum - maxRange;
            _disableFeedBack = false;
        }

        /// <summary>
        /// Rejects any change that would lift the lower thumb past the midpoint or drop the upper
        /// thumb below it, so the selection always spans the ATM point and neither count goes
        /// negative.
        /// </summary>
        private void rtrackStrikes_EditValueChanging(object sender, ChangingEventArgs e)
        {
            var maxRange = ((rtrackStrikes.Properties.Maximum - rtrackStrikes.Properties.Minimum) / 2);
            var range = (TrackBarRange)e.NewValue;
            if (range.Minimum > maxRange || range.Maximum < maxRange)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs only while EditValue is a decimal; any other value is ignored. Only the lower thumb
        /// moves: with maxRange 20 and a value of 5, Minimum becomes 15 and the above count is
        /// untouched.
        /// </summary>
        private void spinStrikesDown_EditValueChanged(object sender, EventArgs e)
        {
            if (this._disableFeedBack) return;
            var sp = sender as SpinEdit;
            if (sp.EditValue is decimal)
            {
                var maxRange = ((rtrackStrikes.Properties.Maximum - rtrackStrikes.Properties.Minimum) / 2);
                int v;
                if (sp.Text == ((StrikesSpinFormatter)sp.Properties.DisplayFormat.Format).MaxValueText)
                    v = maxRange;
                else
                    v = Convert.ToInt32(sp.EditValue);
                var trange = rtrackStrikes.Value;
                trange.Minimum = maxRange - v;
                _disableFeedBack = true;
                rtrackStrikes.Value = trange;
                _disableFeedBack = false;
            }
        }

        /// <summary>
        /// Mirror of the lower handler for the upper thumb: with maxRange 20 and a value of 8,
        /// Maximum becomes 28.
        /// </summary>
        private void spinStrikesUp_EditValueChanged(object sender, EventArgs e)
        {
            if (this._disableFeedBack) return;
            var sp = sender as SpinEdit;
            if (sp.EditValue is decimal)
            {
                var maxRange = ((rtrackStrikes.Properties.Maximum - rtrackStrikes.Properties.Minimum) / 2);
                int v;
                if (sp.Text == ((StrikesSpinFormatter)sp.Properties.DisplayFormat.Format).MaxValueText)
                    v = maxRange;
                else
                    v = Convert.ToInt32(sp.EditValue);
                var trange = rtrackStrikes.Value;
                trange.Maximum = v + maxRange;
                _disableFeedBack = true;
                rtrackStrikes.Value = trange;
                _disableFeedBack = false;
            }
        }

        /// <summary>
        /// Adds one item per enum member with its description as text; the value is stored as int
        /// so the combo's EditValue compares and casts as an int.
        /// </summary>
        private void FillComboWithEnum<T>(ImageComboBoxEdit combo)
        {
            foreach(var item in Enums.EnumToList<T>())
            {
                var icbItem = new ImageComboBoxItem(Enums.GetDescription(item as Enum), item);
                icbItem.Value = (int)icbItem.Value;
                combo.Properties.Items.Add(icbItem);
            }
        }

        /// <summary>
        /// Loads a freshly built FilterResult, so the editors take whatever that constructor sets.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            SetResult(new FilterResult(21));
        }

        private void btnApply_Click(object sender, EventArgs e)
        {

        }
    }
}
