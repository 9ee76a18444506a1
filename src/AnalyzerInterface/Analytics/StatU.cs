namespace AnalyzerInterface.Analytics
{
    /// <summary>
    /// Status codes of a position leg row.
    /// </summary>
    public static class StatU
    {
        /// <summary>no particular status: the value of ActivityStatus.Active</summary>
        public const int Unknown = (int)ActivityStatus.Active;
    }
}
