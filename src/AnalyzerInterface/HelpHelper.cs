using System;
using System.Diagnostics;
using AnalyzerInterface.Utils;

namespace AnalyzerInterface
{
    public static class HelpHelper
    {
        private const int WM_RIGHTCLICK_HELP = 1026;

        /// <summary>Asks the application's main window to show the help of a panel.</summary>
        public static void InvokeHelp(HelpConstants.ActivePanelEnum panel)
        {
            NativeInterops.PostMessage(Process.GetCurrentProcess().MainWindowHandle, WM_RIGHTCLICK_HELP, (IntPtr)(int)panel, IntPtr.Zero);
        }
    }
}
