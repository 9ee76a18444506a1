// Stand-in for DevExpress.XtraGrid (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System;
using System.Collections;
using System.Globalization;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public enum ColumnFilterMode { Value, DisplayText }

    /// <summary>
    /// A summary of a field over the rows: Sum/Min/Max/Count/Average, or Custom (computed by the view's
    /// CustomSummaryCalculate). SummaryValue holds the last result; DisplayFormat is a "{0:...}" pattern.
    /// </summary>
    public class GridSummaryItem
    {
        public GridSummaryItem()
        {
            FieldName = "";
            DisplayFormat = "";
        }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat, object tag)
        {
            SummaryType = summaryType;
            FieldName = fieldName ?? "";
            DisplayFormat = displayFormat ?? "";
            Tag = tag;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        public object SummaryValue { get; internal set; }

        /// <summary>
        /// encodeHtml is ignored in this stub; DevExpress HTML-encodes the returned text when it is
        /// true.
        /// </summary>
        public string GetDisplayText(object value, bool encodeHtml)
        {
            if (value == null || value is DBNull)
            {
                return "";
            }
            string format = string.IsNullOrEmpty(DisplayFormat) ? "{0}" : DisplayFormat;
            if (!format.Contains("{0"))
            {
                format = "{0:" + format + "}";
            }
            try
            {
                return string.Format(CultureInfo.CurrentCulture, format, value);
            }
            catch (FormatException)
            {
                return Convert.ToString(value);
            }
        }
    }

    /// <summary>A summary shown in the view's footer under its column.</summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem()
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType)
        {
            SummaryType = summaryType;
        }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat, object tag)
            : base(summaryType, fieldName, displayFormat, tag)
        {
        }
    }

    /// <summary>A summary of the rows of each group, shown in the group row.</summary>
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : this(summaryType, fieldName, showInGroupColumnFooter, displayFormat, null)
        {
        }

        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat, object tag)
            : base(summaryType, fieldName, displayFormat, tag)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridSummaryItemCollection : CollectionBase
    {
        public GridSummaryItem this[int index]
        {
            get { return (GridSummaryItem)List[index]; }
        }

        /// <summary>The item of the field, or null.</summary>
        public GridSummaryItem this[string fieldName]
        {
            get
            {
                foreach (GridSummaryItem item in List)
                {
                    if (item.FieldName == fieldName)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items)
            {
                List.Add(item);
            }
        }
    }

    public class GridColumnSummaryItemCollection : GridSummaryItemCollection
    {
        public GridColumnSummaryItem Add(GridColumnSummaryItem item)
        {
            List.Add(item);
            return item;
        }
    }

    public class GridGroupSummaryItemCollection : GridSummaryItemCollection
    {
        public GridGroupSummaryItem Add(GridGroupSummaryItem item)
        {
            List.Add(item);
            return item;
        }
    }
}
