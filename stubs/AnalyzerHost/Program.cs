// Stand-in for the missing options analyzer application that hosts EvleLin's controls: the program's start.
using System;
using System.Windows.Forms;

namespace AnalyzerHost
{
    internal static class Program
    {
        /// <summary>
        /// AnalyzerHost.exe [panel]: opens the main window on the panel named (matrix, underlier, real, theo,
        /// orders, slices, bars, search, settings, filter).
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // as the WinForms default does on Windows: an error in a handler is reported and the window goes on
            // (Mono's default closes every window)
            Application.ThreadException += (sender, e) => Print("error: {0}", e.Exception.Message);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : "matrix"));
        }

        /// <summary>one line to standard output, flushed at once, so that a run can be read as it goes</summary>
        public static void Print(string format, params object[] args)
        {
            Console.WriteLine(format, args);
            Console.Out.Flush();
        }
    }
}
