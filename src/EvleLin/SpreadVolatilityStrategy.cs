/*
 * Computes implied volatility for option spreads and their legs from user settings, and reports
 * which price side each leg's volatility comes from. A leg's value is chosen by a fixed
 * precedence: a user-entered volatility, then a bid-based recalculation for long real-position
 * legs, then the configured source. The spread figure is a weighted average of its legs, and
 * underlying legs are priced by the owned StockVolatilityStrategy. Settings are cached at
 * construction and reread when one of three settings columns changes; DataChanged is then raised
 * so consumers can recompute.
 */
using System.Data;

using AnalyzerInterface;
using EvleLin.Controls.SettingsControl;
using MarketDataEngine;

namespace EvleLin
{
    public class SpreadVolatilityStrategy : IVolatilityStrategy
    {
        /// <summary>
        /// Built from the same settings model, so stock-leg volatility follows the same settings
        /// row; callers reach it through the StockVolStrategy property.
        /// </summary>
        protected IStockVolatilityStrategy stockVolStrategy;
        protected readonly ISettingsDataModel _sm;

        protected OptionVolatilityTypeId optVolatilityType;
        /// <summary>
        /// A percentage: 25 becomes 0.25 once divided by 100 in GetLegVolatility.
        /// </summary>
        protected double optVolatilityFixedValue;
        protected bool optVolatilityAllowTrim;
        protected double optVolatilityTrimValue;

        /// <summary>
        /// When true, the real source switches from the Volatility value to the mid-based IVOnMid
        /// value, and the bid recalculation for long real-position legs is skipped.
        /// </summary>
        protected bool useMidPrice;
        protected Engine _engine;

        public SpreadVolatilityStrategy(ISettingsDataModel sm, Engine engine)
        {
            _sm = sm;
            // The subscription keeps the cached fields current for as long as the settings model
            // raises its event.
            _sm.SettingsChanged += _sm_SettingsChanged;

            stockVolStrategy = new StockVolatilityStrategy(sm);

            readSettings();
            _engine = engine;
        }

        public IStockVolatilityStrategy StockVolStrategy
        {
            get { return stockVolStrategy; }
        }

        /// <summary>
        /// Real-position spreads always report real; any other spread reports the configured type
        /// unchanged, so the two middle branches return the same value as the final return.
        /// </summary>
        public virtual OptionVolatilityTypeId GetSpreadVolatilityType(ISpread s)
        {
            if (s is RealPositionSpread)
            {
                return OptionVolatilityTypeId.real;
            }
            if (optVolatilityType == OptionVolatilityTypeId.real)
            {
                return OptionVolatilityTypeId.real;
            }
            else if (optVolatilityType == OptionVolatilityTypeId.hst)
            {
                return OptionVolatilityTypeId.hst;
            }
            return optVolatilityType;
        }

        /// <summary>
        /// Delegates to the weighted average in calculateSpreadVolatility, which calls the virtual
        /// GetLegVolatility for each option leg.
        /// </summary>
        public virtual DataWithStatus<double, IVStatus> GetSpreadVolatilityValue(OptionVolatilityTypeId typeRequested, ISpread s)
        {
            return calculateSpreadVolatility(typeRequested, s);
        }

        public virtual DataWithStatus<double, IVStatus> GetLegVolatility(OptionVolatilityTypeId typeRequested, ISpreadLeg leg)
        {
            // A user-entered volatility overrides every other source, including the useMidPrice
            // mode and typeRequested.
            if (leg is UserPricedLeg && ((UserPricedLeg)leg).IsSet(UserPricedLeg.UserValue.volatility))
            {
               return new DataWithStatus<double, IVStatus>(((UserPricedLeg)leg).UserVolatility, IVStatus.Success);
            }

            // In bid mode a long real-position leg (positive ratio) has its volatility recomputed
            // by the engine from the leg's bid, ignoring typeRequested; short legs fall through to
            // the switch.
            if (!useMidPrice)
            {
                if (leg is RealPositionLeg)
                {
                    if (leg.Ratio > 0)
                    {
                        return _engine.CoreCalculator.CalculateOptionIV(leg.DataRow, leg.DataRow.Bid.Value);
                    }
                }
            }
            switch (typeRequested)
            {
                case OptionVolatilityTypeId.real:
                    if (!useMidPrice)
                    {
                        return leg.DataRow.Volatility.Value;
                    }
                    else
                    {
                        return leg.DataRow.IVOnMid.Value;
                    }
                case OptionVolatilityTypeId.hst:
                    {
                        return new DataWithStatus<double, IVStatus>(leg.DataRow.ApproximatedIV.Value, IVStatus.Success);
                    }
                case OptionVolatilityTypeId.Const:
                    // The fixed value is a percentage: 25 gives 0.25.
                    return new DataWithStatus<double, IVStatus>(optVolatilityFixedValue / 100.0, IVStatus.Success);
            }
            // Any type not handled above yields 0 with Success status.
            return new DataWithStatus<double, IVStatus>(0.0, IVStatus.Success);
         }

        public OptionVolatilityPriceType GetSpreadVolatilityPriceType(OptionVolatilityTypeId typeRequested, ISpread s)
        {
            // Each leg's price type is ORed into invalid; with no legs the result stays invalid.
            OptionVolatilityPriceType optType = OptionVolatilityPriceType.invalid;
            foreach (ISpreadLeg leg in s.Legs)
            {
                optType |= GetLegVolatilityPriceType(typeRequested, leg);
            }
            return optType;
        }

        public OptionVolatilityPriceType GetLegVolatilityPriceType(OptionVolatilityTypeId typeRequested, ISpreadLeg leg)
        {
            // Follows the same branch order as GetLegVolatility, so the reported price type
            // matches the source that method uses; Const and other types reach the final invalid.
            if (leg is UserPricedLeg && ((UserPricedLeg)leg).IsSet(UserPricedLeg.UserValue.volatility))
            {
                return OptionVolatilityPriceType.userValue;
            }

            if (!useMidPrice)
            {
                if (leg is RealPositionLeg)
                {
                    if (leg.Ratio > 0)
                    {
                        return OptionVolatilityPriceType.opositeSide;
                    }
                }
            }
            switch (typeRequested)
            {
                case OptionVolatilityTypeId.real:
                    if (!useMidPrice)
                    {
                        return OptionVolatilityPriceType.bid;
                    }
                    else
                    {
                       return OptionVolatilityPriceType.mid;
                    }
                case OptionVolatilityTypeId.hst:
                    {
                        return OptionVolatilityPriceType.bid;
                    }
            }
            return OptionVolatilityPriceType.invalid;
        }

        /// <summary>
        /// Option legs weigh |ratio × contract size| and underlying legs weigh |ratio|. Example: a
        /// call with ratio 1, size 100 and IV 0.30 adds 30 to vol and 100 to totalAbsRatio; a stock
        /// leg with ratio 100 at 0.20 adds 20 and 100; the result is 50 / 200 = 0.25.
        /// </summary>
        private DataWithStatus<double, IVStatus> calculateSpreadVolatility(OptionVolatilityTypeId typeRequested, ISpread s)
        {
            double vol = 0.0;
            int totalAbsRatio = 0;

            int contractSz = 1;
            IVStatus resultStatus = IVStatus.Success;
            foreach (ISpreadLeg leg in s.Legs)
            {
                double legVol = 0;
                if (InstrumentHelper.IsOption(leg.DataRow))
                {
                    contractSz = leg.DataRow.ContractSize.Value;
                    var legVolatilityPair = GetLegVolatility(typeRequested, leg);
                    // Each option leg overwrites resultStatus, so the returned status is that of
                    // the last option leg: a ValueTrimmed leg followed by a Success leg reports
                    // Success.
                    resultStatus = legVolatilityPair.Status;
                    switch (resultStatus)
                    {
                        case IVStatus.Success:
                        case IVStatus.ValueTrimmed:
                            legVol = legVolatilityPair.Data;
                            // Scaling by contract size, here and in totalAbsRatio, expresses
                            // option legs in underlying units so they are comparable with stock
                            // legs.
                            legVol *= contractSz;
                            totalAbsRatio += System.Math.Abs(leg.Ratio * contractSz);
                            break;
                        default:
                            // Any status other than Success or ValueTrimmed stops the loop and
                            // returns that leg's value and status unchanged.
                            return legVolatilityPair;
                    }
                }
                else if (InstrumentHelper.IsUnderlying(leg.DataRow))
                {
                    legVol = this.stockVolStrategy.GetStockVolatilityValue(leg.DataRow);
                    totalAbsRatio += System.Math.Abs(leg.Ratio);
                }
                // Legs that are neither option nor underlying add nothing here, since legVol stays
                // 0, and nothing to totalAbsRatio.
                vol += System.Math.Abs(leg.Ratio * legVol);
            }
            // With no option or underlying legs totalAbsRatio is 0, and the double division yields
            // NaN.
            vol /= totalAbsRatio;
            return new DataWithStatus<double, IVStatus>(vol, resultStatus);
        }

        void _sm_SettingsChanged(object sender, DataColumn col)
        {
            var settingsTable = _sm.SettingsRow.Table as SettingsDataSet.SettingsDataTable;
            // Only these three columns affect values here; other settings edits are ignored.
            if (col == settingsTable.OptVolatilityTypeColumn || col == settingsTable.OptVolatilityFixedValueColumn || col == settingsTable.UseMidAsPriceColumn)
            {
                readSettings();
                if (DataChanged != null)
                {
                    DataChanged(this);
                }
            }
        }

        private void readSettings()
        {
            // The stored number is cast straight to the enum, so its values must match
            // OptionVolatilityTypeId.
            optVolatilityType = (OptionVolatilityTypeId)_sm.SettingsRow.OptVolatilityType;
            optVolatilityFixedValue = _sm.SettingsRow.OptVolatilityFixedValue;
            useMidPrice = _sm.SettingsRow.UseMidAsPrice;
        }

        public event DataChangeDelegate DataChanged;
    }
}
