using System;
using AnalyzerInterface;

namespace EvleLin.Controls.OrderControl
{
    /// <summary>
    /// An order to cancel; with no order id, all the orders (the good-till-cancelled ones too when IncludeGtc).
    /// </summary>
    public class CancelOrderEventArg : EventArgs
    {
        /// <summary>
        /// OrderId is stored as given; a null or empty id is what stands for "all orders".
        /// </summary>
        public CancelOrderEventArg(string orderId, string account, bool includeGtc)
        {
            OrderId = orderId;
            Account = account;
            IncludeGtc = includeGtc;
        }

        /// <summary>
        /// These three are set only by the constructor, so the event cannot be changed after it is
        /// raised.
        /// </summary>
        public string OrderId { get; private set; }
        public string Account { get; private set; }
        public bool IncludeGtc { get; private set; }
    }

    /// <summary>
    /// An order to modify, duplicate or reverse: its id, its spread (signed quantities) and its terms.
    /// </summary>
    public class CancelReplaceEventArg : EventArgs
    {
        /// <summary>
        /// Id and spread are fixed at construction; the order terms below are filled in afterwards
        /// by whoever raises the event.
        /// </summary>
        public CancelReplaceEventArg(string orderId, ISpread spread)
        {
            OrderId = orderId;
            Spread = spread;
        }

        public string OrderId { get; private set; }
        public ISpread Spread { get; private set; }
        public string OrderType { get; set; }
        /// <summary>
        /// Limit, Stop and the activation times are nullable, so "not given" stays distinct from
        /// zero or a default date.
        /// </summary>
        public double? Limit { get; set; }
        public double? Stop { get; set; }
        public string Route { get; set; }
        public string Duration { get; set; }
        public string Account { get; set; }
        public DateTime? ActivationTime { get; set; }
        public DateTime? ActivationEndTime { get; set; }
        public string ActivationCondition { get; set; }
    }
}
