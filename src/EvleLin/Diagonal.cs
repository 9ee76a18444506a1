/*
 * Manages a two-leg diagonal spread over a positions data set. The edit rules and value choices
 * let the user set expiration and strike on every leg but other columns only on the first leg, and
 * each leg's choices leave out the other leg's current expiration or strike. Edits to option type,
 * side or quantity are mirrored so the second leg stays opposite to the first. BuildSpread and
 * QuerySpreads pair instruments from one expiration group with instruments from the group returned
 * by GetNextExpirationGroup.
 */
using System.Data;
using System.Collections.Generic;
using EvleLin.Properties;
using MarketDataEngine;

using AnalyzerInterface;
using AnalyzerInterface.Utils;
using System;
using System.Linq;

namespace EvleLin {
	/// <summary>
	/// This is the DIAGONAL spread
	/// </summary>
	public class Diagonal : SpreadHandlerBase {
		public static readonly string Name = MarketDataEngine.StandardSpreads.Diagonal.Name;

		public Diagonal(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
			: base(ds, instrumentDataSet) {
			this._stspread = new MarketDataEngine.StandardSpreads.Diagonal();
		}
		// can edit the columns EXPIRATION, STRIKE on every leg, other columns on the first leg only
		public override bool CanEditValue(DataRow Row, DataColumn col) {
			// Rows from other tables are always editable. On leg rows, a leg not found by
			// GetLegIndex (-1) is read-only.
			if (Row.Table == dataSet.Legs) {
				if (col == dataSet.Legs.EXPIRATIONColumn)
					return true;

				if (col == dataSet.Legs.STRIKEColumn)
					return true;

				int nLegIndex = dataSet.GetLegIndex(Row as PositionsControlDataSet.LegsRow);
				if (nLegIndex == -1)
					return false;

				if (nLegIndex > 0)
					return false;
			}
			return true;
		}

		public override object[] GetValueChoiceList(DataRow Row, DataColumn col) {
			// A null result means no choice list, and that is returned when the position does not
			// have exactly NumLegs legs. The other leg's expiration is dropped so both legs cannot
			// get the same date; for example, when leg 0 is edited, rows[1].EXPIRATION is removed
			// from its choices.
			if (col == dataSet.Legs.EXPIRATIONColumn) {
				var rows = dataSet.GetPositionLegRows(Row);
				if (rows.Length != NumLegs)
					return null;
				int legNum = (Row as PositionsControlDataSet.LegsRow).LegNum;
				var expr = GetExpirations(rows[legNum]);
				if (legNum == 0)
					expr.RemoveAll(o => o.ExpirationDate == rows[1].EXPIRATION);
				else
					expr.RemoveAll(o => o.ExpirationDate == rows[0].EXPIRATION);
				return expr.ToArray();
			} else if (col == dataSet.Legs.STRIKEColumn) {
				// Same rule as for expirations, using the strike of the other leg.
				var rows = dataSet.GetPositionLegRows(Row);
				if (rows.Length != NumLegs)
					return null;
				int legNum = (Row as PositionsControlDataSet.LegsRow).LegNum;
				var strikes = GetStrikes(rows[legNum]);
				if (legNum == 0)
					strikes.Remove(rows[1].STRIKE);
				else
					strikes.Remove(rows[0].STRIKE);
				return strikes.ToArray();
			}
			return base.GetValueChoiceList(Row, col);
		}

		/// <summary>
		/// The side and quantity branches read only leg 0, which matches CanEditValue allowing
		/// those columns on the first leg only.
		/// </summary>
		protected override void OnValueChanged(DataRow Row, DataColumn col) {
			var rows = dataSet.GetPositionLegRows(Row);
			if (rows.Length != NumLegs)
				return;
			if (col == dataSet.Legs.OTYPEColumn) {
				foreach (var row in rows)
					if (row != Row)
						row[col] = Row[col];
			} else if (col == dataSet.Legs.SIDEColumn) {
				// Applies the side's sign to leg 0's size and mirrors it: QTY -3 with SIDE 1
				// becomes 3, and leg 1 gets QTY -3 and SIDE -1.
				rows[0].QTY = Math.Abs(rows[0].QTY) * Math.Sign(rows[0].SIDE);
				rows[1].QTY = -rows[0].QTY;
				rows[1].SIDE = -rows[0].SIDE;
			} else if (col == dataSet.Legs.QTYColumn) {
				rows[1].QTY = -rows[0].QTY;
				// A zero quantity has no sign, so both sides are cleared to 0.
				if (rows[0].QTY != 0) {
					rows[0].SIDE = Math.Sign(rows[0].QTY);
					rows[1].SIDE = -rows[0].SIDE;
				} else {
					rows[0].SIDE = 0;
					rows[1].SIDE = 0;
				}
			}
		}

		public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth) {
			IInstrument[] leg1Group = SortedCache[GroupIndex];
			IInstrument Leg1 = leg1Group[LegIndex];
			IEnumerable<IInstrument> leg2Group = GetNextExpirationGroup(SortedCache, leg1Group, ExpWidth);
			if (leg2Group == null)
				return null;
			IInstrument Leg2 = null;
			// For a call, the pick is the last same-type instrument (in group order) with a strike
			// below Leg1; for a put, it is the first one with a strike above. A missing match or
			// an empty symbol yields no spread.
			if (Leg1.OptType.Value == OptionType.Call) {
				Leg2 = leg2Group.LastOrDefault(l => l.Strike.Value < Leg1.Strike.Value && l.OptType.Value == Leg1.OptType.Value);
			} else if (Leg1.OptType.Value == OptionType.Put) {
				Leg2 = leg2Group.FirstOrDefault(l => l.Strike.Value > Leg1.Strike.Value && l.OptType.Value == Leg1.OptType.Value);
			}
			if (Leg2 == null || ((INamedField)Leg2.Symbol).Empty)
				return null;
			else {
				ISpread sp = new Spread(SpreadName);
				// The leg from the other expiration group gets +1 when long and Leg1 gets -1; a
				// short spread flips both signs.
				sp.Legs.Add(new Spread.Leg(Leg2, bLong ? 1 : -1));
				sp.Legs.Add(new Spread.Leg(Leg1, bLong ? -1 : 1));
				sp.Side = bLong ? Side.Long : Side.Short;
				return sp;
			}
		}

		public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth) {
			int nSide = bLong ? 1 : -1;
			List<IPutCallSpreads> spreads = new List<IPutCallSpreads>();
			IEnumerable<IEnumerable<IInstrument>> queried = QueryOptionsInExpirationsGroups(underlier, filter);
			var queriedAr = queried.ToArray();
			for (int i = 0; i < queriedAr.Length; i++) {
				var unit = queriedAr[i]; // all calls and puts with same expiration
				if (unit.Count() == 0)
					continue;
				var nextExpGroup = GetNextExpirationGroup(queriedAr, unit, ExpWidth);
				if (nextExpGroup == null)
					continue;
				var unitAr = unit.ToArray();
				var nextExpGroupAr = nextExpGroup.ToArray();
				// Intersect keeps the order of this group's strikes and drops duplicates. Each j
				// pairs strikes[j] with strikes[j + SpreadWidth], so [100,105,110] with width 1
				// gives (100,105) and (105,110).
				var strikes = unit.Select(g => g.Strike.Value).Intersect(nextExpGroup.Select(g => g.Strike.Value)).ToArray();
				int putPos = 0;
				int callPos = 0;
				for (int j = 0; j + SpreadWidth < strikes.Length; j++) {
					var putStrikeL = strikes[j];
					var callStrikeH = strikes[j + SpreadWidth];
					// The searches start at the last found index, which assumes that both arrays
					// are ordered by strike. Any lookup that fails ends the scan of the whole
					// group, not just this pair.
					putPos = Array.FindIndex(unitAr, putPos, s => s.Strike.Value == putStrikeL && s.OptType.Value == OptionType.Put);
					if (putPos == -1)
						break;
					var putLegL = unitAr[putPos];
					var callPosH = Array.FindIndex(unitAr, putPos, s => s.Strike.Value == callStrikeH && s.OptType.Value == OptionType.Call);
					if (callPosH == -1)
						break;
					var callLegH = unitAr[callPosH];
					callPos = Array.FindIndex(nextExpGroupAr, callPos, s => s.Strike.Value == putStrikeL && s.OptType.Value == OptionType.Call);
					if (callPos == -1)
						break;
					var callLegL = nextExpGroupAr[callPos];
					var putPosNext = Array.FindIndex(nextExpGroupAr, callPos, s => s.Strike.Value == callStrikeH && s.OptType.Value == OptionType.Put);
					if (putPosNext == -1)
						break;
					var putLegH = nextExpGroupAr[putPosNext];
					IPutCallSpreads pcs = new PutCallSpreads();
					// The call spread takes the low-strike call from the next group at nSide and
					// sells or buys the high-strike call here at the opposite sign. The put spread
					// does the same with the high-strike put from the next group and the
					// low-strike put here.
					pcs.Call.Legs.Add(new Spread.Leg(callLegL, nSide));
					pcs.Put.Legs.Add(new Spread.Leg(putLegH, nSide));
					pcs.Call.Legs.Add(new Spread.Leg(callLegH, -1 * nSide));
					pcs.Put.Legs.Add(new Spread.Leg(putLegL, -1 * nSide));
					pcs.Put.Name = pcs.Call.Name = SpreadName;
					pcs.Put.Side = pcs.Call.Side = bLong ? Side.Long : Side.Short;
					spreads.Add(pcs);
				}
			}
			return spreads;
		}
	}
}
