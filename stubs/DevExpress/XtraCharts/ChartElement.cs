// Stand-in for DevExpress.XtraCharts (DevExpress can't be had): written from EvleLin's callers, drawn with plain GDI+.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Base of the chart's parts: a change to a part repaints the chart that holds it.
    /// </summary>
    public abstract class ChartElement : ISupportInitialize
    {
        internal ChartElement Owner;

        internal virtual ChartControl Chart
        {
            get { return Owner?.Chart; }
        }

        internal void Changed()
        {
            Chart?.OnElementChanged();
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }

        protected T Own<T>(T element) where T : ChartElement
        {
            if (element != null)
                element.Owner = this;
            return element;
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        /// <summary>
        /// An axis value as a double: dates as OLE dates.
        /// </summary>
        internal static double ToInternal(object value)
        {
            return value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A designer-serialized axis value: a number, else a date (invariant culture).
        /// </summary>
        internal static object ParseValue(string s)
        {
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The chart's lists (series, points, constant lines, strips, annotations, labels): adding or removing repaints.
    /// </summary>
    public class ChartCollection<T> : Collection<T>
    {
        private readonly ChartElement _owner;

        internal ChartCollection(ChartElement owner)
        {
            _owner = owner;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
                Add(item);
        }

        // Painting is deferred to the next WM_PAINT anyway.
        public void BeginUpdate() { }

        public void EndUpdate() { }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Attach(item);
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Attach(item);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _owner.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _owner.Changed();
        }

        private void Attach(T item)
        {
            var element = item as ChartElement;
            if (element != null)
                element.Owner = _owner;
            _owner.Changed();
        }
    }
}
