/*
 * Keeps a futures position's first leg consistent in the positions grid. Every cell may be edited.
 * After a side or quantity edit, the other field is recomputed so that the sign of the quantity
 * always matches the side.
 */
using System;
using System.Collections.Generic;
using AnalyzerInterface;
using MarketDataEngine.StandardSpreads;
using System.Runtime.CompilerServices;
using System.Data;

namespace EvleLin
{
	public class Future : SpreadHandlerBase
	{
		public static readonly string Name = MarketDataEngine.StandardSpreads.Future.Name;

		public Future(PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
			:base(ds, instrumentDataSet)
		{
			this._stspread = new MarketDataEngine.StandardSpreads.Future();
		}

		public override bool CanEditValue(DataRow row, DataColumn col)
		{
			return true;
		}

		protected override void OnValueChanged(DataRow row, DataColumn col)
		{
			var legs = dataSet.GetPositionLegRows(row);
			// Positions whose leg count differs from NumLegs are left untouched.
			if (legs.Length != NumLegs)
				return;

			var legRow = legs[0];
			if (legRow == null)
				return;

			// Side drives the sign of the quantity: QTY 5 with SIDE set to -1 becomes -5, and SIDE
			// 0 gives QTY 0.
			if (col == dataSet.Legs.SIDEColumn)
				legRow.QTY = Math.Abs(legRow.QTY) * Math.Sign(legRow.SIDE);
			else if (col == dataSet.Legs.QTYColumn)
			{
				// Quantity drives the side: a QTY of -3 sets SIDE to -1, and a QTY of zero sets it
				// to 0.
				if (legRow.QTY != 0)
					legRow.SIDE = Math.Sign(legRow.QTY);
				else
					legRow.SIDE = 0;
			}
		}

		public override ISpread BuildSpread(IInstrument[][] SortedCache, int GroupIndex, int LegIndex, bool bLong, int ExpWidth, int StrikeWidth)
		{
			return null;
		}

		public override IEnumerable<IPutCallSpreads> QuerySpreads(bool bLong, int SpreadWidth, string underlier, IInstrumentFilter filter, int ExpWidth)
		{
			return null;
		}

	}
}
