/*
 * A data row for one slice, holding underlying price, pricing mode, offset, greeks, PnL, plot
 * settings and color. Every public property keeps its value in the base class through GetValue and
 * SetValue under a string key. The constructors fill in defaults for mode, offset, plot index and
 * color. NotificationsOff is reached only through the ISliceDataRow interface, which forwards it
 * to the base class member.
 */
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using AnalyzerInterface;

namespace EvleLin.Controls.AnalyzeSlicesControl
{
    public class SliceDataRow : NotifyPropertyChangeImpl, INotifyPropertyChanged, ISliceDataRow
    {
        #region constructors
        /// <summary>
        /// Chains to the full constructor, so a row made from just an owner starts in SpotOffset
        /// mode with an offset of 0.
        /// </summary>
        public SliceDataRow(ISliceControlDataModel owner) : this(owner, PriceMode.SpotOffset, 0) { }
        public SliceDataRow(ISliceControlDataModel owner, PriceMode pm, double offset)
        {
            this.owner = owner;
            this.Mode = pm;
            this.Offset = offset;
            this.PlotID = 1; // one based index for our plot list
            // Fully opaque (alpha 255), with red and green at 128 and blue at 0.
            this.Color = Color.FromArgb(255, 128, 128, 0);
        }
        #endregion

        #region public members
        /// <summary>
        /// Each property uses a key string equal to its own name. The type argument given to
        /// GetValue must match the type stored by SetValue under the same key.
        /// </summary>
        public double UPrice { get { return (GetValue<double>("UPrice")); } set { SetValue(value, "UPrice"); } }
        public string Pinned { get { return (GetValue<string>("Pinned")); } set { SetValue(value, "Pinned"); } }
        public PriceMode Mode { get { return (GetValue<PriceMode>("Mode")); } set { SetValue(value, "Mode"); } }
        public double Offset { get { return (GetValue<double>("Offset")); } set { SetValue(value, "Offset"); } }
        public double Delta { get { return (GetValue<double>("Delta")); } set { SetValue(value, "Delta"); } }
        public double Gamma { get { return (GetValue<double>("Gamma")); } set { SetValue(value, "Gamma"); } }
        public bool NE { get { return (GetValue<bool>("NE")); } set { SetValue(value, "NE"); } }
        public int PlotID { get { return (GetValue<int>("PlotID")); } set { SetValue(value, "PlotID"); } }
        public string PlotDesc { get { return (GetValue<string>("PlotDesc")); } set { SetValue(value, "PlotDesc"); } }
        public double PnL { get { return (GetValue<double>("PnL")); } set { SetValue(value, "PnL"); } }
        public double Rho { get { return (GetValue<double>("Rho")); } set { SetValue(value, "Rho"); } }
        public double Theta { get { return (GetValue<double>("Theta")); } set { SetValue(value, "Theta"); } }
        public double TV { get { return (GetValue<double>("TV")); } set { SetValue(value, "TV"); } }
        public double Vega { get { return (GetValue<double>("Vega")); } set { SetValue(value, "Vega"); } }
        public Color Color { get { return (GetValue<Color>("Color")); } set { SetValue(value, "Color"); } }
        #endregion

        #region private members
        private ISliceControlDataModel owner { get; set; }
        /// <summary>
        /// This is an explicit interface implementation, so callers need an ISliceDataRow reference
        /// to toggle notifications. Both accessors pass straight through to the inherited
        /// NotificationsOff.
        /// </summary>
        bool ISliceDataRow.NotificationsOff
        {
            get
            {
                return (NotificationsOff);
            }
            set
            {
                NotificationsOff = value;
            }
        }


        #endregion
    }
}
