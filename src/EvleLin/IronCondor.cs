/*
 * Edits and generates four-leg iron condor positions. In the positions grid it ties the legs
 * together. An expiration change is copied to every leg. A side or quantity change on any leg is
 * spread so that the first and last legs in strike order share one value and the two inner legs
 * take the opposite one. The strike choice list keeps the four strikes strictly increasing.
 * BuildSpread and QuerySpreads pick leg indexes from an option array, giving outer legs -1 and
 * inner legs +1 for a long spread, and the reverse for a short one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using AnalyzerInterface;

using MarketDataEngine.StandardSpreads;

namespace EvleLin
{
	public class IronCondor : SpreadHandlerBase
	{
		public static readonly string Name = MarketDataEngine.StandardSpreads.IronCondor.Name;

		public IronCondor(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
			:base(ds, instrumentDataSet)
		{
			this._stspread = new MarketDataEngine.StandardSpreads.IronCondor();
		}


		/// <summary>
		/// For leg rows, the strike is always editable and the option type never is. Other columns
		/// are editable only on the first leg in GetLegIndex order, and an unknown leg (-1) is
		/// refused. Rows of other tables are always editable.
		/// </summary>
		public override bool CanEditValue(DataRow Row, DataColumn col)
		{
			if (Row.Table == dataSet.Legs)
			{
				if (col == dataSet.Legs.STRIKEColumn)
					return true;
				else if (col == dataSet.Legs.OTYPEColumn)
					return false;
				else
				{
					PositionsControlDataSet.LegsRow legRow = Row as PositionsControlDataSet.LegsRow;
					int idx = dataSet.GetLegIndex(legRow);
					if (idx == -1)
						return false;
					if (idx > 0)
						return false;
				}
			}
			return true;
		}

		protected override void OnValueChanged(DataRow Row, DataColumn col)
		{
			if (col == dataSet.Legs.EXPIRATIONColumn)
			{
				PositionsControlDataSet.LegsRow[] legs = dataSet.GetPositionLegRows(Row);
				if (legs.Length != NumLegs)
					return;
				// Every other leg of the position takes the edited expiration. Positions without
				// exactly NumLegs legs are skipped.
				foreach (var legg in legs)
				{
					if(legg!=Row)
						legg[col] = Row[col];
				}
				return;
			}

			if (col == dataSet.Legs.SIDEColumn)
			{
				PositionsControlDataSet.LegsRow[] legs;
				int legIndex = GetLegsSortedByStrikeAsc(Row as PositionsControlDataSet.LegsRow, out legs);
				int actualQty = legs[legIndex].QTY;
				Side actualSide = (Side)legs[legIndex].SIDE;
				// Legs pair up as 0 with 3 and 1 with 2. For example, setting leg 2 to +1 makes
				// leg 1 +1 and legs 0 and 3 -1.
				switch (legIndex)
				{
					case 0:
						legs[3].SIDE = (int)actualSide;
						legs[1].SIDE = legs[2].SIDE = -(int)actualSide;
						break;
					case 1:
						legs[2].SIDE = (int)actualSide;
						legs[0].SIDE = legs[3].SIDE = -(int)actualSide;
						break;
					case 2:
						legs[1].SIDE = (int)actualSide;
						legs[0].SIDE = legs[3].SIDE = -(int)actualSide;
						break;
					case 3:
						legs[0].SIDE = (int)actualSide;
						legs[1].SIDE = legs[2].SIDE = -(int)actualSide;
						break;
				}
				// Quantities are then rebuilt from the magnitude of leg 0 and the new sides.
				// Continuing the example, QTY 2 on leg 0 gives -2 on legs 0 and 3 and +2 on legs 1
				// and 2.
				legs[3].QTY = legs[0].QTY = Math.Abs(legs[0].QTY) * Math.Sign(legs[0].SIDE);
				legs[2].QTY = legs[1].QTY = -legs[0].QTY;
			}
			else if (col == dataSet.Legs.QTYColumn)
			{
				PositionsControlDataSet.LegsRow[] legs;
				int legIndex = GetLegsSortedByStrikeAsc(Row as PositionsControlDataSet.LegsRow, out legs);
				int actualQty = legs[legIndex].QTY;
				// For example, setting leg 1 to 3 gives leg 2 a QTY of 3 and legs 0 and 3 a QTY of
				// -3.
				switch (legIndex)
				{
					case 0:
						legs[3].QTY = actualQty;
						legs[1].QTY = legs[2].QTY = -actualQty;
						break;
					case 1:
						legs[2].QTY = actualQty;
						legs[0].QTY = legs[3].QTY = -actualQty;
						break;
					case 2:
						legs[1].QTY = actualQty;
						legs[0].QTY = legs[3].QTY = -actualQty;
						break;
					case 3:
						legs[0].QTY = actualQty;
						legs[1].QTY = legs[2].QTY = -actualQty;
						break;
				}

				// Sides follow the sign of leg 0's quantity, which gives -1 on legs 0 and 3 and +1
				// on legs 1 and 2 in the example. A zero quantity sets every side to 0.
				if (legs[0].QTY != 0)
				{
					legs[3].SIDE = legs[0].SIDE = Math.Sign(legs[0].QTY);
					legs[2].SIDE = legs[1].SIDE = -legs[0].SIDE;
				}
				else
				{
					legs[1].SIDE = legs[0].SIDE = legs[2].SIDE = legs[3].SIDE = 0;
				}
			}
		}

		public override object[] GetValueChoiceList(DataRow Row, DataColumn col)
		{
			if (col == dataSet.Legs.STRIKEColumn)
			{
				PositionsControlDataSet.LegsRow[] legs;

				PositionsControlDataSet.LegsRow legRow = Row as PositionsControlDataSet.LegsRow;
				int idx = GetLegsSortedByStrikeAsc(legRow, out legs);

				var values = GetStrikes(legs[idx]);

				// Offered strikes lie strictly between the neighbouring legs' strikes, with only
				// an upper bound for leg 0 and only a lower bound for leg 3. This way an edit
				// cannot reach or pass another leg's strike.
				if (idx == 0)
				{
					values.RemoveAll(s => (double)s >= legs[1].STRIKE);
				}
				else if (idx == 1)
				{
					values.RemoveAll(s => (double)s <= legs[0].STRIKE || (double)s >= legs[2].STRIKE);
				}
				else if (idx == 2)
				{
					values.RemoveAll(s => (double)s <= legs[1].STRIKE || (double)s >= legs[3].STRIKE);
				}
				else if (idx == 3)
				{
					values.RemoveAll(s => (double)s <= legs[2].STRIKE);
				}

				return values.ToArray();
			}

			return base.GetValueChoiceList(Row, col);
		}

		public override ISpread BuildSpread(IInstrument[][] SortedCache,
													int GroupIndex,
													int LegIndex,
													bool bLong,
													int ExpWidth,
													int StrikeWidth)
		{
			IInstrument[] options = SortedCache[GroupIndex];
			int atmLegIndex = LegIndex;
			int legIndex1 = -1;
			int legIndex2 = -1;
			int legIndex3 = -1;
			int legIndex4 = -1;
			// The at-the-money index supplies the second leg for a put or the third leg for a
			// call, and the other leg sits 2*StrikeWidth+1 positions away. For example, a put at
			// 10 with StrikeWidth 1 gives a third leg at 13. Any other option type leaves both
			// indexes at -1, so the method returns null.
			if (options[atmLegIndex].OptType.Value == OptionType.Put)
			{
				legIndex2 = atmLegIndex;
				legIndex3 = legIndex2 + StrikeWidth * 2 + 1;
			}
			else if (options[atmLegIndex].OptType.Value == OptionType.Call)
			{
				legIndex3 = atmLegIndex;
				legIndex2 = legIndex3 - StrikeWidth * 2 - 1;
			}
			if (legIndex2 < 0) return null;
			if (legIndex3 >= options.Length) return null;

			// The outer legs come from FindPrevLeg and FindNextLeg within these index ranges, and
			// a negative result yields no spread.
			legIndex1 = FindPrevLeg(options, legIndex2, legIndex3 - 1);
			if (legIndex1 < 0) return null;

			legIndex4 = FindNextLeg(options, legIndex2 + 1, legIndex3);
			if (legIndex4 < 0) return null;

			Spread spread = new Spread(SpreadName);
			spread.Legs.Add(new Spread.Leg(options[legIndex1], bLong ? -1 : 1));
			spread.Legs.Add(new Spread.Leg(options[legIndex2], bLong ? 1 : -1));
			spread.Legs.Add(new Spread.Leg(options[legIndex3], bLong ? 1 : -1));
			spread.Legs.Add(new Spread.Leg(options[legIndex4], bLong ? -1 : 1));
			spread.Side = bLong ? Side.Long : Side.Short;

			return spread;
		}

		public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
		{
			int sign = bLong ? 1 : -1;
			var groups = QueryOptionsInExpirationsGroups(underlier, filter);
			List<IPutCallSpreads> cList = new List<IPutCallSpreads>();
			foreach (var grp in groups)
			{
				IInstrument[] legsArray = grp.ToArray();
				// The start index advances by 2 and needs i+4 inside the array. For example, i=0
				// with SpreadWidth 2 gives second=4. The third and fourth legs sit one past each
				// FindNextLeg result, and that result must be below the last index.
				for (int i = 0; i + 4 < legsArray.Length; i += 2)
				{
					int first = i;
					int second = i + 2 * SpreadWidth;
					int found = FindNextLeg(legsArray, first, second);
					if (found != -1 && found < legsArray.Length - 1)
					{
						int third = found + 1;
						found = FindNextLeg(legsArray, second, found);
						if (found != -1 && found < legsArray.Length - 1)
						{
							int fourth = found + 1;
							// The same four legs fill both the Put and the Call spread, with outer
							// legs at -sign and inner legs at sign.
							IPutCallSpreads preComp = new PutCallSpreads();
							preComp.Put.Legs.Add(new Spread.Leg(legsArray[first], -1 * sign));
							preComp.Call.Legs.Add(new Spread.Leg(legsArray[first], -1 * sign));
							preComp.Put.Legs.Add(new Spread.Leg(legsArray[second], sign));
							preComp.Call.Legs.Add(new Spread.Leg(legsArray[second], sign));
							preComp.Put.Legs.Add(new Spread.Leg(legsArray[third], sign));
							preComp.Call.Legs.Add(new Spread.Leg(legsArray[third], sign));
							preComp.Put.Legs.Add(new Spread.Leg(legsArray[fourth], -1 * sign));
							preComp.Call.Legs.Add(new Spread.Leg(legsArray[fourth], -1 * sign));
							preComp.Put.Name = preComp.Call.Name = SpreadName;
							preComp.Put.Side = preComp.Call.Side = bLong ? Side.Long : Side.Short;
							cList.Add(preComp);
						}
					}
				}
			}
			return cList;
		}
	}
}
