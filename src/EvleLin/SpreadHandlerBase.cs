/*
 * Abstract base for spread handlers that wraps an IStandardSpread held in _stspread and answers
 * questions about a position row and its leg rows in PositionsControlDataSet. ValueChanged runs
 * the subclass hook, then UpdateCalculatedValues recomputes the position's Side and Description.
 * It gets them from GetSpread, which looks up each leg symbol in the instrument data set.
 * GetValueChoiceList supplies editing choices per column, and for option legs it pulls strikes and
 * expirations from Queries. The generation helpers find legs at evenly spaced strikes and later
 * expiration groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using OptionsCache;
using AnalyzerInterface;
using MarketDataEngine;

namespace EvleLin
{
	public abstract class SpreadHandlerBase
	{
		protected PositionsControlDataSet dataSet;
		protected IInstrumentsDataSet instrumentDataSet;

		public SpreadHandlerBase(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
		{
			this.dataSet = ds;
			this.instrumentDataSet = instrumentDataSet;
		}

		/// <summary>
		/// The base constructor never assigns this. Most members dereference it directly, so a
		/// subclass has to set it before they are called.
		/// </summary>
		protected IStandardSpread _stspread;
		public IStandardSpread AsStandard { get { return _stspread; } }

		#region Spread handling
		public virtual string SpreadName { get { return _stspread.SpreadName; } }
		public virtual int NumLegs { get { return _stspread.NumLegs; } }
		public virtual bool IsMultiStrike { get { return _stspread.IsMultiStrike; } }
		public virtual bool IsMultiExpiration { get { return _stspread.IsMultiExpiration; } }
		public virtual bool StandardSpread { get { return _stspread.StandardSpread; } }
		public virtual bool IsValidSpread(DataRow Row) { return _stspread.IsValidSpread(GetSpread(Row)); }
		public virtual string HandlerName { get { return SpreadName; } }

		public abstract bool CanEditValue(DataRow Row, DataColumn col);
		protected abstract void OnValueChanged(DataRow Row, DataColumn col);
		/// <summary>
		/// The subclass hook runs first so that the recalculation sees the legs as they are after
		/// the edit.
		/// </summary>
		public virtual void ValueChanged(DataRow Row, DataColumn col)
		{
			OnValueChanged(Row, col);
			UpdateCalculatedValues(dataSet.GetPositionRow(Row));
		}
		public virtual object[] GetValueChoiceList(DataRow row, DataColumn col)
		{
			if (col == dataSet.Legs.QTYColumn)
				return new object[] { 0, 0, 1 };
			if (col == dataSet.Positions.SPREADTYPEColumn)
				return new object[] { SpreadName };
			if (col == dataSet.Legs.SIDEColumn)
				return new object[] { Side.Buy, Side.Sell };
			if (col == dataSet.Legs.OTYPEColumn)
				return new object[] { OptionType.Call, OptionType.Put };
			// Expiration and strike lists are built only for non-stock leg rows. Position rows and
			// stock legs get null, meaning there is no list to choose from.
			PositionsControlDataSet.LegsRow lrow = row as PositionsControlDataSet.LegsRow;
			if (lrow == null || lrow.INSTRUMENT == (int)Instrument.STOCK)
				return null;
			if (col == dataSet.Legs.EXPIRATIONColumn)
				return GetExpirations(lrow).ToArray();
			if (col == dataSet.Legs.STRIKEColumn)
				return GetStrikes(lrow).ToArray();
			return null;
		}
		/// <summary>
		/// Returns false on the first leg with a missing or empty symbol or a missing or None
		/// instrument. A position with no legs counts as valid.
		/// </summary>
		public bool AllLegsValid(PositionsControlDataSet.PositionsRow sr)
		{
			foreach (PositionsControlDataSet.LegsRow lrow in dataSet.GetPositionLegRows(sr))
			{
				if (lrow.IsLegSymbolNull() || lrow.LegSymbol.Length == 0 || lrow.IsINSTRUMENTNull() || lrow.INSTRUMENT == (int)Instrument.None)
					return false;
			}
			return true;
		}
		/// <summary>
		/// Exceptions from spread recognition are logged and swallowed, so the row may keep the
		/// values it had before.
		/// </summary>
		public virtual void UpdateCalculatedValues(PositionsControlDataSet.PositionsRow sr)
		{
			try
			{
				if (sr != null)
				{
					if (!AllLegsValid(sr))
					{
						sr.Side = (int)Side.Invalid;
						sr.Description = EvleLin.Properties.Resources.INVALID;
						sr.ShortDesc = "";
					}
					else
					{
						ISpread sd = GetSpread(sr);
						sr.Side = (int)sd.Side;
						sr.Description = sd.Description;
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.For(this).Error(string.Format("Exception recognizing spread for {0}", sr.USYMBOL), ex);
			}
		}
		#endregion
		protected List<object> GetStrikes(PositionsControlDataSet.LegsRow lrow)
		{
			// A null StandardOption flag is treated as a standard option.
			bool standard = lrow.IsStandardOptionNull() || lrow.StandardOption;

			return Queries.GetStrikes(instrumentDataSet.Instruments, lrow.PositionsRow.USYMBOL, (OptionType)lrow.OTYPE, lrow.EXPIRATION, lrow.CNTRSIZE, (ExpiryType)lrow.ExpType, standard);
		}
		protected List<Queries.ExpirationContainer> GetExpirations(PositionsControlDataSet.LegsRow lrow)
		{
			bool standard = lrow.IsStandardOptionNull() || lrow.StandardOption;

			return Queries.GetOptionsExpirations(instrumentDataSet.Instruments, lrow.PositionsRow.USYMBOL, (OptionType)lrow.OTYPE, lrow.CNTRSIZE, null, standard);
		}

		#region Spread generation
		/// <summary>
		/// Looks for the leg that continues an even strike step. The target is arr[n2] plus
		/// (arr[n2] minus arr[n1]), so strikes 100 and 105 give 110. Only every second entry from
		/// n2 upward is checked, and the scan stops once a strike passes the target, so strikes
		/// must be ascending. Returns -1 for bad or unordered indices or when no exact match
		/// exists.
		/// </summary>
		protected virtual int FindNextLeg(IInstrument[] arr, int n1, int n2)
		{
			if (n1 < 0 || n1 >= arr.Length || n2 < 0 || n2 >= arr.Length || n1 >= n2)
				return -1;

			double d = arr[n1].Strike.Value;
			double d2 = arr[n2].Strike.Value;
			double strike = d2 + (d2 - d);

			for (int n = n2; n < arr.Length; n += 2)
			{
				if (arr[n].Strike.Value > strike)
					break;
				if (arr[n].Strike.Value == strike)
					return n;
			}
			return -1;
		}
		/// <summary>
		/// Mirrors FindNextLeg downward. The target is arr[left] minus (arr[right] minus
		/// arr[left]), so 100 and 105 give 95. Every second entry is scanned from left toward 0,
		/// and the scan stops once a strike drops below the target.
		/// </summary>
		protected virtual int FindPrevLeg(IInstrument[] arr, int left, int right)
		{
			if (left < 0 || left >= arr.Length || right < 0 || right >= arr.Length || left >= right)
				return -1;

			double d = arr[right].Strike.Value;
			double dprev = arr[left].Strike.Value;

			double density = dprev - (d - dprev);

			for (int n = left; n >= 0; n -= 2)
			{
				if (arr[n].Strike.Value < density)
					break;
				if (arr[n].Strike.Value == density)
					return n;
			}
			return -1;
		}
		public virtual IEnumerable<IEnumerable<IInstrument>> QueryOptionsInExpirationsGroups(string underlier, IInstrumentFilter filter)
		{
			return Queries.QueryOptionsInExpirationsGroups(instrumentDataSet.Instruments, underlier, filter);
		}
		#endregion

		#region Sort functions
		static protected void SortByStrikeAsc(PositionsControlDataSet.LegsRow[] rows)
		{
			Array.Sort(rows, (x, y) => { return x.STRIKE.CompareTo(y.STRIKE); });
		}
		static protected void SortByStrikeDsc(PositionsControlDataSet.LegsRow[] rows)
		{
			Array.Sort(rows, (x, y) => { return y.STRIKE.CompareTo(x.STRIKE); });
		}
		static protected void SortByExpirationAsc(PositionsControlDataSet.LegsRow[] rows)
		{
			Array.Sort(rows, (x, y) => { return x.EXPIRATION.CompareTo(y.EXPIRATION); });
		}
		static protected void SortByExpirationDsc(PositionsControlDataSet.LegsRow[] rows)
		{
			Array.Sort(rows, (x, y) => { return y.EXPIRATION.CompareTo(x.EXPIRATION); });
		}
		#endregion

		#region Work variable retrieval functions
		/// <summary>
		/// Returns the index of Row among the position's legs sorted by ascending strike, matched
		/// by reference. The result is -1 when the leg count differs from NumLegs or Row is not one
		/// of those legs, for example when Row is the position row itself.
		/// </summary>
		protected int GetLegsSortedByStrikeAsc(DataRow Row, out PositionsControlDataSet.LegsRow[] rows)
		{
			rows = dataSet.GetPositionLegRows(Row);
			if (rows.Length != NumLegs)
				return -1;
			SortByStrikeAsc(rows);

			int n = Array.FindIndex(rows, (r) => { return ((object)r == (object)Row); });
			if (n == -1)
				return -1;
			return n;
		}
		/// <summary>
		/// Returns the first stock leg, or null if there is none.
		/// </summary>
		static protected PositionsControlDataSet.LegsRow getStockRow(PositionsControlDataSet.LegsRow[] rows)
		{
			int n = Array.FindIndex(rows, (l) => { return (l.INSTRUMENT == (int)Instrument.STOCK); });
			if (n != -1)
				return rows[n];
			return null;
		}
		/// <summary>
		/// Returns the first option leg with the requested call/put type, or null.
		/// </summary>
		static protected PositionsControlDataSet.LegsRow getOptionRow(PositionsControlDataSet.LegsRow[] rows, OptionType optionType)
		{
			int n = Array.FindIndex(rows, (l) => { return (l.INSTRUMENT == (int)Instrument.OPTION && (OptionType)l.OTYPE == optionType); });
			if (n != -1)
				return rows[n];
			return null;

		}
		protected bool hasStockLeg(PositionsControlDataSet.LegsRow[] rows)
		{
			return (getStockRow(rows) != null);
		}
		#endregion

		#region Helper functions
		/// <summary>
		/// Keeps only non-empty groups whose first instrument has a later expiration and the same
		/// contract size, root, expiration type and style as the given group. It returns the
		/// ExpWidth-th of them in arrGroups order: with ExpWidth 1 that is the first later match.
		/// When fewer than ExpWidth match, it returns null.
		/// </summary>
		protected virtual IEnumerable<IInstrument> GetNextExpirationGroup(IEnumerable<IInstrument>[] arrGroups, IEnumerable<IInstrument> group, int ExpWidth)
		{
			IEnumerable<IInstrument>[] arr = (from g in arrGroups
											  where g.Count() > 0
											  where g.First().Expiration.Value > @group.First().Expiration.Value
											  where g.First().ContractSize.Value == @group.First().ContractSize.Value
											  where g.First().Root.Value == @group.First().Root.Value
											  where g.First().ExpirType.Value == @group.First().ExpirType.Value
											  where g.First().ExpirStyle.Value == @group.First().ExpirStyle.Value
											  select g).ToArray();

			if (arr.Length < ExpWidth)
				return null;
			return arr[ExpWidth - 1];
		}
		#endregion

		public abstract ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth);
		public abstract IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth);
		/// <summary>
		/// Returns null when the row is not in a PositionsControlDataSet or no instrument set is
		/// given. Legs are added in their row order. At the first leg symbol not found in the
		/// instrument set, the partial spread is returned without Name, Side or Description.
		/// </summary>
		public ISpread GetSpread(DataRow Row, IInstrumentsDataSet instrumentDataSet)
		{
			PositionsControlDataSet ds = Row.Table.DataSet as PositionsControlDataSet;
			if (ds == null || instrumentDataSet == null)
				return null;

			PositionsControlDataSet.LegsRow[] lrows = ds.GetPositionLegRows(Row);
			PositionsControlDataSet.PositionsRow posRow = null;

			if (Row.Table == ds.Positions)
				posRow = (PositionsControlDataSet.PositionsRow)Row;
			else if (Row.Table == ds.Legs)
				posRow = ((PositionsControlDataSet.LegsRow)Row).PositionsRow;

			ISpread sp = new Spread(posRow.SpreadID);
			foreach (PositionsControlDataSet.LegsRow lrow in lrows)
			{
				IInstrument inst = instrumentDataSet.Instruments.BySymbol(lrow.LegSymbol);
				if (inst == null)
					return sp;
				Spread.Leg leg = new Spread.Leg(inst, lrow.QTY);
				sp.Legs.Add(leg);
			}
			sp.Name = _stspread.SpreadName;
			sp.Side = _stspread.GetSpreadSide(sp);
			sp.Description = SpreadHelper.GetDescription(sp);

			return sp;
		}
		/// <summary>
		/// Uses the instrument data set the handler was constructed with.
		/// </summary>
		protected ISpread GetSpread(DataRow Row)
		{
			return GetSpread(Row, instrumentDataSet);
		}
	}
}
