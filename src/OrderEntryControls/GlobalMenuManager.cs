using DevExpress.Utils.Menu;

namespace OrderEntryControls
{
    /// <summary>
    /// The application's menu manager, given to every popup menu the controls show.
    /// The host sets it; while it is null the menus show on their own.
    /// </summary>
    public static class GlobalMenuManager
    {
        public static IDXMenuManager MenuManager { get; set; }
    }
}
