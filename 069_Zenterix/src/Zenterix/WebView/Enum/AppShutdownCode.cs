namespace Zenterix.WebView.Enum
{
    /// <summary>
    /// Each way App ends (ShutdownApp logs it and passes it to Shutdown); the code gives no values, so
    /// they are numbered from 0.
    /// </summary>
    public enum AppShutdownCode
    {
        EmptyParam,
        InvalidParam,
        InitFailed,
        StartFailed,
        ExceptionOccured,
        MainProcessExit,
        // The window's own ends (RpcWindow).
        PipeClosed,
        CreateWindowFailed,
        WindowDestroyed,
        WindowClosed,
    }
}
