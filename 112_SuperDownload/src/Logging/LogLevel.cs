namespace SuperDownload.Logging
{
    /// <summary>
    /// Ordered from least to most severe; a sink passes a level at or above its own.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
    }
}
