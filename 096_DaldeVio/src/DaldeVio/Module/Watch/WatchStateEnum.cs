namespace DaldeVio.Module.Watch
{
    /// <summary>
    /// WatchProxy.iMainWndState, passed to the watch process as iClientWndState; there 0 means
    /// neither minimized nor hidden.
    /// </summary>
    public enum WatchStateEnum
    {
        kWatch_Normal,
        kWatch_Min,
        kWatch_Hide,
    }
}
