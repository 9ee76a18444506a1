/*
 * Chooses and computes the volatility used for underlying legs from user settings, falling back to
 * lower sources when preferred data is missing. GetStockVolatilityType resolves the effective
 * source for each instrument (vix, then hst, then real), and GetStockVolatilityValue reads the
 * matching value and adds the adjustment. Settings are cached at construction and reread, with
 * DataChanged raised, when one of three settings columns changes.
 */
using System.Data;

using EvleLin.Controls.SettingsControl;
using AnalyzerInterface;
using MarketDataEngine;

namespace EvleLin
{
    public class StockVolatilityStrategy : IStockVolatilityStrategy
    {
        /// <summary>
        /// Fixed value and adjustment are percentages divided by 100 when used: a fixed value of 20
        /// gives 0.20.
        /// </summary>
        double stockVolatilityFixedValue;
        StockVolatilityTypeId stockVolatilityType;
        double stockVolatilityAdjustment;
        
        protected readonly ISettingsDataModel _sm;
        /// <summary>
        /// returns user setting irrespective to what it will be due to availability of real time data
        /// </summary>
        public StockVolatilityTypeId StockVolatilityTypeSetting
        {
            get { return stockVolatilityType; }
        }

        public StockVolatilityStrategy(ISettingsDataModel sm)
        {
            _sm = sm;
            _sm.SettingsChanged += _sm_SettingsChanged;
            readSettings();
        }
        public virtual StockVolatilityTypeId GetStockVolatilityType(IInstrument stock)
        {
            // A vix setting uses vix only with a successful VIX value and live stock greeks,
            // otherwise hst if its value is present and successful, otherwise real. An hst setting
            // falls back to real; real is returned as is; any other setting is passed through.
            switch (stockVolatilityType)
            {
                case StockVolatilityTypeId.vix:
                    if (stock.VIXVolatility.Empty == false)
                    {
                        // VIX is eod. user want to use VIX as soon as it is avaialble so adding to VIX feature requested by support
                        if (stock.VIXVolatility.Value.Status == CalcStatus.Success && stock.LiveDataStatus.Has(DataStatusBit.stockGreeks))
                        {
                            return StockVolatilityTypeId.vix;
                        }
                    }
                    if (stock.HstVolatility.Empty == false)
                    {
                        if (stock.HstVolatility.Value.Status == CalcStatus.Success)
                        {
                            return StockVolatilityTypeId.hst;
                        }
                    }
                    return StockVolatilityTypeId.real;
                case StockVolatilityTypeId.hst:
                    if (stock.HstVolatility.Empty == false)
                    {
                        if (stock.HstVolatility.Value.Status == CalcStatus.Success)
                        {
                            return StockVolatilityTypeId.hst;
                        }
                    }
                    return StockVolatilityTypeId.real;
                case StockVolatilityTypeId.real:
                    return StockVolatilityTypeId.real;

                default:
                    return stockVolatilityType;
            }
        }

        /// <summary>
        /// The real case uses the fixed setting, not data from the instrument. The adjustment is
        /// added to every result: an hst value of 0.22 with an adjustment of 3 gives 0.25. An
        /// unhandled type leaves vol at 0, so only the adjustment is returned.
        /// </summary>
        public virtual double GetStockVolatilityValue(IInstrument stock)
        {
            double vol = 0;
            switch (GetStockVolatilityType(stock))
            {
                case StockVolatilityTypeId.vix:
                    vol = stock.VIXVolatility.Value.Data;
                    break;
                case StockVolatilityTypeId.hst:
                    vol = stock.HstVolatility.Value.Data;
                    break;
                case StockVolatilityTypeId.real:
                    vol = stockVolatilityFixedValue / 100.0;
                    break;
            }
            vol += stockVolatilityAdjustment / 100.0;
            return vol;
        }

        public event DataChangeDelegate DataChanged;

        private void _sm_SettingsChanged(object sender, DataColumn col)
        {
            var settingsTable = _sm.SettingsRow.Table as SettingsDataSet.SettingsDataTable;
            // Only these columns matter here; option settings are handled by
            // SpreadVolatilityStrategy's own subscription.
            if (col == settingsTable.StockVolatilityFixedValueColumn || col == settingsTable.StockVolatilityTypeColumn || col == settingsTable.StockVolatilityAdjustmentColumn)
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
            stockVolatilityFixedValue = _sm.SettingsRow.StockVolatilityFixedValue;
            // Cast straight to the enum, so stored numbers must match StockVolatilityTypeId.
            stockVolatilityType = (StockVolatilityTypeId)_sm.SettingsRow.StockVolatilityType;
            stockVolatilityAdjustment = _sm.SettingsRow.StockVolatilityAdjustment;
        }
    }
}
