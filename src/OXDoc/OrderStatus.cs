namespace OXDoc
{
    public enum OrderStatusId
    {
        New,
        PendingNew,
        Received,
        Sent,
        Partial,
        Filled,
        Completed,
        DoneForDay,
        Cancelled,
        PendingCancel,
        CancelRejected,
        Replaced,
        PendingReplace,
        Expired,
        Hold
    }

    public static class OrderStatus
    {
        /// <summary>
        /// True when the order has fills, so its fill price means something.
        /// </summary>
        public static bool IsFilled(OrderStatusId status)
        {
            return status == OrderStatusId.Filled || status == OrderStatusId.Partial;
        }
    }
}
