/*
 * Keeps the ordered list of price slices for an analysis control, works out each slice's price and
 * label from the current Last price, a mode and an offset, and raises events so listeners
 * recalculate and redraw. Every row change in Slices passes through LstSlices_ListChanged. An
 * added row raises OnCalculateSlice and then OnNewSlice. A property change cascades from Offset or
 * Mode to Pinned to UPrice, which raises OnSliceMoved and OnCalculateSlice. Setting Last or the
 * six expected-move prices reprices every non-manual slice. Slices are saved to and loaded from
 * XML through SliceInfo, and bulk edits are bracketed by OnBatchRowChange(true) and
 * OnBatchRowChange(false).
 */
namespace EvleLin.Controls.AnalyzeSlicesControl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;

    using AnalyzerInterface;

    public static class PlotDescriptionFormatter
    {
        /// <summary>
        /// PlotIndex is zero-based, so the caption starts with PlotIndex + 1. A PlotDate within
        /// five minutes either side of DateTime.Now shows as "Now" instead of a date. The " [DTE
        /// x]" suffix is left off only when EndDate is DateTime.MinValue.
        /// </summary>
        public static string GetPlotDescription(int PlotIndex, DateTime PlotDate, DateTime EndDate)
        {
            string DTEFormatted = GetDTEFormatted(EndDate - PlotDate);
            string strPlotDescr = string.Empty;
            if (Math.Abs((PlotDate - DateTime.Now).TotalMinutes) <= 5.0)
            {
                strPlotDescr = string.Format("{0}. Now", PlotIndex + 1);
            }
            else
            {
                strPlotDescr = string.Format("{0}. {1}", PlotIndex + 1, PlotDate.ToString("MMM dd, yy"));
            }
            
            if (EndDate != DateTime.MinValue)
            {
                strPlotDescr += string.Format(" [DTE {0}]", DTEFormatted);
            }
            return strPlotDescr;
        }

        /// <summary>
        /// Turns the time left into a day count. Negative spans give "0". A span of one day or more
        /// is floored, so 36 hours gives "1". Under one day the split uses the whole-hour
        /// component: 2h59m has Hours 2 and takes the two-decimal branch, while 3h takes the
        /// one-decimal branch.
        /// </summary>
        private static string GetDTEFormatted(TimeSpan diff)
        {
            if (diff.TotalDays < 0.0)
            {
                return "0";
            }

            if (diff.Days == 0 && diff.Hours > 2)
            {
                return MathHelper.Truncate(diff.TotalDays, 1).ToString("0.0");
            }

            if (diff.Days == 0 && diff.Hours <= 2)
            {
                return MathHelper.Truncate(diff.TotalDays, 2).ToString("0.00");
            }
            return Math.Floor(diff.TotalDays).ToString("0");
        }
    }
    /// <summary>
    /// XML-serializable snapshot of one slice, used by ToStream and FromStream. The color travels
    /// as an ARGB integer through ColorArgb instead of as a Color.
    /// </summary>
    public class SliceInfo
    {
        /// <summary>
        /// Written into every saved SliceInfo. FromStream treats an empty or missing Version as an
        /// older file and puts those slices on plot DefaultPlotNumber.
        /// </summary>
        public const String SliceInfoVersion = "1";

        private double price;
        private Color color;
        private PriceMode mode;
        private String field;
        private double offset;

        public double Price { get { return price; } set { price = value; } }
        public int ColorArgb { get { return color.ToArgb(); } set { color = Color.FromArgb(value); } }
        public PriceMode Mode { get { return mode; } set { mode = value; } }
        public String Field { get { return field; } set { field = value; } }
        public double Offset { get { return offset; } set { offset = value; } }
        public String Version { get; set; }
        public int PlotID { get; set; }

        /// <summary>
        /// PlotID starts at 1, so a versioned slice read from XML without a PlotID element lands on
        /// plot 1.
        /// </summary>
        public SliceInfo() { PlotID = 1; }
    }

    public class SliceControlDataModel : ISliceControlDataModel
    {
        public event OnSliceEventHandler OnNewSlice;
        public event OnSliceRemovedEventHandler OnSliceRemoved;
        public event OnPriceChangingEventHandler OnSliceMoved;
        public event OnSliceEventHandler OnCalculateSlice;
        public event OnBatchRowChangeEventHandler OnBatchRowChange;

        /// <summary>
        /// PercentOffsets has one entry per slot up to MaxSlices. The parameterless AddSlice picks
        /// the entry at the current count, so slices arrive as 0, -5, +5, -10, +10, -15, +15
        /// percent.
        /// </summary>
        public const int MaxSlices = 7;
        public static readonly int[] PercentOffsets = new[] { 0,      -5,   5,  -10,  10,  -15,  15 };

        private int _numPlots;
        private const int DefaultPlotNumber = 2;
        
        public int NumPlots
        {
            get { return _numPlots; }
            set
            {
                _numPlots = value;
                ResolveCurrentPlot();
            }
        }

        /// <summary>
        /// Lowers each PlotID one step at a time until it is no more than _numPlots. For example,
        /// with NumPlots set to 2, a slice on plot 4 goes 4, 3, 2. Each step is a separate write,
        /// so if the row reports it, the PlotID branch of LstSlices_ListChanged raises
        /// OnCalculateSlice for each step.
        /// </summary>
        private void ResolveCurrentPlot()
        {
            foreach (ISliceDataRow dr in Slices)
            {
                while (dr.PlotID > _numPlots)
                    dr.PlotID--;
            }
        }

        /// <summary>
        /// Puts every slice on plotIndex without checking it against NumPlots.
        /// </summary>
        public void SetPlot(int plotIndex)
        {
            foreach (ISliceDataRow dr in Slices)
            {
                dr.PlotID = plotIndex;
            }
        }

        /// <summary>
        /// Keyed by zero-based plot index. SetPlotColor accepts 0 to NumPlots-1, while GetPlotColor
        /// takes a one-based plot and subtracts 1, so SetPlotColor(0, c) is read back by
        /// GetPlotColor(1). An unset plot gives Color.Empty.
        /// </summary>
        private Dictionary<int,Color> _plotColors = new Dictionary<int, Color>();
        public void SetPlotColor(int plot , Color clr)
        {
            if (plot >= NumPlots)
                return;
            _plotColors[plot] = clr;
        }

        public Color GetPlotColor(int plot)
        {
            Color clr;
            if (_plotColors.TryGetValue(plot-1,out clr))
                return clr;
            return Color.Empty;
        }

        readonly BindingList<ISliceDataRow> _lstSlices = new BindingList<ISliceDataRow>();
        /// <summary>
        /// Gates only OnSliceMoved in the UPrice branch of LstSlices_ListChanged; OnCalculateSlice
        /// is raised either way.
        /// </summary>
        private bool FirePriceEvent = true;

        public SliceControlDataModel()
        {
            // All of this model's events start from this handler, so rows must be added, removed
            // and edited through Slices for listeners to hear of it.
            _lstSlices.ListChanged += LstSlices_ListChanged;
        }
        /// <summary>
        /// Expected-move prices in the order -1σ, -2σ, -3σ, +1σ, +2σ, +3σ, as GetExpectedMovePrice
        /// reads them. They are zero until SetExpectedMovePrices runs, so sigma slices price at 0
        /// before then.
        /// </summary>
        private double[] SDPoints = new double[6];

        /// <summary>
        /// Zeroes the calculated figures of every row but keeps mode, offset, price, color and
        /// plot.
        /// </summary>
        public void ClearData()
        {
            foreach (ISliceDataRow dr in Slices)
            {
                dr.TV = 0;
                dr.PnL = 0;
                dr.Delta = 0;
                dr.Theta = 0;
                dr.Gamma = 0;
                dr.Rho = 0;
                dr.Vega = 0;
                dr.NE = false;
            }
        }

        /// <summary>
        /// Writes one SliceInfo per slice, in list order, as an XML list. Closing the StreamWriter
        /// also closes the caller's stream. Any exception is logged and reported as false instead
        /// of being thrown.
        /// </summary>
        public bool ToStream(Stream stream)
        {
            try
            {
                List<SliceInfo> lstSliceInfo = new List<SliceInfo>();

                for (Int32 i = 0; i < this.Slices.Count; ++i)
                {
                    lstSliceInfo.Add(getSliceInfo(i));
                }

                XmlSerializer sr = new XmlSerializer(typeof(List<SliceInfo>));

                TextWriter w = new StreamWriter(stream);
                sr.Serialize(w, lstSliceInfo);
                w.Close();
            }
            catch(Exception ex)
            {
                LogHelper.For(this).Error("Exception", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces all slices with those read from the stream inside one batch.
        /// OnBatchRowChange(false) is raised after the try block, so it follows even a failed read.
        /// In that case the slices removed beforehand stay removed.
        /// </summary>
        public void FromStream(Stream stream)
        {
            try
            {
                RaiseBatchRowChange(true);
                RemoveAllSlices();

                XmlSerializer sr = new XmlSerializer(typeof(List<SliceInfo>));

                TextReader r = new StreamReader(stream);

                List<SliceInfo> lstSliceInfo = (List<SliceInfo>)sr.Deserialize(r);

                r.Close();

                for (Int32 i = 0; i < lstSliceInfo.Count; ++i)
                {
                    SliceInfo si = lstSliceInfo[i];
                    if (String.IsNullOrEmpty(si.Version))
                    {
                        si.PlotID = DefaultPlotNumber;
                    }

                    // The saved price survives only for ManualPrice slices. DoAddSlice recomputes
                    // UPrice through GetPrice, which returns the stored UPrice for manual mode and
                    // otherwise derives the price from the current Last, offset and expected-move
                    // prices.
                    ISliceDataRow dr = new SliceDataRow(this, si.Mode, si.Offset) {PlotID = si.PlotID, UPrice = si.Price, Color = Color.FromArgb(si.ColorArgb)};
                    DoAddSlice(dr);
                }
            }
            catch(Exception e)
            {
                LogHelper.For(this).Error("Exception",e);
            }

            RaiseBatchRowChange(false);
        }

        /// <summary>
        /// Listeners receive true before a bulk change of rows and false after it.
        /// </summary>
        public void RaiseBatchRowChange(bool batch)
        {
            if (OnBatchRowChange != null)
                OnBatchRowChange(this, batch);
        }

        /// <summary>
        /// Leaves three slices, at Last -5%, Last and Last +5%, in that order, inside one batch.
        /// </summary>
        public void ResetToDefault()
        {
            if (OnBatchRowChange != null)
                OnBatchRowChange(this, true);
            
            this.RemoveAllSlices();
            this.AddSlice(PriceMode.Percent, -5.0);
            this.AddSlice(PriceMode.Last, 0);
            this.AddSlice(PriceMode.Percent, 5);
            if (OnBatchRowChange != null)
                OnBatchRowChange(this, false); 

        }

        /// <summary>
        /// Returns a blank SliceInfo (PlotID 1, no Version) when Slices.IsValidIndex rejects the
        /// index. Field is always written as "Last".
        /// </summary>
        private SliceInfo getSliceInfo(Int32 sliceIndex)
        {
            SliceInfo si = new SliceInfo();
            if (!Slices.IsValidIndex(sliceIndex))
                return si;

            ISliceDataRow dr = this.Slices[sliceIndex];
            si.Price = dr.UPrice;
            si.ColorArgb = dr.Color.ToArgb();
            si.Field = "Last";
            si.Mode = dr.Mode;
            si.PlotID = dr.PlotID;
            si.Offset = dr.Offset;
            si.Version = SliceInfo.SliceInfoVersion;
            return si;
        }

        /// <summary>
        /// One property write on a row ripples through here, provided the row reports its property
        /// changes. Editing Offset or Mode rewrites Pinned. Pinned rewrites UPrice through
        /// GetPrice. UPrice raises OnSliceMoved and OnCalculateSlice. The row ends with label,
        /// price and calculations all up to date.
        /// </summary>
        void LstSlices_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                ISliceDataRow sdr = this.Slices[e.NewIndex];
                // OnCalculateSlice runs before OnNewSlice, so new-slice listeners see a row that
                // has already been sent for calculation.
                if (OnCalculateSlice != null) OnCalculateSlice(this, sdr);
                if (OnNewSlice != null) OnNewSlice(this, sdr);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                if (OnSliceRemoved != null)
                    OnSliceRemoved(this, e.NewIndex);
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.PropertyDescriptor.Name == "UPrice")
                {
                    ISliceDataRow dr = this.Slices[e.NewIndex];
                    if (FirePriceEvent)
                    {
                        if (OnSliceMoved != null)
                            OnSliceMoved(this, e.NewIndex, dr.UPrice);
                    }
                    if (OnCalculateSlice != null)
                        OnCalculateSlice(this, dr);
                }
                else if (e.PropertyDescriptor.Name == "Pinned")
                {
                    ISliceDataRow dr = this.Slices[e.NewIndex];
                    // Pinned stands for a new pricing rule, so the price is recomputed to match
                    // it.
                    dr.UPrice = this.GetPrice(dr);
                }
                else if (e.PropertyDescriptor.Name == "Offset" || e.PropertyDescriptor.Name == "Mode")
                {
                    ISliceDataRow dr = this.Slices[e.NewIndex];
                    dr.Pinned = this.GetPinnedString(dr);
                }
                else if (e.PropertyDescriptor.Name == "PlotID")
                {
                    ISliceDataRow dr = this.Slices[e.NewIndex];
                    if (OnCalculateSlice!= null)
                    
                        OnCalculateSlice(this, dr);
                }
            }
        }

        public BindingList<ISliceDataRow> Slices
        {
            get { return _lstSlices; }
        }

        private double _last;

        public double Last
        {
            get { return _last; }
            set
            {
                // Equality is an exact double comparison, so rewriting the same Last does nothing,
                // while any tiny change reprices.
                if (_last != value)
                {
                    _last = value;
                    this.RecalculatePrices();
                }
            }
        }

        public void RecalculateSlices()
        {
            // Iterates a ToList copy, so a handler that adds or removes rows does not disturb the
            // loop.
            this.Slices.ToList().ForEach(dr =>
                                             {
                                                 if (OnCalculateSlice != null)
                                                     OnCalculateSlice(this, dr);
                                             });
        }

        /// <summary>
        /// ManualPrice slices keep their price and all others are repriced. For example, if Last
        /// becomes 200, a +5% slice becomes 210. Each UPrice write can raise OnSliceMoved and
        /// OnCalculateSlice.
        /// </summary>
        private void RecalculatePrices()
        {
            foreach (var sr in Slices)
            {
                if (sr.Mode != PriceMode.ManualPrice)
                {
                    sr.UPrice = this.GetPrice(sr);
                }
            }
        }

        /// <summary>
        /// Returns null once MaxSlices rows exist. With three slices, the new slice is Percent -10.
        /// </summary>
        public ISliceDataRow AddSlice()
        {
            if (this.Slices.Count >= MaxSlices)
                return null;
            return AddSlice(PriceMode.Percent, (double)PercentOffsets[this.Slices.Count]);
        }

        /// <summary>
        /// Adds a new slice.
        /// </summary>
        /// <param name="pm">The Mode of the Slice</param>
        /// <param name="offset">Different meaning based on PriceMode
        /// Percent  - a percentage of Last, between -15 and 15
        /// Point    - a number of points added to Last
        /// Sigma    - a number between -3 and 3 </param>
        public ISliceDataRow AddSlice(PriceMode pm, double offset)
        {
            if (this.Slices.Count >= MaxSlices)
                return null;

            SliceDataRow dataRow = new SliceDataRow(this, pm, offset);
            this.DoAddSlice(dataRow);
            return dataRow;
        }

        /// <summary>
        /// Pinned and UPrice are filled in before the row joins Slices, so the ItemAdded branch
        /// sees a fully priced row. GetPrice in manual mode returns the row's own UPrice as already
        /// set.
        /// </summary>
        private void DoAddSlice(ISliceDataRow dr)
        {

            dr.Pinned = this.GetPinnedString(dr);
            dr.UPrice = this.GetPrice(dr);
            this.Slices.Add(dr);

        }

        /// <summary>
        /// Turns the slice into a ManualPrice slice fixed at x, with an empty label. Mode, Offset
        /// and Pinned are written while NotificationsOff is true, and UPrice only after it is
        /// cleared. If the row honours that flag, only the price write reaches
        /// LstSlices_ListChanged.
        /// </summary>
        public void MoveSlice(Int32 ind, double x)
        {
            if (ind >= this.Slices.Count)
                return;

            ISliceDataRow sdr = this.Slices[ind];
            sdr.NotificationsOff = true;
            sdr.Mode = PriceMode.ManualPrice;
            sdr.Offset = 0;
            sdr.Pinned = this.GetPinnedString(sdr);
            sdr.NotificationsOff = false;
            sdr.UPrice = x;
        }

        public void RemoveSlice(int index)
        {
            if (index >= this.Slices.Count)
                return;
            // RemoveAt raises ItemDeleted, which becomes OnSliceRemoved with this index.
            this.Slices.RemoveAt(index);
        }

        public void RemoveAllSlices()
        {
            // Always removes from the front, so OnSliceRemoved is raised with index 0 once per
            // slice.
            while (this.Slices.Count > 0)
            {
                this.RemoveSlice(0);
            }

        }

        public void SetSlicePlot(int sliceIndex, int plotIndex)
        {
            if (sliceIndex >= this.Slices.Count)
                return;
            this.Slices[sliceIndex].PlotID = plotIndex;
        }

        /// <summary>
        /// Convert.ToInt32 rounds sigmaOffset to the nearest whole number, halves to even, before
        /// the lookup. For example, -2 reads SDPoints[1] and 1.4 reads SDPoints[3]. Zero or
        /// anything beyond ±3 gives 0.
        /// </summary>
        public double GetExpectedMovePrice(double sigmaOffset)
        {

            double ret = 0;
            switch (Convert.ToInt32(sigmaOffset))
            {
                case -1:
                    ret = this.SDPoints[0];
                    break;
                case -2:
                    ret = this.SDPoints[1];
                    break;
                case -3:
                    ret = this.SDPoints[2];
                    break;
                case 1:
                    ret = this.SDPoints[3];
                    break;
                case 2:
                    ret = this.SDPoints[4];
                    break;
                case 3:
                    ret = this.SDPoints[5];
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Reprices only when some value differs at four decimal places. For example, 101.23451
        /// replacing 101.23449 rounds to 101.2345 both times and triggers nothing. The loop reads
        /// SDPoints at each of arr's positions, so arr must be no longer than the array it
        /// replaces. arr itself becomes SDPoints.
        /// </summary>
        public void SetExpectedMovePrices(double[] arr)
        {

            Boolean changed = false;
            for (Int32 i = 0; i < arr.Length; ++i)
            {
                if (Math.Round(arr[i], 4) != Math.Round(SDPoints[i], 4))
                {
                    changed = true;
                    break;
                }
            }
            this.SDPoints = arr;

            if (changed)
                this.RecalculatePrices();
        }
        /// <summary>
        /// Builds the Pinned label. Manual gives empty text and Last gives "Last". Percent -5 gives
        /// "Last-5%", while a zero offset gives plain "Last". Point 2.5 gives "Last +2.50" and
        /// Sigma 2 gives "+2σ". Percent and sigma offsets are rounded to whole numbers, and an
        /// unknown mode throws.
        /// </summary>
        private String GetPinnedString(ISliceDataRow dr)
        {
            String lastField = "Last";
            String ret;
            switch (dr.Mode)
            {
                case PriceMode.ManualPrice:
                    ret = "";
                    break;
                case PriceMode.Last:
                    ret = lastField;
                    break;
                case PriceMode.Percent:
                    if (dr.Offset == 0)
                    {
                        ret = lastField;
                    }
                    else
                    {
                        ret = lastField + dr.Offset.ToString("+0.;-0.") + "%";
                    }
                    break;
                case PriceMode.Point:
                    ret = string.Format("{0} {1}", lastField, dr.Offset.ToString("+0.00;-0.00"));
                    break;
                case PriceMode.Sigma:
                    ret = string.Format("{0}σ", dr.Offset.ToString("+0.;-0."));
                    break;
                default:
                    throw new NotImplementedException("Invalid Price Type");
            }
            return ret;

        }

        /// <summary>
        /// With Last 100, Percent -5 gives 95, Point 2.5 gives 102.5 and Last gives 100. Sigma
        /// takes its price from SDPoints regardless of Last, and ManualPrice returns the row's
        /// current UPrice.
        /// </summary>
        private double GetPrice(ISliceDataRow dr)
        {
            double dLast = this.Last;
            switch (dr.Mode)
            {
                case PriceMode.ManualPrice:
                    return dr.UPrice;
                case PriceMode.Last:
                    return dLast;
                case PriceMode.Percent:
                    return dLast + (dLast * dr.Offset/100.0);
                case PriceMode.Point:
                    return dLast + (dr.Offset);
                case PriceMode.Sigma:
                    return this.GetExpectedMovePrice(dr.Offset);
                default:
                    throw new NotImplementedException("Invalid Price Type");
            }

        }

    }
}
