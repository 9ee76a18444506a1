using System;
using System.ComponentModel;

// Enum values are stored as int in DataSets and settings files: append, don't reorder.
// Where the code spells one value two ways, both names have the same value.
namespace AnalyzerInterface
{
    #region Spreads and instruments

    public enum Side
    {
        None,
        NONE = None,
        Buy,
        Sell = -Buy, // a leg's SIDE is the sign of its quantity: the handlers negate a side and take its sign
        SellShort = 3,
        Cover,
        Covert,
        Long,
        Short,
        Bid,
        Ask,
        Debit,
        Credit,
        Sold,
        BTO,
        BTC,
        STO,
        STC,
        SyntheticLong,
        SyntheticShort,
        Mixed,
        Invalid,
        Empty,
        Unknown,
        UNDEFINED
    }

    /// <summary>
    /// Put before Call: the queries order options by strike, then put, call. Stock and Future: the OTYPE of a leg
    /// that is no option (RealPositionsControlHelper.FillLegInfoFromInstrument).
    /// </summary>
    public enum OptionType
    {
        Future = -3,
        Stock = -2,
        [Description("Put")] Put = 0,
        [Description("Put")] put = Put,
        [Description("Call")] Call,
        [Description("Call")] call = Call
    }

    public enum InstrumentType
    {
        [Description("")] NotSet,
        [Description("Stock")] Stock,
        [Description("Stock")] Equity = Stock,
        [Description("Index")] Index,
        [Description("Option")] Option,
        [Description("Equity Option")] OptionOnEquity,
        [Description("Index Option")] IndexOption,
        [Description("Future")] Future,
        [Description("Future")] Futures = Future,
        [Description("Future Option")] FutureOption
    }

    /// <summary>Values of the legs' INSTRUMENT column.</summary>
    public enum InstrumentTypes
    {
        Underlying = 1
    }

    public enum ExpiryType
    {
        [Description("")] Unknown,
        [Description("Monthly")] Monthly,
        [Description("Weekly")] Weekly,
        [Description("Serial")] Serial,
        [Description("EOM")] EOM
    }

    /// <summary>Statuses of a theoretical leg; Expired is the value of PositionListControl.LegStatus.Expired.</summary>
    public enum PositionStatus
    {
        Old = -1,
        Expired = 1
    }

    /// <summary>Statuses of a real position row.</summary>
    public enum ActivityStatus
    {
        Active,
        RemovedMode
    }

    public enum ShowPositionsType
    {
        All, // the default of a theoretical list: real and theoretical positions
        RealPositions,
        TheoreticalPositions
    }

    /// <summary>Option classes shown in a chain (the chain filter).</summary>
    [Flags]
    public enum ShowOptionCategory
    {
        [Description("Monthlies")] Monthlies = 1,
        [Description("Weeklys")] Weeklies = 2,
        [Description("Quarterly")] Quarterlies = 4,
        [Description("Standard")] StandardUnadjusted = 8,
        [Description("Adjusted")] AdjustedTickers = 16,
        [Description("Mid Cap")] MidCap = 32,
        [Description("Weeklys")] Weeklys = Weeklies,
        [Description("EOM")] EOM = 128,
        [Description("Quarterly")] Quarterly = Quarterlies,
        [Description("AM")] AM = 512,
        [Description("Mini")] Mini = 1024,
        [Description("Standard")] Standard = 2048
    }

    public enum MarketCategoryType
    {
        BullishMarket,
        BearishMarket,
        ActiveMarket,
        QuietMarket
    }

    public enum CategoryRisk
    {
        Limited,
        Unlimited
    }

    public enum CalcStatus
    {
        Success
    }

    public enum IVStatus
    {
        Success,
        ValueTrimmed,
        /// <summary>no volatility prices the option (data missing or expired)</summary>
        Failed
    }

    [Flags]
    public enum DataStatusBit
    {
        stockGreeks = 1
    }

    #endregion

    #region Controls

    /// <summary>What a left click on a price does.</summary>
    public enum ClickAction
    {
        Trade,
        Analyze
    }

    /// <summary>How a slice price follows the underlying's last price.</summary>
    public enum PriceMode
    {
        Last,
        Percent,
        Point,
        Sigma,
        ManualPrice,
        SpotOffset
    }

    public enum NumExpirations
    {
        [Description("All")] ALL,
        [Description("All")] AllResults = ALL,
        [Description("1")] One,
        [Description("2")] Two,
        [Description("3")] Three,
        [Description("4")] Four
    }

    public enum ExpirationProperSettings
    {
        NextExpirations,
        ExpirationDateRange
    }

    public enum StrikeProperSettings
    {
        AboveBelow,
        StrikesPricesFrom
    }

    public enum SymbolSearchField
    {
        Description,
        Symbol,
        SymbolCode = Symbol
    }

    [Flags]
    public enum SearchOptionsTypeMask
    {
        Composite = 1,
        Regional = 2,
        Mini = 4
    }

    [Flags]
    public enum SearchOptionsPutCallMask
    {
        CallSide = 1,
        PutSide = 2
    }

    public enum RankingField
    {
        [Description("Return % (High P/L)")] ReturnPercentHighPL
    }

    #endregion

    #region Settings

    /// <summary>Const is 1: settings upgraded from an old file are set to 1, "fixed".</summary>
    public enum OptionVolatilityTypeId
    {
        [Description("Implied")] real,
        [Description("Fixed")] Const,
        [Description("Historical")] hst
    }

    /// <summary>real takes the fixed value, as Const does.</summary>
    public enum StockVolatilityTypeId
    {
        [Description("Fixed")] Const,
        [Description("Fixed")] real = Const,
        [Description("VIX")] vix,
        [Description("Historical")] hst
    }

    public enum DateRangeTypeId
    {
        [Description("Custom")] Custom,
        [Description("Now to Earliest Exp.")] Earliest_Latest,
        [Description("Now to Latest Exp.")] Earliest_Furthest
    }

    /// <summary>Older name of DateRangeTypeId.</summary>
    public enum XDateRange
    {
        Custom = DateRangeTypeId.Custom
    }

    public enum InterestRateTypeId
    {
        [Description("Fixed")] Const,
        [Description("Fixed")] Fixed = Const,
        [Description("Automatic")] Automatic,
        [Description("Automatic")] SpreadsAutomation = Automatic
    }

    public enum OptVolSliderRangeId
    {
        [Description("10%")] Pct10,
        [Description("50%")] Pct50,
        [Description("100%")] Pct100
    }

    public enum StockVolSliderRangeId
    {
        [Description("10%")] Pct10,
        [Description("50%")] Pct50,
        [Description("100%")] Pct100
    }

    public enum ChartTypeId
    {
        [Description("2D Graph")] Graph2D,
        [Description("3D Graph")] Graph3D
    }

    public enum PricingModelId
    {
        [Description("Black-Scholes")] BlackScholes,
        [Description("Binomial")] Binomial
    }

    public enum GraphPositionsType
    {
        [Description("All")] All,
        [Description("Theoretical")] Theoretical,
        [Description("Real")] Real
    }

    public enum NumStrikes
    {
        [Description("All")] All,
        [Description("10")] Ten = 10,
        [Description("20")] Twenty = 20,
        [Description("40")] Forty = 40
    }

    public enum UpdateRate
    {
        [Description("Real Time")] RealTime,
        [Description("1 sec.")] OneSecond = 1,
        [Description("5 sec.")] FiveSeconds = 5,
        [Description("10 sec.")] TenSeconds = 10
    }

    public enum PriceFormatType
    {
        [Description("Fractions")] Fractions,
        [Description("Fractions as decimals")] Decimals
    }

    public enum ExpectedMoveCalculation
    {
        [Description("Implied Volatility")] ImpliedVolatility,
        [Description("Historical Volatility")] HistoricalVolatility
    }

    /// <summary>Number of P&amp;L plots (the value is the count).</summary>
    public enum NumPlotsType
    {
        [Description("1")] One = 1,
        [Description("2")] Two,
        [Description("3")] Three,
        [Description("4")] Four
    }

    /// <summary>Number of futures expirations shown.</summary>
    public enum ProxFutures
    {
        [Description("1")] One = 1,
        [Description("2")] Two,
        [Description("3")] Three,
        [Description("4")] Four
    }

    #endregion
}
