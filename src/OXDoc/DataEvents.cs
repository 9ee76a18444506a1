namespace OXDoc
{
    public delegate void DataReadyEventHandler(object sender, bool ready);

    /// <summary>
    /// Tells when the host has filled the order server's data.
    /// </summary>
    public class DataEvents
    {
        private readonly object owner;

        public DataEvents(object owner)
        {
            this.owner = owner;
        }

        public bool DataReady { get; private set; }

        public event DataReadyEventHandler OnDataReady;

        /// <summary>
        /// Called by the host when its data is complete (true) or gone (false, e.g. on disconnect).
        /// </summary>
        public void SetDataReady(bool ready)
        {
            DataReady = ready;
            if (OnDataReady != null)
                OnDataReady(owner, ready);
        }
    }
}
