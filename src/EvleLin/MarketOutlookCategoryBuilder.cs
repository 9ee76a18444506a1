/*
 * Builds a fixed catalog of option strategies, grouped by market outlook and risk, and turns a
 * strategy or a whole category into concrete spreads by querying the injected spread builder. The
 * category list and the standalone strategy list are each built on the first request, kept in a
 * field and returned as that same list object afterwards. For a strategy, GetSpreads queries long
 * spreads, short spreads or both, according to the strategy's flags, and applies a filter made
 * from ShowOptions. Selector then keeps the call side, the put side or both from each put/call
 * pair. For a category, GetSpreads simply joins the results of its strategies in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AnalyzerInterface;
using EvleLin.Properties;
using MarketDataEngine.StandardSpreads;
using OptionsCache;

namespace EvleLin
{
  public class MarketOutlookCategoryBuilder : IMarketOutlookCategoryBuilder
  {
    /// <summary>
    /// Null until the first call to GetAllMarketOutlookCategories. That call stores the built list
    /// here and hands out this same object, so a caller that changes the list changes what every
    /// later caller sees.
    /// </summary>
    private List<IMarketOutlookCategory> lstCategories;
    /// <summary>
    /// Cache for GetAllOptionStrategies. It follows the same build-once rule as lstCategories and
    /// holds objects separate from those inside the categories.
    /// </summary>
    private List<IOptionStrategy> lstOptionStrategies;
    /// <summary>
    /// The builder is stored without a null check. A null argument only fails later, when
    /// GetSpreads calls QuerySpreads on it.
    /// </summary>
    public MarketOutlookCategoryBuilder(ISpreadBuilder sb)
    {
      SpreadBuilder = sb;
      
    }

    /// <summary>
    /// The only source of spread data in this class. The private setter means it can be set only
    /// from inside the class, here by the constructor.
    /// </summary>
    public ISpreadBuilder SpreadBuilder { get; private set; }



    /// <summary>
    /// Read again on every strategy query to create a new OptionCategoryFilter, so a change here
    /// affects the next GetSpreads call. The cached catalog lists are not affected.
    /// </summary>
    public ShowOptionCategory ShowOptions { get; set;}
    // Func<double, double, double, int> -- capital, risk and price as parameters
    private Func<double, double, double, int> UseRisk = (capital, risk, price) =>
    {
      return (risk == 0 || risk == double.PositiveInfinity) ? 0 : (int)(capital / risk);
    };
    private Func<double, double, double, int> UsePriceAbs = (capital, risk, price) =>
    {
      return (price == 0) ? 0 : (int)(capital / Math.Abs(price));
    };
    private Func<double, double, double, int> UseZero = (capital, risk, price) =>
    {
      return 0;
    };

    /// <summary>
    /// Returns the number of root categories there are.
    /// Root categories are up arrow, down arrow, double up-down arrow,
    /// and smile sign.
    /// </summary>
    public int CategoriesRootCount
    {
      // Fixed at 4, matching the four MarketCategoryType values used in BuildCategoriesList
      // (bullish, bearish, active, quiet). The list itself holds seven categories, because
      // outlooks are split by limited or unlimited risk.
      get { return 4; }
    }

    /// <summary>
    /// Returns all the market outlook categories
    /// </summary>
    /// <returns></returns>
    public IList<IMarketOutlookCategory> GetAllMarketOutlookCategories()
    {
      // Lazy construction: the first call builds the list and later calls skip the build.
      if (lstCategories == null)
        // construct this list once
        lstCategories = BuildCategoriesList();

      return lstCategories;
    }

    /// <summary>
    /// Builds the list of categories and the strategies therein
    /// </summary>
    /// <returns></returns>
    private List<IMarketOutlookCategory> BuildCategoriesList()
    {
      // Categories are appended in this order: bullish limited, bullish unlimited, bearish
      // limited, bearish unlimited, active limited, quiet limited, quiet unlimited. The active
      // outlook has no unlimited-risk entry.
      List<IMarketOutlookCategory> result = new List<IMarketOutlookCategory>();
      // Reused for each category in turn. Each instance is added to result before m is pointed at
      // the next one.
      MarketOutlookCategory m;


      /************ BULLISH, LIMITED RISK ***************/
      m = new MarketOutlookCategory(Resources.Bullish + ";" + Resources.LimitedRisk,
        MarketCategoryType.BullishMarket, CategoryRisk.Limited);
      // LinkName is display text built from resource words plus the SpreadName of a newly created
      // Vertical. SpreadName uses the static Vertical.Name, and that value is the one GetSpreads
      // passes to QuerySpreads. With only IncludeShort and IncludePut set, only short spreads are
      // queried and only put sides are kept.
      m.Add(new OptionStrategy()
      {
        LinkName = Resources.Sell + " " + Resources.Put + " " + new MarketDataEngine.StandardSpreads.Vertical().SpreadName,
        IncludeShort = true, IncludePut = true,
        SpreadName = Vertical.Name
      });
      // Long-only with calls only, so GetSpreads makes just the long query and Selector returns
      // pc.Call from each pair.
      m.Add(new OptionStrategy()
      {
        LinkName = Resources.Buy + " " + Resources.Call + " " + new MarketDataEngine.StandardSpreads.Vertical().SpreadName,
        IncludeLong = true, IncludeCall = true,
        SpreadName = Vertical.Name
      });
      // Same flags as the call vertical above, but it looks up spreads under Single.Name instead
      // of Vertical.Name.
      m.Add(new OptionStrategy()
      {
        LinkName = Resources.Buy + " " + Resources.Call,
        IncludeLong = true, IncludeCall = true,
        SpreadName = Single.Name
      });
      result.Add(m);


      /************ BULLISH, UNLIMITED RISK ***************/
      m = new MarketOutlookCategory(Resources.Bullish + ";" + Resources.UnlimitedRisk,
        MarketCategoryType.BullishMarket, CategoryRisk.Unlimited);
      // The only strategy in the bullish unlimited-risk category: the short query for Single.Name,
      // keeping put sides.
      m.Add(new OptionStrategy()
        {
          LinkName = Resources.Sell + " " + Resources.Put,
          IncludeShort = true, IncludePut = true,
          SpreadName = Single.Name
        });
      result.Add(m);


      /************ BEARISH, LIMITED RISK ***************/
      m = new MarketOutlookCategory(Resources.Bearish + ";" + Resources.LimitedRisk,
        MarketCategoryType.BearishMarket, CategoryRisk.Limited);
      // These bearish entries mirror the bullish limited ones with put and call swapped, and they
      // use the same verb-plus-type LinkName pattern.
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Sell + " " + Resources.Call + " " + new MarketDataEngine.StandardSpreads.Vertical().SpreadName,
                IncludeShort = true, IncludeCall = true,
                SpreadName = Vertical.Name
              });
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Buy + " " + Resources.Put + " " + new MarketDataEngine.StandardSpreads.Vertical().SpreadName,
                IncludeLong = true, IncludePut = true,
                SpreadName = Vertical.Name
              });
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Buy + " " + Resources.Put,
                IncludeLong = true, IncludePut = true,
                SpreadName = Single.Name
              });
      result.Add(m);

      /************ BEARISH, UNLIMITED RISK ***************/
      m = new MarketOutlookCategory(Resources.Bearish + ";" + Resources.UnlimitedRisk,
        MarketCategoryType.BearishMarket, CategoryRisk.Unlimited);
      m.Add(new OptionStrategy()
      {
        LinkName = Resources.Sell + " " + Resources.Call,
        IncludeShort = true, IncludeCall = true,
        SpreadName = Single.Name
      });
      result.Add(m);

      /************ ACTIVE MARKET, LIMITED RISK ***************/
      m = new MarketOutlookCategory(Resources.ActiveMarket + ";" + Resources.LimitedRisk,
        MarketCategoryType.ActiveMarket, CategoryRisk.Limited);
      // Both put and call flags are set, so each returned pair contributes two spreads, call first
      // and then put.
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Buy + " " + new MarketDataEngine.StandardSpreads.Straddle().SpreadName,
                IncludeLong = true, IncludePut = true, IncludeCall = true,
                SpreadName = Straddle.Name
              });
      // Same flags as the long straddle. Only the looked-up spread name differs.
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Buy + " " + new MarketDataEngine.StandardSpreads.Strangle().SpreadName,
                IncludeLong = true, IncludePut = true, IncludeCall = true,
                SpreadName = Strangle.Name
              });
      result.Add(m);

      /************ QUIET MARKET, LIMITED RISK ***************/
      m = new MarketOutlookCategory(Resources.QuietMarket + ";" + Resources.LimitedRisk,
        MarketCategoryType.QuietMarket, CategoryRisk.Limited);
      // A call butterfly and a put butterfly share Butterfly.Name. The two entries differ only in
      // which side Selector keeps.
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Buy + " " + Resources.Call + " " + new MarketDataEngine.StandardSpreads.Butterfly().SpreadName,
                IncludeLong = true, IncludeCall = true,
                SpreadName = Butterfly.Name
              });
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Buy + " " + Resources.Put + " " + new MarketDataEngine.StandardSpreads.Butterfly().SpreadName,
                IncludeLong = true, IncludePut = true,
                SpreadName = Butterfly.Name
              });
      result.Add(m);

      /************ QUIET MARKET, UNLIMITED RISK ***************/
      m = new MarketOutlookCategory(Resources.QuietMarket + ";" + Resources.UnlimitedRisk,
        MarketCategoryType.QuietMarket, CategoryRisk.Unlimited);
      // Short-only with both sides, so every pair from the short query yields its call and its
      // put.
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Sell + " " + new MarketDataEngine.StandardSpreads.Straddle().SpreadName,
                IncludeShort = true, IncludePut = true, IncludeCall = true,
                SpreadName = Straddle.Name
              });
      m.Add(new OptionStrategy()
              {
                LinkName = Resources.Sell + " " + new MarketDataEngine.StandardSpreads.Strangle().SpreadName,
                IncludeShort = true, IncludePut = true, IncludeCall = true,
                SpreadName = Strangle.Name
              });
      result.Add(m);

      // A new list on each call to this method. GetAllMarketOutlookCategories makes sure this
      // happens once.
      return result;
    }

    /// <summary>
    /// Returns all builtin option strategies
    /// </summary>
    /// <returns></returns>
    public IList<IOptionStrategy> GetAllOptionStrategies()
    {
      if (lstOptionStrategies == null)
        // construct this list once
        lstOptionStrategies = BuildOptionStrategiesList();

      return lstOptionStrategies;
    }

    /// <summary>
    /// Builds the list of strategies independently of the categories
    /// </summary>
    /// <returns></returns>
    private List<IOptionStrategy> BuildOptionStrategiesList()
    {
      // Twenty-two entries, independent of the categories. LinkName is usually the static spread
      // name itself. The four covered-stock entries instead take resource names, share
      // CoveredStock.Name, and are told apart only by their long/short and put/call flags. For
      // example, covered call sets IncludeLong and IncludeCall.
      return new List<IOptionStrategy>()
      {
        new OptionStrategy()
        {
          // With all four flags set, GetSpreads runs both the long and the short query, and each
          // pair yields both its call and its put.
          LinkName = Single.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = Single.Name
        },
        new OptionStrategy()
        {
          LinkName = Straddle.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = false, IncludeCall = true,
          SpreadName = Straddle.Name
        },
        new OptionStrategy()
        {
          LinkName = Strangle.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = false, IncludeCall = true,
          SpreadName = Strangle.Name
        },
        new OptionStrategy()
        {
          LinkName = Vertical.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = Vertical.Name
        },
        new OptionStrategy()
        {
          LinkName = RatioSprd1x2.Name,
          IncludeLong = false, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = RatioSprd1x2.Name
        },
        new OptionStrategy()
        {
          LinkName = RatioSprd1x3.Name,
          IncludeLong = false, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = RatioSprd1x3.Name
        },
        new OptionStrategy()
        {
          LinkName = RatioSprd2x3.Name,
          IncludeLong = false, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = RatioSprd2x3.Name
        },
        new OptionStrategy()
        {
          LinkName = RatiosBksprd1x2.Name,
          IncludeLong = true, IncludeShort = false, IncludePut = true, IncludeCall = true,
          SpreadName = RatiosBksprd1x2.Name
        },
        new OptionStrategy()
        {
          LinkName = RatiosBksprd1x3.Name,
          IncludeLong = true, IncludeShort = false, IncludePut = true, IncludeCall = true,
          SpreadName = RatiosBksprd1x3.Name
        },
        new OptionStrategy()
        {
          LinkName = RatiosBksprd2x3.Name,
          IncludeLong = true, IncludeShort = false, IncludePut = true, IncludeCall = true,
          SpreadName = RatiosBksprd2x3.Name
        },
        new OptionStrategy()
        {
          LinkName = Butterfly.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = Butterfly.Name
        },
        new OptionStrategy()
        {
          LinkName = IronButterfly.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = false, IncludeCall = true,
          SpreadName = IronButterfly.Name
        },
        new OptionStrategy()
        {
          LinkName = Condor.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = Condor.Name
        },
        new OptionStrategy()
        {
          LinkName = IronCondor.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = false, IncludeCall = true,
          SpreadName = IronCondor.Name
        },
        new OptionStrategy()
        {
          LinkName = Resources.CoveredCall,
          IncludeLong = true, IncludeShort = false, IncludePut = false, IncludeCall = true,
          SpreadName = CoveredStock.Name
        },
        new OptionStrategy()
        {
          LinkName = Resources.CoveredPut,
          IncludeLong = false, IncludeShort = true, IncludePut = true, IncludeCall = false,
          SpreadName = CoveredStock.Name
        },
        new OptionStrategy()
        {
          LinkName = Resources.MarriedPut,
          IncludeLong = true, IncludeShort = false, IncludePut = true, IncludeCall = false,
          SpreadName = CoveredStock.Name
        },
        new OptionStrategy()
        {
          LinkName = Resources.MarriedCall,
          IncludeLong = false, IncludeShort = true, IncludePut = false, IncludeCall = true,
          SpreadName = CoveredStock.Name
        },
        new OptionStrategy()
        {
          LinkName = Collar.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = false, IncludeCall = true,
          SpreadName = Collar.Name
        },
        new OptionStrategy()
        {
          LinkName = Combo.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = false, IncludeCall = true,
          SpreadName = Combo.Name
        },
        new OptionStrategy()
        {
          LinkName = Calendar.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = Calendar.Name
        },
        new OptionStrategy()
        {
          LinkName = Diagonal.Name,
          IncludeLong = true, IncludeShort = true, IncludePut = true, IncludeCall = true,
          SpreadName = Diagonal.Name
        }
      };
    }

    /// <summary>
    /// Returns the spreads of all strategies of a category for a given underlier.
    /// </summary>
    /// <param name="category"></param>
    /// <param name="SpreadWidth"></param>
    /// <param name="underlier"></param>
    /// <param name="ProximityOnStrikesBelow"></param>
    /// <param name="ProximityOnStrikesAbove"></param>
    /// <param name="NumExpirations"></param>
    /// <returns></returns>
    public IEnumerable<ISpread> GetSpreads(IMarketOutlookCategory category,
      int SpreadWidth, string underlier,
      int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations)
    {
      // Delegates with an expiration width of 1.
      return GetSpreads(category, SpreadWidth, 1, underlier, ProximityOnStrikesBelow, ProximityOnStrikesAbove, NumExpirations);
    }
    public IEnumerable<ISpread> GetSpreads(IMarketOutlookCategory category,
      int SpreadWidth, int ExpWidth, string underlier,
      int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations)
    {
      // Results come in the category's strategy order, with duplicates kept. An empty category
      // yields an empty list and no queries.
      List<ISpread> lstSpr = new List<ISpread>();
      // The category is enumerated directly, so its iteration order decides the order of the
      // returned spreads.
      foreach (IOptionStrategy st in category)
        lstSpr.AddRange(GetSpreads(st, SpreadWidth, ExpWidth, underlier,
          ProximityOnStrikesBelow, ProximityOnStrikesAbove, NumExpirations));

      return lstSpr;
    }


    public IEnumerable<ISpread> GetSpreads(IOptionStrategy strategy,
      int SpreadWidth, string underlier,
      int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations)
    {
      // Delegates with an expiration width of 1.
      return GetSpreads(strategy, SpreadWidth, 1, underlier, ProximityOnStrikesBelow, ProximityOnStrikesAbove, NumExpirations);
    }
    public IEnumerable<ISpread> GetSpreads(IOptionStrategy strategy,
      int SpreadWidth, int ExpWidth, string underlier,
      int ProximityOnStrikesBelow, int ProximityOnStrikesAbove, int NumExpirations)
    {
      // The long results go in first and the short results follow, so a strategy with both flags
      // returns its long spreads ahead of its short ones.
      List<ISpread> lstSpr = new List<ISpread>();
      // One filter object, built from ShowOptions as it is at this moment, is passed to both the
      // long and the short query.
      IInstrumentFilter contrFilter = new OptionCategoryFilter(ShowOptions);
      // The long branch passes true as QuerySpreads' first argument, and the short branch below
      // passes false. The other arguments are the same in both.
      if (strategy.IncludeLong)
      {
        IEnumerable<IPutCallSpreads> spreads =
          SpreadBuilder.QuerySpreads(true, SpreadWidth, strategy.SpreadName,
          underlier, contrFilter, ExpWidth,
          ProximityOnStrikesBelow, ProximityOnStrikesAbove, NumExpirations);
        // A null result from the builder counts as no spreads rather than an error. SelectMany
        // flattens the zero, one or two spreads Selector returns per pair.
        if (spreads != null)
          lstSpr.AddRange(spreads.SelectMany(pc => Selector(pc, strategy)));
      }

      if (strategy.IncludeShort)
      {
        IEnumerable<IPutCallSpreads> spreads =
          SpreadBuilder.QuerySpreads(false, SpreadWidth, strategy.SpreadName,
          underlier, contrFilter, ExpWidth,
          ProximityOnStrikesBelow, ProximityOnStrikesAbove, NumExpirations);
        // Same null handling as the long branch. Here the pairs come from the query made with
        // false.
        if (spreads != null)
          lstSpr.AddRange(spreads.SelectMany(pc => Selector(pc, strategy)));
      }
      // If neither IncludeLong nor IncludeShort is set, the builder is never called and the list
      // is empty.
      return lstSpr;
    }

    public int CalculateQuantity(ISpread s,
      double InitialCapital, double MaximumRisk, double MarketPrice)
    {
      return 0;
    }

    /// <summary>
    /// Picks sides by the strategy's put/call flags. Both flags give call then put, one flag gives
    /// just that side, and neither gives an empty array. In that last case, any queries already
    /// made contribute nothing.
    /// </summary>
    private IEnumerable<ISpread> Selector(IPutCallSpreads pc, IOptionStrategy strategy)
    {
      if (strategy.IncludePut && strategy.IncludeCall)
        return new ISpread[] { pc.Call, pc.Put };
      else if (strategy.IncludePut)
        return new ISpread[] { pc.Put };
      else if (strategy.IncludeCall)
        return new ISpread[] { pc.Call };
      return new ISpread[0];
    }
  }
}
