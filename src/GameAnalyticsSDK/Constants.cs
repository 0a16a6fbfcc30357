namespace GameAnalyticsSDK
{
    /// <summary>
    /// Constants used by GameAnalytics SDK. Must be in sync with GameAnalytics SDK payload definitions.
    /// </summary>
    public enum GAProgressionStatus
    {
        /// <summary>
        /// Undefined is 0 in each enum, so a default-initialised field reads as Undefined.
        /// </summary>
        Undefined,
        Start,
        Complete,
        Fail
    }

    public enum GAGender
    {
        Undefined,
        male,
        female
    }

    public enum GAResourceFlowType
    {
        Undefined,
        Source,
        Sink
    }

    public enum GAErrorSeverity
    {
        Undefined,
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }
}
