namespace Zenterix.WebView.Enum
{
    /// <summary>
    /// The process exit code of each way App ends (ShutdownApp); numbered from 1, as the code gives no
    /// values, so that 0 stays a normal exit.
    /// </summary>
    public enum AppShutdownCode
    {
        EmptyParam = 1,
        InvalidParam,
        InitFailed,
        StartFailed,
        ExceptionOccured,
        MainProcessExit,
    }
}
