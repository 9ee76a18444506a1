// Stand-in for DevExpress.XtraGrid.Views.Grid (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Base of the option sets whose changes the view shows at once.</summary>
    public class ViewOptionsBase
    {
        internal GridView Owner { get; set; }

        /// <summary>
        /// Only the setters that call this relayout the view, and they call it even when the value
        /// is unchanged. The auto-properties in these classes only store their value. DevExpress
        /// option classes raise a change notification for each option they set.
        /// </summary>
        internal void Changed()
        {
            if (Owner != null)
            {
                Owner.LayoutChanged();
            }
        }
    }

    /// <summary>What the view shows: headers, indicator and footer take effect; the rest is kept as set.</summary>
    public class GridOptionsView : ViewOptionsBase
    {
        private bool _showColumnHeaders = true;
        private bool _showIndicator = true;
        private bool _showFooter;
        private bool _columnAutoWidth = true;

        public bool AllowGlyphSkinning { get; set; }
        public bool AllowHtmlDrawHeaders { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public bool RowAutoHeight { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowPreviewRowLines { get; set; }
        public bool UseDefaultDragAndDropRendering { get; set; } = true;

        public bool ShowColumnHeaders
        {
            get { return _showColumnHeaders; }
            set
            {
                _showColumnHeaders = value;
                Changed();
            }
        }

        public bool ShowIndicator
        {
            get { return _showIndicator; }
            set
            {
                _showIndicator = value;
                Changed();
            }
        }

        public bool ShowFooter
        {
            get { return _showFooter; }
            set
            {
                _showFooter = value;
                Changed();
            }
        }

        /// <summary>Whether the columns share the view's width in proportion to their Width.</summary>
        public bool ColumnAutoWidth
        {
            get { return _columnAutoWidth; }
            set
            {
                _columnAutoWidth = value;
                Changed();
            }
        }
    }

    /// <summary>Whether cells may be edited (Editable, ReadOnly); the rest is kept as set.</summary>
    public class GridOptionsBehavior : ViewOptionsBase
    {
        public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
        public EditorShowMode EditorShowMode { get; set; }
        public bool ReadOnly { get; set; }
        public bool ResizeRowHeaders { get; set; }
        public bool SmartVertScrollBar { get; set; } = true;
        public bool SummariesIgnoreNullValues { get; set; }
        public bool UseDefaultEditorsCollection { get; set; } = true;
    }

    /// <summary>Whether the user may sort (AllowSort) and resize columns (AllowColumnResizing).</summary>
    public class GridOptionsCustomization : ViewOptionsBase
    {
        private bool _allowColumnResizing = true;

        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public SnapMode CustomizationFormSnapMode { get; set; }

        public bool AllowColumnResizing
        {
            get { return _allowColumnResizing; }
            set
            {
                _allowColumnResizing = value;
                Changed();
            }
        }
    }

    public class GridOptionsDetail : ViewOptionsBase
    {
        public bool AllowExpandEmptyDetails { get; set; }
        public bool ShowDetailTabs { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
    }

    public class GridOptionsEditForm : ViewOptionsBase
    {
        public DefaultBoolean ShowOnDoubleClick { get; set; }
        public DefaultBoolean ShowOnEnterKey { get; set; }
        public DefaultBoolean ShowOnF2Key { get; set; }
        public DefaultBoolean ShowUpdateCancelPanel { get; set; }
    }

    public class GridOptionsFilter : ViewOptionsBase
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; } = true;
    }

    public class GridOptionsFind : ViewOptionsBase
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    public class GridOptionsMenu : ViewOptionsBase
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowSplitItem { get; set; } = true;
    }

    public class GridOptionsNavigation : ViewOptionsBase
    {
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool UseOfficePageNavigation { get; set; } = true;
        public bool UseTabKey { get; set; } = true;
    }

    /// <summary>Selection: MultiSelect and MultiSelectMode (rows or cells) take effect.</summary>
    public class GridOptionsSelection : ViewOptionsBase
    {
        private bool _multiSelect;
        private GridMultiSelectMode _multiSelectMode;

        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;

        public bool MultiSelect
        {
            get { return _multiSelect; }
            set
            {
                _multiSelect = value;
                Changed();
            }
        }

        public GridMultiSelectMode MultiSelectMode
        {
            get { return _multiSelectMode; }
            set
            {
                _multiSelectMode = value;
                Changed();
            }
        }
    }

    /// <summary>The appearances a grid view paints its parts with.</summary>
    public class GridViewAppearances
    {
        public GridViewAppearances()
        {
            FooterPanel = new AppearanceObject();
            GroupRow = new AppearanceObject();
            HeaderPanel = new AppearanceObject();
            Row = new AppearanceObject();
            RowSeparator = new AppearanceObject();
        }

        public AppearanceObject FooterPanel { get; private set; }
        public AppearanceObject GroupRow { get; private set; }
        public AppearanceObject HeaderPanel { get; private set; }
        public AppearanceObject Row { get; private set; }
        public AppearanceObject RowSeparator { get; private set; }
    }
}
