using DevExpress.XtraGrid.Views.Grid;

namespace EvleLin.Utils
{
    /// <summary>
    /// Kept by a positions list for the filter drop-downs of its view; the list only creates it.
    /// </summary>
    public class CustomFilterPopupHelper
    {
        private readonly GridView _view;

        /// <summary>
        /// The view is only stored; construction attaches nothing to it.
        /// </summary>
        public CustomFilterPopupHelper(GridView view)
        {
            _view = view;
        }
    }
}
