/*
 * Registers an ordered set of spread handlers and routes each spread operation to one of them. A
 * handler is chosen either by spread name or by asking each handler in turn whether it accepts a
 * data row. Name lookups ignore case and return the first match; row lookups read the spread type
 * column of the row's position. Spread queries run through the chosen handler and are then cut
 * down by SpreadProximityFilter to a window of expirations and strikes around the underlying's
 * last price, and an empty result sets the message returned by GetLastError. Grid edits, choice
 * lists and editability checks go to the handler named by the row's spread type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using AnalyzerInterface;
using System.Windows.Forms;
using MarketDataEngine;
using EvleLin.Controls.RealPositionsControl;
using OptionsCache;

namespace EvleLin
{
    /// <summary>
    /// common spread manager for different spread controls
    /// </summary>
    public class SpreadsManager : ISpreadBuilder
    {
        /// <summary>
        /// Message from the last QuerySpreads call that found no spreads; cleared at the start of
        /// each query that finds a handler.
        /// </summary>
        protected string lastError;

        /// <summary>
        /// Registration order matters: FindHandler returns the first handler whose IsValidSpread
        /// accepts a row, and GetHandlers and GetSupportedSpreads keep this order.
        /// </summary>
        protected List<SpreadHandlerBase> listHandlers;
        protected PositionsControlDataSet dataSet;
        protected IInstrumentsDataSet instrumentDataSet;

        //constructor
        public SpreadsManager (PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
        {
            dataSet = ds;

            this.instrumentDataSet = instrumentDataSet;

            try
            {
                listHandlers = new List<SpreadHandlerBase>();

                //register spread handlers
                listHandlers.Add(new Single(dataSet, instrumentDataSet));
                // Every handler shares the same positions and instruments data sets, so edits made
                // by one handler are seen by all the others.
                listHandlers.Add(new Vertical(dataSet, instrumentDataSet));
                listHandlers.Add(new RatiosBksprd1x2(dataSet, instrumentDataSet));
                listHandlers.Add(new RatiosBksprd1x3(dataSet, instrumentDataSet));
                listHandlers.Add(new RatiosBksprd2x3(dataSet, instrumentDataSet));
                listHandlers.Add(new RatioSprd1x2(dataSet, instrumentDataSet));
                listHandlers.Add(new RatioSprd1x3(dataSet, instrumentDataSet));
                listHandlers.Add(new RatioSprd2x3(dataSet, instrumentDataSet));
                listHandlers.Add(new Calendar(dataSet, instrumentDataSet));
                listHandlers.Add(new Diagonal(dataSet, instrumentDataSet));
                listHandlers.Add(new Straddle(dataSet, instrumentDataSet));
                listHandlers.Add(new Strangle(dataSet, instrumentDataSet));
                listHandlers.Add(new CoveredStock(dataSet, instrumentDataSet));
                listHandlers.Add(new Collar(dataSet, instrumentDataSet));
                listHandlers.Add(new Butterfly(dataSet, instrumentDataSet));
                listHandlers.Add(new Condor(dataSet, instrumentDataSet));
                listHandlers.Add(new IronButterfly(dataSet, instrumentDataSet));
                listHandlers.Add(new IronCondor(dataSet, instrumentDataSet));
                listHandlers.Add(new Combo(dataSet, instrumentDataSet));
                listHandlers.Add(new Equity(dataSet, instrumentDataSet));
                listHandlers.Add(new Future(dataSet, instrumentDataSet));
            }
            finally
            {
                // Custom is added in the finally block, so it is always the last handler, and
                // row-based lookups reach it only after every earlier handler has declined.
                listHandlers.Add(new Custom(dataSet, instrumentDataSet));
            }
        }

        /// <summary>
        /// build spread from cached options groups
        /// </summary>
        /// <param name="SortedCache"></param>
        /// <param name="GroupIndex"></param>
        /// <param name="LegIndex"></param>
        /// <param name="bLong"></param>
        /// <param name="SpreadWidth"></param>
        /// <param name="ExpWidth"></param>
        /// <param name="StrikeWidth"></param>
        /// <returns></returns>
        private ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, string name,
                                    int ExpWidth, int StrikeWidth)
        {
            // find spread handler by spread name
            var handler = FindHandlerBySpreadName(name);
            // An unknown or null name gives a null spread, and CreateSpreadLinks stores that null
            // as the link's Tag.
            if (handler == null)
            {
                return null;
            }

            // The cache position of the base leg is passed through unchanged, so each handler
            // builds its own legs around that one instrument.
            return handler.BuildSpread(SortedCache, GroupIndex, LegIndex, bLong, 
                ExpWidth, StrikeWidth);
        }

        /// <summary>
        /// find option leg in the cache
        /// </summary>
        /// <param name="SortedCache"></param>
        /// <param name="BaseSpread"></param>
        /// <param name="GroupIndex"></param>
        /// <param name="LegIndex"></param>
        /// <returns></returns>
        private bool FindBaseLeg(IInstrument[][] SortedCache, ISpread BaseSpread, out int GroupIndex, out int LegIndex)
        {
            // Picks one option leg of the base spread to act as an anchor, and reports its group
            // and index within the expiration-grouped cache.
            IInstrument BaseLeg;

            // try to find the first option leg
            var baseOptionLegs = BaseSpread.Legs.Select(l => l.DataRow).Where(i => i.IsOption()).ToArray();

            // Both outputs are -1 whenever the method returns false, so callers must check the
            // result before using them.
            GroupIndex = -1;
            LegIndex = -1;

            // Spreads made only of stock or futures legs have no option to anchor on, so no links
            // can be built for them.
            if (baseOptionLegs.Length == 0)
                return false;

            // One- and two-leg option spreads anchor on their first option leg; three or more
            // anchor on the second. For example, the three option legs of a butterfly anchor on
            // the second leg.
            if (baseOptionLegs.Length <= 2)
            {
                BaseLeg = baseOptionLegs[0];
            }
            else
            {
                BaseLeg = baseOptionLegs[1];
            }

            for (int i = 0; i < SortedCache.Length; i++)
            {
                // Instruments are matched with ==, which on an interface type compares references,
                // so the leg must be the same object that the cache holds.
                int Ind = SortedCache[i].FindIndex(l => l == BaseLeg);

                // The first group that contains the leg wins, and the search stops there.
                if (Ind != -1)
                {
                    GroupIndex = i;
                    LegIndex = Ind;

                    return true;
                }
            }

            // instrument not found
            return false;
        }

        /// <summary>
        /// query sorted cache
        /// </summary>
        /// <param name="underlier"></param>
        /// <param name="filter"></param>
        public IInstrument[][] GetSortedCache(string underlier, IInstrumentFilter filter)
        {
            // get groups for general filtering
            var cacheEqOptionsChainOrderByStrike = instrumentDataSet.Instruments.QueryOptionsInExpirationsGroups(underlier, filter)
                .Select(g => g.ToArray())
                .ToArray();

            // The outer array holds one entry per group that the query returns, and the inner
            // array holds that group's instruments in query order.
            return cacheEqOptionsChainOrderByStrike;
        }

        /// <summary>
        /// create slinks based on query base spread
        /// </summary>
        /// <param name="BaseSpread"></param>
        /// <returns></returns>
        public Slink[] CreateSpreadLinks(ISpread BaseSpread)
        {
            // A spread with no resolvable underlying gives null rather than an empty array.
            var underlying = BaseSpread.GetUnderlying();
            if (underlying == null)
            {
                return null;
            }

            // query data cache, sorted by EXPIRATION + STRIKE + OTYPE
            var cacheEqOptionsChainOrderByStrike = GetSortedCache(underlying.Symbol.Value, new OptionsCache.EmptyFilter());

            //find an instrument in the cache for which Exp and Root is filled
            int g, l;
            // The base spread must contain an option leg that exists in this underlier's
            // unfiltered cache; if it does not, no links are made.
            if (!FindBaseLeg(cacheEqOptionsChainOrderByStrike, BaseSpread, out g, out l))
            {
                return null;
            }

            // create links based of supported spread names
            var links = new List<Slink>();
            // Builds one link for each standard spread. Every link is built long and uses the
            // manager's current ExpirationWidth and SpreadWidth, not values passed in by the
            // caller.
            foreach (var spreadLink in GetSupportedSpreads())
            {
                var link = new Slink();
                link.LinkName = spreadLink.LinkName;
                link.Tag = BuildSpread(cacheEqOptionsChainOrderByStrike, g, l, true, spreadLink.SpreadName,
                                       ExpirationWidth, SpreadWidth);

                links.Add(link);
            }

            return links.ToArray();
        }

        /// <summary>
        /// get list of all supported spread names
        /// </summary>
        /// <returns></returns>
        public ISpreadMenuLink[] GetSupportedSpreads()
        {
            var listLinks = new List<ISpreadMenuLink>();

            // Handlers that are not standard spreads, whatever they are, are left out of both the
            // menu and CreateSpreadLinks.
            foreach (var handler in listHandlers)
            {
                if (!handler.StandardSpread)
                {
                    continue;
                }

                listLinks.Add(new SpreadMenuLink
                {
                    LinkName = handler.HandlerName,
                    SpreadName = handler.SpreadName
                });
            }

            return listLinks.ToArray();
        }

        /// <summary>
        /// check if the spread is multi-strike one
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool ISpreadBuilder.IsMultiStrike(string name)
        {
            //find spread handler
            var handler = FindHandlerBySpreadName(name);
            // Unknown names are reported as single-strike instead of raising an error.
            if (handler == null)
            {
                return false;
            }

            return handler.IsMultiStrike;
        }

        /// <summary>
        /// check if the spread is multi-expiration one
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool ISpreadBuilder.IsMultiExpiration(string name)
        {
            //find spread handler
            var handler = FindHandlerBySpreadName(name);
            // Unknown names are reported as single-expiration.
            if (handler == null)
            {
                return false;
            }

            return handler.IsMultiExpiration;
        }

        /// <summary>
        /// width of the strike
        /// </summary>
        public int SpreadWidth
        {
            get
            {
                // Starts at 1 and is passed to handlers as the strike width when links are built.
                return m_spreadWidth;
            }
            set
            {
                m_spreadWidth = value;
            }
        }

        /// <summary>
        /// Width of the expiration group
        /// </summary>
        public int ExpirationWidth
        {
            get
            {
                // Starts at 1 and is passed to handlers as the expiration width when links are
                // built.
                return m_expirationWidth;
            }
            set
            {
                m_expirationWidth = value;
            }
        }

        /// <summary>
        /// query spreads by options cache, spread name, 
        /// and default strike and expiration distance
        /// </summary>
        IEnumerable<IPutCallSpreads> ISpreadBuilder.QuerySpreads(bool bLong, int SpreadWidth, string name, string underlier, IInstrumentFilter filter, int ExpWidth,
            int StikeProximityBelow,
            int StrikeProximityAbove,
            int ExpProximity)
        {
            //find spread handler
            var handler = FindHandlerBySpreadName(name);
            // With an unknown name the method returns null and leaves lastError as it was from the
            // previous query.
            if (handler == null)
            {
                return null;
            }
            
            // Cleared here so that GetLastError reflects only this query.
            lastError = null;

            var spreads = handler.QuerySpreads(bLong, SpreadWidth, underlier, filter, ExpWidth);
            // Empty or null results skip the proximity filter and are returned as they are, once
            // the reason has been recorded.
            if (spreads == null || spreads.Count() == 0)
            {
                SetErrorString(underlier, handler, filter);
                return spreads;
            }

            // The two strike counts and the expiration count are applied per expiration group, as
            // Filter shows.
            var proximityFilter = new SpreadProximityFilter(StikeProximityBelow, StrikeProximityAbove, ExpProximity);
            return proximityFilter.Filter(spreads);
        }

        /// <summary>
        /// Trims handler results to the first N expiration groups, and within each group to a
        /// strike window around the underlying's last price.
        /// </summary>
        internal class SpreadProximityFilter
        {
            private int StrikesProximityBelow { get; set; }
            private int StrikesProximityAbove { get; set; } 
            private int ExpirationsProximity { get; set; } 

            public SpreadProximityFilter(int strikesProximityBelow, int strikesProximityAbove, int expirationsProximity)
            {
                this.StrikesProximityBelow = strikesProximityBelow;
                this.StrikesProximityAbove = strikesProximityAbove;
                this.ExpirationsProximity = expirationsProximity;
            }

            /// <summary>
            /// Lazily evaluated: the grouping and the per-group trimming run when the result is
            /// enumerated.
            /// </summary>
            public IEnumerable<IPutCallSpreads> Filter(IEnumerable<IPutCallSpreads> allSpreads)
            {
                // Spreads are keyed by the first put leg's underlying, expiration, contract size,
                // root, deliverable and expiration style and type, so non-standard deliverables or
                // roots form separate groups. GroupBy orders groups by first appearance, so Take
                // keeps the first ExpirationsProximity groups in the handler's order. For example,
                // a value of 3 keeps three groups, and 0 or a negative value keeps none.
                return allSpreads.
                    GroupBy(pcSpread => new
                    {
                        // per underlying key
                        Underlying = pcSpread.Put.Legs[0].DataRow.UnderlyingSymbol.Value, 
                        pcSpread.Put.Legs[0].DataRow.Expiration.Value,
                        ContractSize = pcSpread.Put.Legs[0].DataRow.ContractSize.Value,
                        Root = pcSpread.Put.Legs[0].DataRow.Root.Value,
                        Deliverable = pcSpread.Put.Legs[0].DataRow.Deliverable.Value,
                        ExpirStyle = pcSpread.Put.Legs[0].DataRow.ExpirStyle.Value,
                        ExpirType = pcSpread.Put.Legs[0].DataRow.ExpirType.Value
					})
                    .Take(ExpirationsProximity)
                    .SelectMany(group => filterGroup(group, group.Key.Underlying));
            }

            /// <summary>
            /// Keeps up to StrikesProximityBelow spreads at or below the underlying price and then
            /// up to StrikesProximityAbove spreads after them. The count assumes the group is
            /// ordered by ascending strike.
            /// </summary>
            private IEnumerable<IPutCallSpreads> filterGroup(IEnumerable<IPutCallSpreads> group, string Underlying)
            {
                if (group.Count() == 0)
                {
                    return group;
                }

                // Groups with no underlying symbol, or whose underlying cannot be resolved, are
                // returned whole.
                if (String.IsNullOrEmpty(Underlying))
                {
                    return group;
                }

                var u = group.First().Put.Legs[0].DataRow.GetUnderlying();
                if (u == null)
                {
                    return group;
                }

                // The last traded price of the underlying is the pivot that splits the group into
                // below and above.
                var uPrice = u.Last.Value;

                // A spread counts as below when its first put leg's strike is at or below the
                // pivot, so a strike equal to the price falls on the below side.
                var below = group.Where(pcSpread => pcSpread.Put.Legs[0].DataRow.Strike.Value <= uPrice);
                var len = below.Count();
                // bIndex is the smaller of the below count and the requested number of below
                // strikes.
                var bIndex = len > StrikesProximityBelow ?
                    StrikesProximityBelow :
                    len;

                // Skipping len - bIndex drops the below strikes that lie farthest away. Example:
                // 10 spreads, 6 below, StrikesProximityBelow 2 and StrikesProximityAbove 3 give
                // bIndex 2, skip 4, take 5, which keeps spreads 4 to 8. With only 1 spread below,
                // bIndex is 1, skip is 0 and take is 4.
                return group.
                    Skip(len - bIndex).
                    Take(bIndex + StrikesProximityAbove);
            }
        }

        /// <summary>
        /// width of the strike
        /// </summary>
        private int m_spreadWidth = 1;

        /// <summary>
        /// width of the expiration group
        /// </summary>
        private int m_expirationWidth = 1;

        /// <summary>
        /// equity quantity increment
        /// </summary>
        int eqQtyInc = 100;
        /// <summary>
        /// Starts at 100. ValueChoiceList uses it to scale the quantity step for equity rows.
        /// </summary>
        public int EquityQuantityInc
        {
            get
            {
                return eqQtyInc;
            }
            set
            {
                eqQtyInc = value;
            }
        }

        /// <summary>
        /// option quantity increment
        /// </summary>
        public int opQtyInc { get; set; }
        /// <summary>
        /// Returns the same backing value as opQtyInc. ValueChoiceList uses it to scale the
        /// quantity step for option rows.
        /// </summary>
        public int OptionQuantityInc
        {
            get
            {
                return opQtyInc;
            }
            set
            {
                opQtyInc = value;
            }
        }

        /// <summary>
        /// option quantity absolute value or size increment/decrement
        /// </summary>
        public bool IsOptionIncAbs { get; set; }

        /// <summary>
        /// equity quantity absolute value or size increment/decrement
        /// </summary>
        public bool IsEquityIncAbs { get; set; }

        /// <summary>
        /// set the error string for a query that found no spreads
        /// </summary>
        private void SetErrorString(string underlier, SpreadHandlerBase handler, IInstrumentFilter filter)
        {
            // Checks run from the broadest cause to the narrowest. First comes whether the
            // underlier has any options at all, ignoring the user's filter.
            if (handler.QueryOptionsInExpirationsGroups(underlier, new OptionsCache.EmptyFilter()).Count() == 0)
            {
                lastError = String.Format("{0} : does not have options", underlier);
                return;
            }

            // Options exist but the user's filter removes all of them.
            if (handler.QueryOptionsInExpirationsGroups(underlier, filter).Count() == 0)
            {
                lastError = "Check option type filter in settings";
                return;
            }

            // From here the options pass the filter, so the failure is blamed on the handler's
            // strike or expiration width. A handler that is neither multi-strike nor
            // multi-expiration leaves lastError null.
            if (handler.IsMultiStrike && handler.IsMultiExpiration)
            {
                lastError = "Cannot build spreads with the currently selected strike or expiration interval";
                return;
            }

            if (handler.IsMultiStrike)
            {
                lastError = "Cannot build spreads with the currently selected strike interval";
                return;
            }

            if (handler.IsMultiExpiration)
            {
                lastError = "Cannot build spreads with the currently selected expiration interval";
                return;
            }
        }

        /// <summary>
        /// refresh all spread rows
        /// </summary>
        public void RefreshData()
        {
            //iterate all rows
            foreach (DataRow Row in dataSet.Positions.Rows)
            {
                //trigger event
                var e = new DataColumnChangeEventArgs(Row, dataSet.Positions.SPREADTYPEColumn,
                                                    Row[dataSet.Positions.SPREADTYPEColumn]);

                // Fires a synthetic spread-type change that carries the row's current value, so
                // each row's handler recomputes through ValueChanged without any data changing.
                // Rows whose spread type matches no handler are skipped quietly.
                OnColumnChanged(Row.Table, e);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public virtual object[] ValueChoiceList(DataRow Row, DataColumn col)
        {
            // For the spread type column the list is the union of choices from every handler that
            // accepts the row. For any other column only the row's own handler answers.
            var choiceValues = new List<object>();

            //check for spread names first
            if (col == dataSet.Positions.SPREADTYPEColumn)
            {
                // Choices are appended in handler registration order, and duplicates between
                // handlers are kept.
                var handlers = GetHandlers(Row);

                //append values one by one
                foreach (var handler in handlers)
                {
                    //query values
                    object[] values = handler.GetValueChoiceList(Row, col);
                    if (values == null)
                    {
                        continue;
                    }

                    choiceValues.AddRange(values);
                }
            }
            else
            {
                //find spread handler
                SpreadHandlerBase handler = FindHandlerBySpreadName(Row);
                // Non-spread-type columns need a handler found from the row's spread type; without
                // one the result is null, not an empty array.
                if (handler == null)
                {
                    return null;
                }

                //query values
                object[] values = handler.GetValueChoiceList(Row, col);
                if (values != null)
                {
                    choiceValues.AddRange(values);
                }

                // increment quantity
                if (col == dataSet.Legs.QTYColumn &&
                    choiceValues.Count > 2 &&
                    choiceValues[2] is int)
                {
                    // Size is the notional of one unit, computed as the absolute ask times the
                    // first leg's contract size. It stays 0 unless the handler has one leg and the
                    // position's Ask is an NVP with a value, and in that case the relative scaling
                    // below is skipped.
                    double Size = 0;

                    //get quantity of the shares if absolute value is turned off
                    if (!IsEquityIncAbs || !IsOptionIncAbs)
                    {
                        // Only needed when at least one of the equity or option increments is
                        // relative rather than absolute.
                        var pRow = dataSet.GetPositionRow(Row);
                        if (pRow != null)
                        {
                            // single ask price
                            if (handler.NumLegs == 1)
                            {
                                var lRows = dataSet.GetPositionLegRows(Row);
                                if (pRow.Ask is NVP)
                                {
                                    var val = ((NVP)pRow.Ask).Value;
                                    if (val != null && lRows != null)
                                    {
                                        // Example: ask 2.5 with contract size 100 gives Size 250.
                                        Size = Math.Abs((double)val) * lRows[0].CNTRSIZE;
                                    }
                                }
                            }
                        }   
                    }

                    // spreads
                    //correct the return value
                    if (handler as Equity != null)
                    {
                        // apply the quantity increment for the equity
                        if (IsEquityIncAbs)
                        {
                            // In absolute mode the step is multiplied by the increment: a step of
                            // 1 with increment 100 becomes 100.
                            choiceValues[2] = (int)choiceValues[2] * EquityQuantityInc;
                        }
                        else
                        {
                            //calculate the qty for the shares
                            if(handler.NumLegs == 1 && Size > 0)
                            {
                                // In relative mode the step becomes the number of units that fit
                                // in the increment, truncated toward zero and raised to at least
                                // 1. Increment 100 with Size 2.5 gives 40; with Size 250 it gives
                                // 0, which becomes 1.
                                var blq = (int)(EquityQuantityInc / Size);
                                if (blq < 1) blq = 1;

                                //apply it
                                choiceValues[2] = (int)(((int)choiceValues[2]) * blq);
                            }
                        }
                    }
                    else if (handler as Custom != null)
                    {
                        // Custom rows use the increment that matches the leg's own instrument
                        // type. Position rows are not legs, so leg is null and they take the
                        // option branch.
                        var leg = Row as PositionsControlDataSet.LegsRow;

                        // equity leg fined in custom menu
						if (leg != null && leg.INSTRUMENT == (int)Instrument.Equity)
                        {
                            // Equity legs of a custom spread follow the same absolute or relative
                            // rule as the Equity handler.
                            if (IsEquityIncAbs)
                            {
                                choiceValues[2] = (int)choiceValues[2] * EquityQuantityInc;
                            }
                            else
                            {
                                //calculate the qty for the shares
                                if (dataSet.GetPositionLegRows(Row).Count() == 1 && Size > 0)
                                {
                                    // Relative scaling here also needs the position to have
                                    // exactly one leg row.
                                    var blq = (int)(EquityQuantityInc / Size);
                                    if (blq < 1) blq = 1;

                                    //apply it
                                    choiceValues[2] = (int)(((int)choiceValues[2]) * blq);
                                }
                            }
                        }
                        else //  options leg
                        {
                            // Option legs, and position rows, of a custom spread use the option
                            // increment.
                            if (IsOptionIncAbs)
                            {
                                // apply the quantity increment for the option
                                choiceValues[2] = (int)choiceValues[2] * OptionQuantityInc;
                            }
                            else
                            {
                                // calculate the qty for the option
                                if (dataSet.GetPositionLegRows(Row).Count() == 1 && Size > 0)
                                {
                                    // Same truncation and floor of 1 as the equity case, for
                                    // example increment 10 with Size 4 gives 2.
                                    var blq = (int)(OptionQuantityInc / Size);
                                    if (blq < 1) blq = 1;

                                    //apply it
                                    choiceValues[2] = (int)choiceValues[2] * blq;
                                }
                            }
                        }
                    }
                    else
                    {
                        // apply the quantity increment for the option
                        if (IsOptionIncAbs)
                        {
                            // All other handlers are treated as option spreads and scaled by the
                            // option increment.
                            choiceValues[2] = (int)choiceValues[2] * OptionQuantityInc;
                        }
                        else
                        {
                            //calculate the qty for the shares
                            if (handler.NumLegs == 1 && Size > 0)
                            {
                                // Relative scaling applies only to one-leg handlers with a known
                                // Size. Multi-leg spreads keep the handler's step unchanged.
                                var blq = (int)(OptionQuantityInc / Size);
                                if (blq < 1) blq = 1;

                                //apply it
                                choiceValues[2] = (int)(((int)choiceValues[2]) * blq);
                            }
                        }
                    }
                }
            }

            // Can be empty when no handler offers any choices for the column.
            return choiceValues.ToArray();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public SpreadHandlerBase [] GetHandlers(DataRow Row)
        {
            // Collects every handler that accepts the row, in registration order.
            var handlers = new List<SpreadHandlerBase>();

            try
            {
                //check all handlers
                foreach (SpreadHandlerBase sh in listHandlers)
                {
                    //check if the handler is applicable
                    if (!sh.IsValidSpread(Row))
                    {
                        continue;
                    }

                    handlers.Add(sh);
                }
            }
            catch (Exception e)
            {
                // An exception from any IsValidSpread is logged and ends the scan, returning the
                // handlers collected before it.
                LogHelper.For(this).Error("Exception in GetHandlers {0}", e);
            }

            return handlers.ToArray();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public SpreadHandlerBase FindHandler(DataRow Row)
        {
            // Returns the first handler in registration order that accepts the row, so earlier,
            // more specific handlers take precedence over later ones such as Custom.
            try
            {
                //check all handlers
                foreach (SpreadHandlerBase sh in listHandlers)
                {
                    //check if the handler is applicable
                    if (!sh.IsValidSpread(Row))
                    {
                        continue;
                    }

                    return sh;
                }
            }
            catch (Exception)
            {
            }

            // Reached when no handler accepts the row, or when any IsValidSpread throws, since
            // that exception is swallowed.
            return null;
        }

        /// <summary>
        /// recognize spread for the ask or bid value, chnaged spread name
        /// </summary>
        /// <param name="SpreadID"></param>
        public void RecognizeSpread(int SpreadID)
        {
            //find position row
            PositionsControlDataSet.PositionsRow pRow = dataSet.Positions.FindBySpreadID(SpreadID);
            // Unknown spread IDs are ignored.
            if (pRow == null)
            {
                return;
            }

            //find handler
            var handler = FindHandler(pRow);
            // With no matching handler, the row keeps its current spread type. Otherwise the
            // calculated values are updated first, and the new spread type name is written after
            // them.
            if (handler == null)
            {
                return;
            }

            //update all calculated values first
            handler.UpdateCalculatedValues(pRow);

            //recognize the spread
            pRow.SPREADTYPE = handler.SpreadName;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public virtual bool CanEditValue(DataRow Row, DataColumn col)
        {
            //selection values
            if (col == dataSet.Legs.SelColumn ||
                col == dataSet.Positions.SELColumn ||
                col == dataSet.Positions.CustomNameColumn ||
                col == dataSet.Positions.CustomNoteColumn)
            {
                // Selection, custom name and custom note stay editable even on real positions,
                // because this check runs before the real-position lock.
                return true;
            }

            // disable all editing for real position header and legs
            var pRow = dataSet.GetPositionRow(Row);
            // Both header and leg rows resolve to their position row, so the lock covers the whole
            // position.
            if (pRow != null)
            {
                if( RealPositionsControlHelper.IsRealPosition(pRow))
                {
                    return false;
                }
            }

            //edit price and volativity
            if (col == dataSet.Legs.LegPriceColumn || col == dataSet.Legs.LegVolatilityColumn)
            {
                // Leg price and volatility, and the spread type below, can be edited on any
                // non-real position whatever its handler.
                return true;
            }


            //edit spread type
            if (col == dataSet.Positions.SPREADTYPEColumn)
            {
                return true;
            }

            //find spread handler
            SpreadHandlerBase handler = FindHandlerBySpreadName(Row);
            // Rows whose spread type matches no handler are read-only for all remaining columns.
            if (handler == null)
            {
                return false;
            }

            //get status from handler
            try
            {
                //ask for the permisson
                if (!handler.CanEditValue(Row, col))
                {
                    return false;   //not applicable
                }
            }
            catch (Exception e)
            {
                // A handler that throws denies the edit, and the error is logged.
                LogHelper.For(this).Error("Exception in CanEditValue {0}", e);
                return false;
            }
            

            return true;
        }

        /// <summary>
        /// raise the event to spread handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            //find spread handler
            SpreadHandlerBase handler = FindHandlerBySpreadName(e.Row);
            // Changes on rows without a recognized spread type are ignored.
            if (handler == null)
            {
                return;
            }
            
            //send the event
            handler.ValueChanged(e.Row,e.Column);
        }

        /// <summary>
        /// find handler
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public SpreadHandlerBase FindHandlerBySpreadName(string name)
        {
            if (name == null)
            {
                return null;
            }

            foreach (SpreadHandlerBase sh in listHandlers)
            {
                // Matching ignores case, and the first handler in registration order with that
                // spread name wins.
                if (sh.SpreadName.ToUpper() == name.ToUpper())
                {
                    return sh;
                }
            }

            return null;
        }

        /// <summary>
        /// find handler
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public SpreadHandlerBase FindHandlerByHandlerName(string name)
        {
            if (name == null)
            {
                return null;
            }

            foreach (SpreadHandlerBase sh in listHandlers)
            {
                // Same case-insensitive first-match rule, applied to the handler name shown in
                // menus rather than to the spread name.
                if (sh.HandlerName.ToUpper() == name.ToUpper())
                {
                    return sh;
                }
            }

            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        protected SpreadHandlerBase FindHandlerBySpreadName(DataRow Row)
        {
            //get position row
            PositionsControlDataSet.PositionsRow pRow = dataSet.GetPositionRow(Row);
            // Resolves both position rows and leg rows to their position through the data set, so
            // legs share their position's handler.
            if (pRow == null)
            {
                return null;
            }

            //get spread type name
            object objVar = pRow[dataSet.Positions.SPREADTYPEColumn];
            // A position with no spread type set has no handler.
            if (objVar == DBNull.Value)
            {
                return null;
            }

            //get string value
            String strVar = (String)objVar;

            //find handler
            return FindHandlerBySpreadName(strVar);
        }

        /// <summary>
        /// Holds the reason the most recent QuerySpreads came back empty, or null when no reason
        /// was recorded.
        /// </summary>
        string ISpreadBuilder.GetLastError()
        {
            return lastError;
        }
    }
}
