/*
 * Defines six fixed two-leg ratio spreads on top of Ratios. Each supplies its leg ratios and
 * reports the name of its MarketDataEngine.StandardSpreads counterpart. After the base constructor
 * takes the data sets, each constructor sets the inherited _stspread to a new instance of that
 * counterpart. The Bksprd classes put the negative ratio on the first leg; the RatioSprd classes
 * put it on the second.
 */
using AnalyzerInterface;
using StandardSpreads = MarketDataEngine.StandardSpreads;

namespace EvleLin
{
    /// <summary>
    /// Ratios -1 on the first leg and 2 on the second.
    /// </summary>
    public class RatiosBksprd1x2 : Ratios
    {
        protected override int[] LegRatios
        {
            // A new array is built on every read, so a caller that changes it does not affect
            // later reads.
            get { return new int[] { -1, 2 }; }
        }
        public override string SpreadName
        {
            get { return Name; }
        }
        /// <summary>
        /// Set once at type initialization from the standard spread, so SpreadName always matches
        /// that spread's name.
        /// </summary>
        public readonly static string Name = StandardSpreads.RatiosBksprd1x2.Name;
        public RatiosBksprd1x2(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.RatiosBksprd1x2();
        }
    }

    /// <summary>
    /// Same shape as RatiosBksprd1x2, with ratios -1 and 3.
    /// </summary>
    public class RatiosBksprd1x3 : Ratios
    {
        protected override int[] LegRatios
        {
            get { return new int[] { -1, 3 }; }
        }
        public override string SpreadName
        {
            get { return Name; }
        }
        public readonly static string Name = StandardSpreads.RatiosBksprd1x3.Name;
        public RatiosBksprd1x3(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.RatiosBksprd1x3();
        }
    }

    /// <summary>
    /// Same shape, with ratios -2 and 3.
    /// </summary>
    public class RatiosBksprd2x3 : Ratios
    {
        protected override int[] LegRatios
        {
            get { return new int[] { -2, 3 }; }
        }
        public override string SpreadName
        {
            get { return Name; }
        }
        public readonly static string Name = StandardSpreads.RatiosBksprd2x3.Name;
        public RatiosBksprd2x3(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.RatiosBksprd2x3();
        }
    }

    /// <summary>
    /// The signs are reversed from the Bksprd classes: 1 on the first leg, -2 on the second.
    /// </summary>
    public class RatioSprd1x2 : Ratios
    {
        protected override int[] LegRatios
        {
            get { return new int[] { 1, -2 }; }
        }
        public override string SpreadName
        {
            get { return Name; }
        }
        public readonly static string Name = StandardSpreads.RatioSprd1x2.Name;
        public RatioSprd1x2(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.RatioSprd1x2();
        }
    }

    /// <summary>
    /// Ratios 2 on the first leg and -3 on the second.
    /// </summary>
    public class RatioSprd2x3 : Ratios
    {
        protected override int[] LegRatios
        {
            get { return new int[] { 2, -3 }; }
        }
        public override string SpreadName
        {
            get { return Name; }
        }
        public readonly static string Name = StandardSpreads.RatioSprd2x3.Name;
        public RatioSprd2x3(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.RatioSprd2x3();
        }
    }

    /// <summary>
    /// Ratios 1 on the first leg and -3 on the second.
    /// </summary>
    public class RatioSprd1x3 : Ratios
    {
        protected override int[] LegRatios
        {
            get { return new int[] { 1, -3 }; }
        }
        public override string SpreadName
        {
            get { return Name; }
        }
        public readonly static string Name = StandardSpreads.RatioSprd1x3.Name;
        public RatioSprd1x3(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
            : base(ds, instrumentDataSet)
        {
            _stspread = new StandardSpreads.RatioSprd1x3();
        }
    }
}
