using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AnalyzerInterface.Utils
{
    public static class NativeInterops
    {
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool PostMessageUser32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Posts a message to a window. Where user32 is not there (Mono outside Windows), the message goes through
        /// the message queue of Mono's own WinForms (XplatUI), whose loop hands it to the window's WndProc.
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                return PostMessageUser32(hWnd, msg, wParam, lParam);
            }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
            {
                Assembly forms = typeof(Control).Assembly;
                Type message = forms.GetType("System.Windows.Forms.Msg", true);
                MethodInfo post = forms.GetType("System.Windows.Forms.XplatUI", true).GetMethod("PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new[] { typeof(IntPtr), message, typeof(IntPtr), typeof(IntPtr) }, null);
                return (bool)post.Invoke(null, new[] { hWnd, Enum.ToObject(message, msg), wParam, lParam });
            }
        }
    }
}
