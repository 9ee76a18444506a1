/*
 * A contract for tooltip and menu text per trading action, plus the fixed set of trading actions.
 */
using AnalyzerInterface;
using System.Windows.Forms;

namespace EvleLin
{
    public interface IActionTextProvider
    {
        bool ConfigureToolTip(KeysEventArg e, DevExpress.Utils.ToolTipControlInfo info);
        string GetMenuText(ISpread s, TradingAction action);
    }


    /// <summary>
    /// Explicit values from 0 to 5 keep each action's number fixed if members are reordered.
    /// </summary>
    public enum TradingAction
    {
        AnalyzeSpread = 0,
        TradeSpread = 1,
        AnalyzePosition = 2,
        ClosePosition = 3,
        DoublePosition = 4,
        RollPosition = 5
    }
}
