/*
 * Abstract base for the handler of one spread kind over a positions dataset; subclasses supply the
 * spread's name, leg count, descriptions, validity and edit rules, and the base supplies the rest.
 * ValueChanged runs the subclass hook and then UpdateCalculatedValues, which writes Side,
 * Description and ShortDesc back onto the position row from its legs. GetValueChoiceList feeds
 * editors with allowed values, pulling strikes and expirations from the instruments dataset
 * through Queries. Helper checks, sorts and lookups over leg arrays are there for subclasses
 * validating and describing their legs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraGrid;
using AnalyzerInterface;
using OptionsCache;

namespace EvleLin
{
	public abstract class SpreadBase {

        /// <summary>
        /// Positions and legs source shared by every member; leg rows of a position are always
        /// fetched through it rather than cached.
        /// </summary>
        protected PositionsControlDataSet dataSet;
        /// <summary>
        /// Instrument universe used for strike, expiration and expiration-group queries.
        /// </summary>
        protected IInstrumentsDataSet instrumentDataSet;

		public SpreadBase(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
			{
				dataSet = ds;
                this.instrumentDataSet = instrumentDataSet;
			}	

		virtual public bool StandardSpread
		{
			get{return true;}
		}

		virtual public string HandlerName
		{
			get{return SpreadName;}
		}
        /// <summary>
        /// name of the spread. For option-related spreads, called self-describing spread type, 
        ///    like Diagonal Call Vertical or Stock Call Butterfly
        /// </summary>
        abstract public string SpreadName { get; }

        /// <summary>
        /// Number of legs in the spread
        /// </summary>
        abstract public int NumLegs { get; }

        /// <summary>
        /// Description of the spread, like (10) FEB JAN 344.75/345/352.5 XSP Call ButterFly
        /// </summary>
		abstract public string GetSpreadDescription(PositionsControlDataSet.PositionsRow Row);

        /// <summary>
        /// Description of the spread excluding qty and side, used in spread list
        /// </summary>
		abstract public string GetShortDescription(PositionsControlDataSet.PositionsRow row);

        abstract public bool IsValidSpread(DataRow Row);

        abstract public bool CanEditValue(DataRow Row, DataColumn col);

		/// <summary>
		/// The subclass hook runs first so the recalculated side, quantity and descriptions see any
		/// leg changes it makes.
		/// </summary>
		virtual public void ValueChanged(DataRow Row, DataColumn col)
		{
			OnValueChanged(Row, col);
			UpdateCalculatedValues(dataSet.GetPositionRow(Row));
		}

		/// <summary>
		/// Returns a different shape per column: for QTY a triple of min 0, max 0 and increment 1;
		/// for spread type just this handler's name; for side and option type fixed pairs. Those
		/// checks come before the leg cast so they work on any row; strike and expiration lists
		/// need an option leg and give null for stock legs or non-leg rows, as does any other
		/// column.
		/// </summary>
		virtual public object[] GetValueChoiceList(DataRow row, DataColumn col)
		{
			if(col == dataSet.Legs.QTYColumn)
			{
				int increment = 1;
				int maxValue = 0;
				int minValue = 0;
				return new object[] {minValue,maxValue,increment};
			}

			if(col == dataSet.Positions.SPREADTYPEColumn)
			{
				return new object[] {SpreadName};
			}

			if(col == dataSet.Legs.SIDEColumn)
			{
				return new object[] {Side.Long, Side.Short };
			}

			if(col == dataSet.Legs.OTYPEColumn)
				return new object[] {OptionType.Call, OptionType.Put};

			PositionsControlDataSet.LegsRow lrow = row as PositionsControlDataSet.LegsRow;
            if (lrow == null || lrow.INSTRUMENT == (int) InstrumentType.Stock)
                return null;

			if(col == dataSet.Legs.EXPIRATIONColumn)
			{
			    var expirations = GetExpirations(lrow);
				return expirations.ToArray();
			}

			if(col == dataSet.Legs.STRIKEColumn)
			{
			    var strikes = GetStrikes(lrow);
                return strikes.ToArray();
			}

			return null;
		}

		/// <summary>
		/// Only the first leg in dataset order decides the side, with Long mapped to Buy and Short
		/// to Sell; a leg count other than NumLegs, or any other first-leg side, gives NONE.
		/// </summary>
		virtual public Side GetSpreadSide(DataRow row)
		{
			Side side = Side.NONE;
			PositionsControlDataSet.LegsRow[] legs = dataSet.GetPositionLegRows(row);
			if(legs.Length != NumLegs)
				return side;

			Side ls = (Side) legs[0].SIDE;
			if(ls == Side.Long || ls == Side.Buy)
			    side = Side.Buy;
			else if(ls == Side.Short || ls == Side.Sell)
			    side = Side.Sell;


			return side;

		}

        /// <summary>
        /// Uses the sign of the lowest-strike leg's ratio, so a positive ratio is Buy, negative is
        /// Sell, and zero or a wrong leg count is NONE.
        /// </summary>
        virtual public Side GetSpreadSide(ISpread s)
        {
            Side side = Side.NONE;
            IList<ISpreadLeg> legsByStrike = MarketDataEngine.SpreadHelper.LegsByStrikeAsc(s);
            if (legsByStrike.Count != NumLegs)
                return side;

            if (legsByStrike[0].Ratio > 0)
                side = Side.Buy;
            else if (legsByStrike[0].Ratio < 0)
                side = Side.Sell;
            return side;
        }

		/// <summary>
		/// Maps both sell-side values to "STO" and both buy-side values to "BTO"; NONE and anything
		/// else give an empty string.
		/// </summary>
		virtual public string SideDescription(Side side)
		{
			switch(side)
			{
                case Side.Sell:
				case Side.Short:
					return "STO";
                case Side.Buy:
				case Side.Long:
					return "BTO";
			}
			return "";
		}


		/// <summary>
		/// A position with no legs counts as valid, since the loop only fails on a leg whose symbol
		/// is null or empty.
		/// </summary>
		public bool AllLegsValid(PositionsControlDataSet.PositionsRow sr)
		{
			PositionsControlDataSet.LegsRow[] rows = this.dataSet.GetPositionLegRows(sr);
            foreach (PositionsControlDataSet.LegsRow r in rows)
            {
                if (r.IsLegSymbolNull() || r.LegSymbol.Length == 0)
                    return false;
            }
            return true;
		}

        /// <summary>
        /// Null input is ignored; if any leg lacks a symbol the row is marked NONE/"INVALID" with
        /// no short description and nothing else is computed. Otherwise a positive quantity is
        /// prefixed, e.g. quantity 10 gives "10 " followed by the spread description, while 0
        /// leaves the description bare.
        /// </summary>
        public virtual void UpdateCalculatedValues(PositionsControlDataSet.PositionsRow sr)
        {
            if (sr == null)
                return;

            if (!AllLegsValid(sr))
            {
                sr.Side = Side.NONE;
                sr.Description = "INVALID";
                sr.ShortDesc = "";
                return;
            }

            
            sr.Side = GetSpreadSide(sr);
            int quantity = GetSpreadQuantity(sr);
            if (quantity > 0)
                sr.Description = String.Format("{0} {1}", quantity, GetSpreadDescription(sr));
            else
                sr.Description = GetSpreadDescription(sr);
            sr.ShortDesc = GetShortDescription(sr);
        }

		/// <summary>
		/// Like the other Equal checks below, an empty array is true and each leg is compared with
		/// the first.
		/// </summary>
		public bool EqualSides(PositionsControlDataSet.LegsRow[] PositionLegRows)
		{
			if(PositionLegRows.Length == 0)
				return true;

			Side side = (Side)PositionLegRows[0].SIDE;

			foreach(PositionsControlDataSet.LegsRow r in PositionLegRows)
				if(side != (Side)r.SIDE)
					return false;

			return true;
		}

		public bool EqualTypes(PositionsControlDataSet.LegsRow[] PositionLegRows)
		{
			if(PositionLegRows.Length == 0)
				return true;

			OptionType ot = (OptionType)PositionLegRows[0].OTYPE;
			foreach(PositionsControlDataSet.LegsRow r in PositionLegRows)
				if(ot != (OptionType)r.OTYPE)
					return false;
			return true;
		}

		/// <summary>
		/// Compares magnitudes only, so legs of +5 and -5 count as equal.
		/// </summary>
		public bool EqualAbsQuantities(PositionsControlDataSet.LegsRow[] PositionLegRows)
		{
			if(PositionLegRows.Length == 0)
				return true;

			int q = Math.Abs(PositionLegRows[0].QTY);
			foreach(PositionsControlDataSet.LegsRow r in PositionLegRows)
				if(q != Math.Abs(r.QTY))
					return false;
			return true;
		}


		/// <summary>
		/// Strikes are compared with exact double equality, so values differing by rounding count
		/// as different.
		/// </summary>
		public bool EqualStrikes(PositionsControlDataSet.LegsRow[] PositionLegRows)
		{
			if(PositionLegRows.Length == 0)
				return true;

			double strike = PositionLegRows[0].STRIKE;
			foreach(PositionsControlDataSet.LegsRow r in PositionLegRows)
				if(strike != r.STRIKE)
					return false;
			return true;
		}

		public bool EqualExpDates(PositionsControlDataSet.LegsRow[] PositionLegRows)
		{
			if(PositionLegRows.Length == 0)
				return true;

			DateTime date = PositionLegRows[0].EXPIRATION;
			foreach(PositionsControlDataSet.LegsRow r in PositionLegRows)
				if(date != r.EXPIRATION)
					return false;
			return true;
		}

        /// <summary>
        /// A null StandardOption is treated as standard and a null Root as empty; strikes are
        /// filtered by the parent position's underlying symbol, option type, this leg's expiration
        /// and contract size.
        /// </summary>
        protected List<object> GetStrikes(PositionsControlDataSet.LegsRow lrow)
        {
            bool standardOption = lrow.IsStandardOptionNull() == true || lrow.StandardOption;
            string root = lrow.IsRootNull() ? "" : lrow.Root;

		    return Queries.GetStrikes(instrumentDataSet.Instruments, 
                lrow.PositionsRow.USYMBOL, (OptionType) lrow.OTYPE,
                lrow.EXPIRATION, (int) lrow.CNTRSIZE, root, standardOption);
        }

        /// <summary>
        /// Same filters as GetStrikes except expiration, which is what is being listed.
        /// </summary>
        protected List<object> GetExpirations(PositionsControlDataSet.LegsRow lrow)
        {
            bool standardOption = lrow.IsStandardOptionNull() == true || lrow.StandardOption;
            string root = lrow.IsRootNull() ? "" : lrow.Root;

		    return Queries.GetExpirations(instrumentDataSet.Instruments, 
                lrow.PositionsRow.USYMBOL, (OptionType) lrow.OTYPE,
                (int) lrow.CNTRSIZE, root, standardOption);
        }

		/// <summary>
		/// Returns the signed quantity of the lowest-strike leg; on ties the earlier leg wins
		/// because only a strictly lower strike replaces it, and an empty array gives 0.
		/// </summary>
		public int GetLowestStrikeQty(PositionsControlDataSet.LegsRow[] PositionLegRows)
		{
			if(PositionLegRows.Length == 0)
				return 0;

			int qty = PositionLegRows[0].QTY;
			double strike = PositionLegRows[0].STRIKE;
			foreach(PositionsControlDataSet.LegsRow r in PositionLegRows)
				if(r.STRIKE < strike)
				{
					qty = r.QTY;
					strike = r.STRIKE;
				}

			return qty;
		}


		/// <summary>
		/// Looks for a third strike at the same distance past arr[n2] as arr[n2] is past arr[n1],
		/// e.g. 100 and 105 give a target of 110. From n2 it visits every second index and stops
		/// once a strike exceeds the target, so it relies on strikes rising across those indices;
		/// it returns -1 when n2 is out of range or nothing matches.
		/// </summary>
		protected virtual int FindNextLeg(IInstrument[] arr, int n1, int n2)
		{
			if(n2 >= arr.Length)
				return -1;

			double str1 = arr[n1].Strike.Value;
			double str2 = arr[n2].Strike.Value;

			double strTarg = str2 + (str2 - str1);

			for(int n = n2; n < arr.Length; n += 2)
			{
				if(arr[n].Strike.Value > strTarg)
					break;
				if(arr[n].Strike.Value == strTarg)
					return n;
			}

			return -1;
		}


		public abstract IEnumerable<IPutCallSpreads> QuerySpreads(
            bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter);

		/// <summary>
		/// Delegates directly to Queries over the instrument table without extra filtering.
		/// </summary>
		public virtual IEnumerable<IEnumerable<IInstrument>> QueryOptionsInExpirationsGroups(string underlier, IInstrumentFilter filter)
		{
		    var queryight = Queries.QueryOptionsInExpirationsGroups(instrumentDataSet.Instruments, underlier, filter);

            return queryight;
		}


		/// <summary>
		/// These four sorts reorder the passed array in place.
		/// </summary>
		protected static void SortByStrikeAsc(PositionsControlDataSet.LegsRow[] rows) {
            Array.Sort(rows, (x, y) => x.STRIKE.CompareTo(y.STRIKE));
        }

		protected static void SortByStrikeDsc(PositionsControlDataSet.LegsRow[] rows) {
            Array.Sort(rows, (x, y) => y.STRIKE.CompareTo(x.STRIKE));
        }

		protected static void SortByExpirationAsc(PositionsControlDataSet.LegsRow[] rows) {
            Array.Sort(rows, (x, y) => x.EXPIRATION.CompareTo(y.EXPIRATION));
        }

		protected static void SortByExpirationDsc(PositionsControlDataSet.LegsRow[] rows) {
            Array.Sort(rows, (x, y) => y.EXPIRATION.CompareTo(x.EXPIRATION));
        }

		// Get all Leg Rows for a PositionRow sorted by Strike Rice Acsending. Return index of current Row
		protected int GetLegsSortedByStrikeAsc(DataRow Row, out PositionsControlDataSet.LegsRow[] rows)
		{
			// Returns -1 when the leg count differs from NumLegs (rows is then left unsorted) or
			// when Row is not one of the legs; the match is by reference.
			rows = dataSet.GetPositionLegRows(Row);
			if(rows.Length != this.NumLegs)
				return -1;

            SortByStrikeAsc(rows);

            int ret = Array.FindIndex(rows, (r) => r == Row);
			if(ret == -1)
				return -1;
    		return ret;
		}

        /// <summary>
        /// Returns the first stock leg, or null when there is none.
        /// </summary>
        protected static PositionsControlDataSet.LegsRow getStockRow(PositionsControlDataSet.LegsRow[] rows)
        {
            int i = Array.FindIndex(rows, (l) => l.INSTRUMENT == (int)InstrumentType.Stock);
            if (i != -1)
                return rows[i];
            return null;
        }

        /// <summary>
        /// Returns the first option leg of the given type, or null.
        /// </summary>
        protected static PositionsControlDataSet.LegsRow getOptionRow(PositionsControlDataSet.LegsRow[] rows, OptionType optionType)
        {
            int i = Array.FindIndex(rows, (l) =>
                    l.INSTRUMENT == (int)InstrumentType.Option && l.OTYPE == (int)optionType);
            // there should not be more than one option
            if (i != -1)
                return rows[i];
            return null;
        }

        protected bool hasStockLeg(PositionsControlDataSet.LegsRow[] rows)
        {
            return getStockRow(rows) != null;
        }

        /// <summary>
        /// Builds a contract size suffix from the first option or future leg only, e.g. CNTRSIZE 10
        /// gives "(10)"; size 100, no legs or no such leg gives an empty string.
        /// </summary>
        protected virtual string GetSpreadContractSizeString(PositionsControlDataSet.PositionsRow sr)
        {
            var legs = dataSet.GetPositionLegRows(sr);
            if (legs.Length == 0)
                return "";

            var options = from r in legs where r.INSTRUMENT == (int)InstrumentType.Option ||
                r.INSTRUMENT == (int)InstrumentType.Future select r;
            if (options.Count() == 0)
                return "";

            int val = options.First().CNTRSIZE;
            if (val == 100)
                return "";

            return String.Format("({0})", val);
        }

        /// <summary>
        /// Same rule as the row version, reading type and contract size from each spread leg's
        /// instrument data.
        /// </summary>
        protected virtual string GetSpreadContractSizeString(ISpread s)
        {
            if (s.Legs.Count == 0)
                return "";
            
            var options = from r in s.Legs where 
                r.DataRow.Type.Value == InstrumentType.Option ||
                r.DataRow.Type.Value == InstrumentType.Future select r;
            if (options.Count() == 0)
                return "";

            int val = options.First().DataRow.ContractSize.Value;
            if (val == 100)
                return "";

            return String.Format("({0})", val);
        }

        /// <summary>
        /// Spread quantity is the GCD of the absolute leg quantities, e.g. 10, -20 and 10 give 10;
        /// no legs or any zero quantity gives 0, which makes UpdateCalculatedValues drop the
        /// quantity prefix.
        /// </summary>
        public virtual int GetSpreadQuantity(PositionsControlDataSet.PositionsRow sr)
        {
            PositionsControlDataSet.LegsRow[] rows = dataSet.GetPositionLegRows(sr);
            if (rows.Length == 0 || rows.Any( (r) => r.QTY == 0))
                return 0;

            return MathHelper.GCD(rows.Select(r => Math.Abs(r.QTY)).ToArray());
        }
		/// <summary>
		/// Subclass hook for an edited cell; ValueChanged always calls it before recalculating the
		/// position row.
		/// </summary>
		protected abstract void OnValueChanged(DataRow Row, DataColumn col);
    }
}
