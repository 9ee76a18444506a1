using log4net;

namespace AnalyzerInterface
{
    public static class LogHelper
    {
        /// <summary>The logger named after the owner's class.</summary>
        public static ILog For(object owner)
        {
            return LogManager.GetLogger(owner.GetType());
        }
    }
}
