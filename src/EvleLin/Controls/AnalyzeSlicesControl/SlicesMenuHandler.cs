/*
 * Builds the popup menus of the slices control with DevExpress menus and turns clicks into calls
 * on the owner's data model. The preset menu discards all slices and adds a symmetric set around
 * Last, each preset wrapped in RaiseBatchRowChange(true) and RaiseBatchRowChange(false). The
 * per-slice menu carries a SliceTag with slice index, mode and offset and writes them onto that
 * row. The plot menu moves every slice to one plot. Repricing, relabelling and recalculation after
 * a click are left to the model's list-change handling.
 */
using System.Windows.Forms;

namespace EvleLin.Controls.AnalyzeSlicesControl
{
    using OrderEntryControls;
    using System;
    using System.Drawing;

    using AnalyzerInterface;
    using DevExpress.Utils.Menu;

    public class SlicesMenuHandler
    {
        /// <summary>
        /// Payload kept in a menu item's Tag, telling the shared click handler which slice to
        /// change and to what. A plot id of 0 or less is stored as 1.
        /// </summary>
        private class SliceTag
        {
            public int SliceIndex = -1;

            public PriceMode Mode { get; set; }
            public double Offset { get; set; }
            public int PlotID { get; set; }

            public SliceTag(int index, PriceMode m, double offset, int plotid)
            {
                SliceIndex = index;
                Mode = m;
                Offset = offset;
                PlotID = plotid <= 0 ? 1 : plotid;
            }
        }

        private readonly SlicesControl _mOwner;

        public SlicesMenuHandler(SlicesControl owner)
        {
            _mOwner = owner;
        }

        /// <summary>
        /// Each Show method builds a fresh menu per call and opens it at pt relative to parent
        /// through GlobalMenuManager.MenuManager.
        /// </summary>
        public void ShowAllPinnedMenu(Control parent, Point pt)
        {
            DXPopupMenu menu = CreatePinnedMainMenu();
            ((IDXDropDownControl)menu).Show((GlobalMenuManager.MenuManager), parent, pt);
        }

        public void ShowAllPlotMenu(Control parent, Point pt)
        {
            DXPopupMenu menu = CreateMainPlotMenu();
            ((IDXDropDownControl)menu).Show((GlobalMenuManager.MenuManager), parent, pt);
        }

        public void ShowPinnedSliceMenu(Control parent, Point pt, int sliceIndex)
        {
            DXPopupMenu menu = CreatePinnedSliceMenu(sliceIndex);
            ((IDXDropDownControl)menu).Show((GlobalMenuManager.MenuManager), parent, pt);
        }
        public void ShowSlicePlotMenu(Control parent, Point pt, int sliceIndex)
        {
        }


        /// <summary>
        /// Every item shares OnSlicePinClicked and differs only in its SliceTag. BeginGroup draws
        /// separators before +5%, -3σ and +1σ. The sigma offsets are the whole numbers ±1 to ±3
        /// that GetExpectedMovePrice maps to expected-move prices.
        /// </summary>
        private DXPopupMenu CreatePinnedSliceMenu(int sliceIndex)
        {
            DXPopupMenu menu = new DXPopupMenu();

            string strLast = "Last";

            // Last Price
            menu.Items.Add(new DXMenuItem(strLast, OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Last, 0, 0) });

            // Percent offsets
            menu.Items.Add(new DXMenuItem("-15%", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Percent, -15.0, 0) });
            menu.Items.Add(new DXMenuItem("-10%", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Percent, -10.0, 0) });
            menu.Items.Add(new DXMenuItem("-5%", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Percent, -5.0, 0) });
            menu.Items.Add(new DXMenuItem("+5%", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Percent, 5, 0), BeginGroup = true });
            menu.Items.Add(new DXMenuItem("+10%", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Percent, 10, 0) });
            menu.Items.Add(new DXMenuItem("+15%", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Percent, 15, 0) });

            //Standard Deviation
            menu.Items.Add(new DXMenuItem("-3σ", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Sigma, -3.0, 0), BeginGroup = true });
            menu.Items.Add(new DXMenuItem("-2σ", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Sigma, -2.0, 0) });
            menu.Items.Add(new DXMenuItem("-1σ", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Sigma, -1.0, 0) });
            menu.Items.Add(new DXMenuItem("+1σ", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Sigma, 1.0, 0), BeginGroup = true });
            menu.Items.Add(new DXMenuItem("+2σ", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Sigma, 2.0, 0) });
            menu.Items.Add(new DXMenuItem("+3σ", OnSlicePinClicked) { Tag = new SliceTag(sliceIndex, PriceMode.Sigma, 3.0, 0) });
            return menu;
        }

        /// <summary>
        /// Each item runs a handler that replaces all slices with a preset. The largest presets add
        /// seven slices, exactly the model's MaxSlices, so AddSlice's limit drops none.
        /// </summary>
        private DXPopupMenu CreatePinnedMainMenu()
        {
            DXPopupMenu menu = new DXPopupMenu();
            string strLast = "Last";
            // Reset To Last
            menu.Items.Add(new DXMenuItem(strLast, ResetToLastClicked));
            // Reset To Last -5%, Last, +5%
            menu.Items.Add(new DXMenuItem(String.Format("-5%, {0}, +5%", strLast), ResetToLastPlusMinus5Clicked) { BeginGroup = true });
            // Reset To Last -10%, -5%, Last, +5%, +10%
            menu.Items.Add(new DXMenuItem(String.Format("-10%, -5%, {0}, +5% +10%", strLast), ResetToLastPlusMinus10Clicked));
            // Reset To Last -15%, -10%, -5%, Last, +5%, +10%, +15%
            menu.Items.Add(new DXMenuItem(String.Format("-15%, -10%, -5%, {0}, +5% +10% +15%", strLast), ResetToLastPlusMinus15Clicked));
            // Reset To Last-1σ, Last, +1σ
            menu.Items.Add(new DXMenuItem(String.Format("-1σ, {0}, +1σ", strLast), SDPlusMinus1Clicked) { Tag = true, BeginGroup = true });
            // Reset To Last-2σ, -1σ, Last, +1σ, +2σ
            menu.Items.Add(new DXMenuItem(String.Format("-2σ, -1σ, {0}, +1σ, +2σ", strLast), SDPlusMinus2Clicked) { Tag = true });
            // Reset To Last-3σ, -2σ, -1σ, Last, +1σ, +2σ, +3σ
            menu.Items.Add(new DXMenuItem(String.Format("-3σ, -2σ, -1σ, {0}, +1σ, +2σ +3σ", strLast), SDPlusMinus3Clicked) { Tag = true });
            return menu;
        }

        /// <summary>
        /// Tags are one-based plot numbers passed straight to SetPlot, which does not check them.
        /// Items beyond NumPlots are disabled, so with NumPlots 2 only the first two can be chosen.
        /// </summary>
        private DXPopupMenu CreateMainPlotMenu()
        {
            DXPopupMenu menu = new DXPopupMenu();
            int numPlots = _mOwner.Model.NumPlots;
            menu.Items.Add(new DXMenuItem("Set All to Plot 1", PlotClicked) { Tag = 1, Enabled = numPlots >= 1 });
            menu.Items.Add(new DXMenuItem("Set All to Plot 2", PlotClicked) { Tag = 2, Enabled = numPlots >= 2 });
            menu.Items.Add(new DXMenuItem("Set All to Plot 3", PlotClicked) { Tag = 3, Enabled = numPlots >= 3 });
            menu.Items.Add(new DXMenuItem("Set All to Plot 4", PlotClicked) { Tag = 4, Enabled = numPlots >= 4 });
            return menu;
        }

        private void PlotClicked(object sender, EventArgs e)
        {
            DXMenuItem dxMenuItem = sender as DXMenuItem;
            // Tag holds the boxed plot number set in CreateMainPlotMenu.
            _mOwner.Model.SetPlot(Convert.ToInt32(dxMenuItem.Tag));
        }

        private void CreateSlicePlotMenu()
        {
        }

        /// <summary>
        /// Adds slices from lowest to highest, so list order follows price order. The batch pair
        /// brackets removals and additions so listeners can treat them as one change.
        /// </summary>
        private void SDPlusMinus1Clicked(object sender, EventArgs e)
        {
            _mOwner.Model.RaiseBatchRowChange(true);

            _mOwner.Model.RemoveAllSlices();
            _mOwner.Model.AddSlice(PriceMode.Sigma, -1.0);
            _mOwner.Model.AddSlice(PriceMode.Last, 0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, 1.0);

            _mOwner.Model.RaiseBatchRowChange(false);
        }

        /// <summary>
        /// Five slices from -2σ to +2σ, following the same pattern.
        /// </summary>
        private void SDPlusMinus2Clicked(object sender, EventArgs e)
        {
            _mOwner.Model.RaiseBatchRowChange(true);

            _mOwner.Model.RemoveAllSlices();
            _mOwner.Model.AddSlice(PriceMode.Sigma, -2.0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, -1.0);
            _mOwner.Model.AddSlice(PriceMode.Last, 0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, 1.0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, 2.0);

            _mOwner.Model.RaiseBatchRowChange(false);
        }

        /// <summary>
        /// Seven slices from -3σ to +3σ, filling every MaxSlices slot.
        /// </summary>
        private void SDPlusMinus3Clicked(object sender, EventArgs e)
        {
            _mOwner.Model.RaiseBatchRowChange(true);

            _mOwner.Model.RemoveAllSlices();
            _mOwner.Model.AddSlice(PriceMode.Sigma, -3.0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, -2.0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, -1.0);
            _mOwner.Model.AddSlice(PriceMode.Last, 0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, 1.0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, 2.0);
            _mOwner.Model.AddSlice(PriceMode.Sigma, 3.0);

            _mOwner.Model.RaiseBatchRowChange(false);
        }

        /// <summary>
        /// Same three slices as the model's ResetToDefault. As an internal method it can also be
        /// called from elsewhere in the assembly.
        /// </summary>
        internal void ResetToLastPlusMinus5Clicked(object sender, EventArgs e)
        {
            _mOwner.Model.RaiseBatchRowChange(true);
            _mOwner.Model.RemoveAllSlices();

            _mOwner.Model.AddSlice(PriceMode.Percent, -5.0);
            _mOwner.Model.AddSlice(PriceMode.Last, 0);
            _mOwner.Model.AddSlice(PriceMode.Percent, 5);
            _mOwner.Model.RaiseBatchRowChange(false);
        }

        private void ResetToLastPlusMinus10Clicked(object sender, EventArgs e)
        {
            _mOwner.Model.RaiseBatchRowChange(true);
            _mOwner.Model.RemoveAllSlices();

            _mOwner.Model.AddSlice(PriceMode.Percent, -10.0);
            _mOwner.Model.AddSlice(PriceMode.Percent, -5.0);
            _mOwner.Model.AddSlice(PriceMode.Last, 0);
            _mOwner.Model.AddSlice(PriceMode.Percent, 5.0);
            _mOwner.Model.AddSlice(PriceMode.Percent, 10);
            _mOwner.Model.RaiseBatchRowChange(false);
        }

        /// <summary>
        /// Seven percent slices from -15% to +15%, filling every slot.
        /// </summary>
        private void ResetToLastPlusMinus15Clicked(object sender, EventArgs e)
        {
            _mOwner.Model.RaiseBatchRowChange(true);
            _mOwner.Model.RemoveAllSlices();

            _mOwner.Model.AddSlice(PriceMode.Percent, -15.0);
            _mOwner.Model.AddSlice(PriceMode.Percent, -10.0);
            _mOwner.Model.AddSlice(PriceMode.Percent, -5.0);
            _mOwner.Model.AddSlice(PriceMode.Last, 0);
            _mOwner.Model.AddSlice(PriceMode.Percent, 5.0);
            _mOwner.Model.AddSlice(PriceMode.Percent, 10.0);
            _mOwner.Model.AddSlice(PriceMode.Percent, 15.0);
            _mOwner.Model.RaiseBatchRowChange(false);
        }

        /// <summary>
        /// Leaves a single slice that follows Last.
        /// </summary>
        private void ResetToLastClicked(object sender, EventArgs e)
        {
            _mOwner.Model.RaiseBatchRowChange(true);
            _mOwner.Model.RemoveAllSlices();
            _mOwner.Model.AddSlice(PriceMode.Last, 0);
            _mOwner.Model.RaiseBatchRowChange(false);
        }

        /// <summary>
        /// Changes only Offset and Mode, and each write runs the model's Pinned and UPrice chain,
        /// with Mode, written second, deciding the final state. For example, with Last 100, a
        /// ManualPrice slice at 120 picked as -5% keeps 120 while still manual, then becomes
        /// "Last-5%" at 95.
        /// </summary>
        private void OnSlicePinClicked(object sender, EventArgs e)
        {
            DXMenuItem menuItem = sender as DXMenuItem;
            if (menuItem == null)
            {
                return;
            }

            SliceTag tag = menuItem.Tag as SliceTag;
            if (tag == null)
            {
                return;
            }


            // The index was fixed when the menu was built and slices may have been removed since,
            // so an index past the end is ignored.
            if (_mOwner.Model.Slices.Count <= tag.SliceIndex)
            {
                return;
            }

            ISliceDataRow dr = _mOwner.Model.Slices[tag.SliceIndex];
            dr.Offset = tag.Offset;
            dr.Mode = tag.Mode;
        }
    }
}
