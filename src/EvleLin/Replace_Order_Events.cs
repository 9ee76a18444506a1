/*
 * Event data for a request to replace an order. OrderId is required, and the market flag, limit,
 * stop and quantity are nullable, so one request can carry any subset of them. Account and the old
 * and updated order descriptions are not set by the constructor and must be assigned afterwards.
 */
using System;

namespace EvleLin
{
    public class ReplaceOrderEventArg : EventArgs
    {
        public ReplaceOrderEventArg(string orderId, bool? makeMarket, double? limit, double? stop, int? quantity)
        {
            OrderId = orderId;
            MakeMarket = makeMarket;
            Quantity = quantity;
            Limit = limit;
            Stop = stop;
        }
        public string OrderId { get; set; }
        public bool? MakeMarket { get; set; }
        public int? Quantity { get; set; }
        public double? Limit { get; set; }
        public double? Stop { get; set; }
        public string Account { get; set; }
        public string OldOrderDesc { get; set; }
        public string UpdatedOrderDesc { get; set; }
    }
}
