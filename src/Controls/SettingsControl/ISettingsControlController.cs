namespace EvleLin.Controls.SettingsControl
{
    public interface ISettingsControlController
    {
        /// <summary>
        /// Should the fixed interest rate value be enabled
        /// </summary>
        bool InterestRateFixedValueEnabled { get; }

        /// <summary>
        /// Should the "Auto" interest rate value be enabled
        /// </summary>
        bool InterestRateAutoValueEnabled { get; }

        /// <summary>
        /// Get the label of the lower bounds for the graph
        /// </summary>
        string GraphFromText { get; }

        /// <summary>
        /// Get the label of the upper bounds for the graph
        /// </summary>
        string GraphToText { get; }

        /// <summary>
        /// Should the limits of the graph be enabled?
        /// </summary>
        bool GraphFromToEnabled { get; }

        /// <summary>
        /// Should plot one be enabled
        /// </summary>
        bool Plot1Enabled { get; }

        /// <summary>
        /// Should plot two be enabled
        /// </summary>
        bool Plot2Enabled { get; }

        /// <summary>
        /// Should plot three be enabled
        /// </summary>
        bool Plot3Enabled { get; }

        /// <summary>
        /// Should plot four be enabled
        /// </summary>
        bool Plot4Enabled { get; }

    }
}
