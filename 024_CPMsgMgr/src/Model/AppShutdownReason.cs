namespace CP.MsgMgr.Model
{
    // Only ApplicationClosing is named by the code; numbered from 0.
    public enum AppShutdownReason
    {
        ApplicationClosing = 0,
    }
}
