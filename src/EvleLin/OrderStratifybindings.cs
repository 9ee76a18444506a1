/*
 * Plain data types for option spread menus: a link pairs a spread name with a display label, a
 * strategy adds put, call, long and short flags, and a category is a list of strategies.
 */
using AnalyzerInterface;
using System;
using System.Collections.Generic;

namespace EvleLin
{
    public class SpreadMenuLink : ISpreadMenuLink
    {
        public string SpreadName { get; set; }

        public string LinkName { get; set; }

        public override string ToString()
        {
            return LinkName;
        }
    }

    public class OptionStrategy : SpreadMenuLink, IOptionStrategy
    {

        public bool IncludePut { get; set; }

        public bool IncludeCall { get; set; }

        public bool IncludeLong { get; set; }

        public bool IncludeShort { get; set; }


    }

    public class MarketOutlookCategory : List<IOptionStrategy>, IMarketOutlookCategory
    {
        public string Name { get; private set; }

        public MarketCategoryType Type { get; private set; }

        public CategoryRisk Risk { get; private set; }

        /// <summary>
        /// Name, type and risk are set only here; the strategy list itself starts empty and is
        /// filled through the inherited List methods.
        /// </summary>
        public MarketOutlookCategory(string name,MarketCategoryType type,CategoryRisk risk)
        {
            Name = name;
            Type = type;
            Risk = risk;
        }


        public override string ToString()
        {
            return Name;
        }
    }

}
