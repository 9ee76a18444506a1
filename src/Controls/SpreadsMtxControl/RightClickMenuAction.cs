using System.Windows.Forms;

using DevExpress.XtraVerticalGrid.Rows;

namespace EvleLin.Controls.SpreadsMtxControl
{
	/// <summary>
	/// This enum is used to perform the action required by invoking the method performAction
	/// </summary>
	public enum RightClickMenuAction
	{
        /// <summary>
        /// Used to perform a buy order with the clicked on row
        /// </summary>
		Buy,
        /// <summary>
        /// Used to perform a sell order with the clicked on row
        /// </summary>
		Sell,
        /// <summary>
        /// Used to perform a buy order with the strategy defined in the
        /// underlying table (strategyTable) in a seperate window
        /// </summary>
		AnalyzeBuy,
        /// <summary>
        /// Used to perform a sell order with the strategy defined in the
        /// underlying table (strategyTable) in a seperate window
        /// </summary>
		AnalyzeSell,
        /// <summary>
        /// Used to copy the selected symbol to the clip board
        /// </summary>
		CopySymbol,
        /// <summary>
        /// Used to show the help window
        /// </summary>
		Help,
        /// <summary>
        /// Used to close a currently open position with the selected row
        /// </summary>
        ClosePosition,
        /// <summary>
        /// Used to roll an open position with the selected row
        /// </summary>
        RollPosition,
        /// <summary>
        /// Used to perform an order to close the position in the strategy analyser
        /// </summary>
        AnalyzeClosingTrade,
        /// <summary>
        /// Used to perform a duplicate order in the strategy analyser
        /// </summary>
        AnalyzeDuplicateTrade
	}

}
