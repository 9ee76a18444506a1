using System;

namespace AnalyzerInterface
{
    /// <summary>
    /// The event a tooltip is asked for (IActionTextProvider.ConfigureToolTip).
    /// </summary>
    public class KeysEventArg : EventArgs
    {
    }
}
