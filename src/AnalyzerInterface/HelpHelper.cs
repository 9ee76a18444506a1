using System;
using AnalyzerInterface.Utils;

namespace AnalyzerInterface
{
    public static class HelpHelper
    {
        public const int WM_RIGHTCLICK_HELP = 1026;

        /// <summary>The application's main window, which shows the help; set by the application.</summary>
        public static IntPtr AppWindowHandle { get; set; }

        /// <summary>Asks the application's main window to show the help of a panel.</summary>
        public static void InvokeHelp(HelpConstants.ActivePanelEnum panel)
        {
            // The panel travels in wParam as its integer enum value, and lParam is unused.
            // PostMessage queues the message and returns without waiting for the window.
            NativeInterops.PostMessage(AppWindowHandle, WM_RIGHTCLICK_HELP, (IntPtr)(int)panel, IntPtr.Zero);
        }
    }
}
