using System.ComponentModel;
using System.Drawing;
using System.IO;
using AnalyzerInterface;

namespace EvleLin.Controls.AnalyzeSlicesControl
{
    public delegate void OnSliceEventHandler(object sender, ISliceDataRow row);
    public delegate void OnSliceRemovedEventHandler(object sender, int index);
    public delegate void OnPriceChangingEventHandler(object sender, int index, double price);
    public delegate void OnBatchRowChangeEventHandler(object sender, bool batch);

    /// <summary>
    /// The slices of the P&amp;L analysis, as SlicesSerializer keeps them.
    /// </summary>
    public interface ISliceControlDataModel
    {
        bool ToStream(Stream stream);
        void FromStream(Stream stream);
        void ResetToDefault();
    }

    /// <summary>
    /// One slice: an underlying price, how it follows the last price, and the values calculated there.
    /// </summary>
    public interface ISliceDataRow : INotifyPropertyChanged
    {
        double UPrice { get; set; }
        string Pinned { get; set; }
        PriceMode Mode { get; set; }
        double Offset { get; set; }
        int PlotID { get; set; }
        string PlotDesc { get; set; }
        Color Color { get; set; }
        double TV { get; set; }
        double PnL { get; set; }
        bool NE { get; set; }
        double Delta { get; set; }
        double Gamma { get; set; }
        double Theta { get; set; }
        double Vega { get; set; }
        double Rho { get; set; }
        bool NotificationsOff { get; set; }
    }
}
