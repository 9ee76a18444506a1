using System;
using System.Drawing;

namespace AnalyzerInterface
{
    public delegate void OnShiftEventHandler(object sender, double fraction);

    public delegate void OnSliceXMovedEventHandler(object sender, OnSliceXMovedEventArgs e);

    /// <summary>
    /// A slice line dragged to a new X (underlying price).
    /// </summary>
    public class OnSliceXMovedEventArgs : EventArgs
    {
        public OnSliceXMovedEventArgs(int sliceIndex, double x)
        {
            SliceIndex = sliceIndex;
            X = x;
        }

        public int SliceIndex { get; private set; }
        public double X { get; private set; }
    }

    /// <summary>
    /// The P&amp;L curves of a graph: Sets curves of Points points each, linearized (index = set * Points + point);
    /// ZData holds the OA date of each point.
    /// </summary>
    public class GraphData
    {
        public int Sets { get; set; }
        public int Points { get; set; }
        public double[] XData { get; set; }
        public double[] YData { get; set; }
        public double[] ZData { get; set; }
    }

    /// <summary>
    /// The P&amp;L chart as the host sees it.
    /// </summary>
    public interface InterfaceChartControl
    {
        /// <summary>a slice line was dragged</summary>
        event OnSliceXMovedEventHandler OnSliceXMoved;
        /// <summary>the graph was panned by a fraction of its width</summary>
        event OnShiftEventHandler OnGraphShift;
        /// <summary>the X axis was dragged (zoom) by a fraction of the graph width</summary>
        event OnShiftEventHandler OnXAxisShift;

        int NumPlots { get; }
        int NumVisiblePlots { get; }
        bool HasData { get; }

        void SetGraphData(GraphData gdata, DateTime EndDate);
        void ClearData();
        void SetXAxisTitle(string s);
        void SetYAxisTitle(string s);
        void SetPlotColor(int plot, Color clr);
        void AddProbabilityShadeITM(double left, double right);
        void AddProbabilityShadeOTM(double left, double right);
        void ClearProbabilityShade();
        void SetProbabilityLabelText(int ind, string text);
        void ResetProbabilityLabels();
        object AddSliceLine(double X, Color clr);
        void RemoveSliceLine(object o);
        void RemoveSliceLine(int index);
        void MoveSliceLine(int index, double X);
    }
}
