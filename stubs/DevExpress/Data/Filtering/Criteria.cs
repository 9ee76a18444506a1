// Stand-in for DevExpress.Data.Filtering (DevExpress can't be had): plain WinForms, only what EvleLin uses.
namespace DevExpress.Data.Filtering
{
    /// <summary>A filter condition, kept as a DataView RowFilter expression.</summary>
    public class CriteriaOperator
    {
        private readonly string _expression;

        private CriteriaOperator(string expression)
        {
            _expression = expression;
        }

        public static CriteriaOperator Parse(string expression)
        {
            return string.IsNullOrEmpty(expression) ? null : new CriteriaOperator(expression);
        }

        public override string ToString()
        {
            return _expression;
        }
    }

    public static class CriteriaToWhereClauseHelper
    {
        public static string GetDataSetWhere(CriteriaOperator criteria)
        {
            return criteria == null ? "" : criteria.ToString();
        }
    }
}
