using System;
using System.Runtime.InteropServices;

namespace AnalyzerInterface.Utils
{
    public static class NativeInterops
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
