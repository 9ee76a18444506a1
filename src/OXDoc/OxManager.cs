/*
 * Decides from an order row's status code whether the order is still working at the server and so
 * can be cancelled.
 */
namespace OXDoc
{
    public static class OxManager
    {
        /// <summary>
        /// An order can be cancelled while it is working at the server.
        /// </summary>
        public static bool CanCancel(OXDataSet.OrdersRow order)
        {
            // Status is an int cast to the enum; Filled, Completed, DoneForDay, Cancelled,
            // PendingCancel, CancelRejected, Expired and any number outside the enum reach default
            // and give false.
            switch ((OrderStatusId)order.Status)
            {
                case OrderStatusId.New:
                case OrderStatusId.PendingNew:
                case OrderStatusId.Received:
                case OrderStatusId.Sent:
                case OrderStatusId.Partial:
                case OrderStatusId.Replaced:
                case OrderStatusId.PendingReplace:
                case OrderStatusId.Hold:
                    return true;
                default:
                    return false;
            }
        }
    }
}
