using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AnalyzerInterface;
using MarketDataEngine;
using OptionsCache;

namespace EvleLin
{
    /// <summary>
    /// Straddle options spread : buy calls, buy puts, sell calls, or sell puts
    /// </summary>
    public class Straddle : SpreadHandlerBase
    {
        public new static readonly string Name = MarketDataEngine.StandardSpreads.Straddle.Name;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ds"></param>
        public Straddle(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet) : base(ds, instrumentDataSet)
        {
            _stspread = new MarketDataEngine.StandardSpreads.Straddle();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public override bool CanEditValue(DataRow Row, DataColumn col)
        {
            // Only leg rows are restricted: the first leg is editable and the second follows it
            // through OnValueChanged. Position rows are always editable.
            if (Row.Table == dataSet.Legs)
            {
                int LegIn = dataSet.GetLegIndex(Row as PositionsControlDataSet.LegsRow);

                //not found
                if (LegIn == -1)
                {
                    return false;
                }

                //allow editing of only first leg 
                if (LegIn > 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="col"></param>
        protected override void OnValueChanged(DataRow Row, DataColumn col)
        {
            //get all legs
            PositionsControlDataSet.LegsRow[] lRows = dataSet.GetPositionLegRows(Row);
            // Changes are mirrored only when the position has exactly NumLegs legs; the code below
            // reads lRows[0] and lRows[1].
            if (lRows.Length != NumLegs)
            {
                return;
            }

            //edit exiration of the first leg
            if (col == dataSet.Legs.EXPIRATIONColumn)
            {
                //copy
                foreach (var l in lRows)
                {
                    if (l == Row)
                    {
                        continue;
                    }

                    // Expiration is copied from the edited row to every other leg, whichever leg
                    // was edited.
                    l[col] = Row[col];
                }
            }
            //edit side 
            else if (col == dataSet.Legs.SIDEColumn)
            {
                // Side decides the sign and quantity keeps its magnitude: QTY -3 with SIDE 1
                // becomes 3. The second leg copies both.
                lRows[0].QTY = Math.Abs(lRows[0].QTY) * Math.Sign(lRows[0].SIDE);
                lRows[1].QTY = lRows[0].QTY;
                lRows[1].SIDE = lRows[0].SIDE;
            }
            else if (col == dataSet.Legs.QTYColumn)
            {
                lRows[1].QTY = lRows[0].QTY;

                // Side follows the sign of quantity, and a zero quantity sets both sides to 0.
                if (lRows[0].QTY != 0)
                {
                    lRows[0].SIDE = Math.Sign(lRows[0].QTY);
                    lRows[1].SIDE = lRows[0].SIDE;
                }
                else
                {
                    lRows[0].SIDE = 0;
                    lRows[1].SIDE = 0;
                }
            }
            //edit strike of the first leg
            else if (col == dataSet.Legs.STRIKEColumn)
            {
                //copy
                lRows[1].STRIKE = lRows[0].STRIKE;
            }
            //edit option type
            else if (col == dataSet.Legs.OTYPEColumn)
            {
                // The second leg always takes the opposite type; any other value leaves it
                // unchanged.
                if (lRows[0].OTYPE == (int)OptionType.Put)
                {
                    lRows[1].OTYPE = (int)OptionType.Call;
                }
                else if (lRows[0].OTYPE == (int)OptionType.Call)
                {
                    lRows[1].OTYPE = (int)OptionType.Put;
                }
            }
        }

        /// <summary>
        /// query spread
        /// </summary>
        /// <param name="SortedCache"></param>
        /// <param name="GroupIndex"></param>
        /// <param name="LegIndex"></param>
        /// <param name="bLong"></param>
        /// <param name="SpreadWidth"></param>
        /// <returns></returns>
        public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong,
                                   int ExpWidth,
                                   int StrikeWidth)
        {
            // Precondition: the group is sorted by strike, then option type, so each put sits
            // directly before the call at its strike.
            var group = SortedCache[GroupIndex];

            int Push = LegIndex;
            int CallIt = -1;
            int PutIt = -1;

            //figure put/call instruments
            if (group[Push].OptType.Value == OptionType.Put)
            {
                PutIt = Push;   //put
                CallIt = PutIt + 1;
            }
            else if (group[Push].OptType.Value == OptionType.Call)
            {
                CallIt = Push;    //call
                // If the base leg is neither put nor call, both indices stay -1 and the bounds
                // check returns null.
                PutIt = CallIt - 1;
            }

            //check bounds
            if (PutIt < 0 || PutIt >= group.Length)
            {
                return null;    //out of bounds
            }
            if (CallIt < 0 || CallIt >= group.Length)
            {
                return null;    //out of bounds
            }

            IInstrument lPut = group[PutIt];
            IInstrument lCall = group[CallIt];

            // Legs are call first, then put, both with the same signed quantity.
            ISpread spread = new Spread(SpreadName);

            //create basic spread - first leg is a call, second is a put
            spread.Legs.Add(new Spread.Leg(lCall, bLong ? 1 : -1));
            spread.Legs.Add(new Spread.Leg(lPut, bLong ? 1 : -1));
            spread.Side = bLong ? Side.Long : Side.Short;

            return spread;
        }
        
        /// <summary>
        /// build rect array of long spreads
        /// </summary>
        /// <param name="bLong"></param>
        /// <param name="SpreadWidth"></param>
        /// <returns></returns>
        public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, 
            IInstrumentFilter filter, int ExpWidth)
        {
            //check build direction
            int lng = bLong ? 1 : -1;

            var group = QueryOptionsInExpirationsGroups(underlier, filter);
            var spreads = new List<IPutCallSpreads>();

            //copy instruments array
            foreach (var instruments in group)
            {
                // sort by bottom option
                var arr = instruments.OrderBy(x => x, new StrikeComparer()).ToArray();
                
                // Instruments are paired two at a time after sorting, so each strike is expected
                // to contribute exactly one pair. An odd trailing instrument is dropped.
                for (var i = 0; i + 1 < arr.Length; i += 2)
                {
                    // create straddle for the put/call strikes
                    IPutCallSpreads spread = new PutCallSpreads();

                    // Put and Call hold the same two legs in swapped order, so Put.Legs[0] is
                    // arr[i], which the proximity filter groups and compares strikes on.
                    spread.Put.Legs.Add(new Spread.Leg(arr[i], lng));
                    spread.Call.Legs.Add(new Spread.Leg(arr[i + 1], lng));
                    spread.Put.Legs.Add(new Spread.Leg(arr[i + 1], lng));
                    spread.Call.Legs.Add(new Spread.Leg(arr[i], lng));

                    spread.Put.Name = spread.Call.Name = SpreadName;
                    spread.Put.Side = spread.Call.Side = bLong ? Side.Long : Side.Short;

                    spreads.Add(spread);
                }
            }

            return spreads;
        }
    }
}
