namespace Zenterix.Advertise.WeChatGame.WMPF
{
    /// <summary>
    /// Login state the mini-program host reports through its user-info callback.
    /// </summary>
    public enum WmpfLoginStatus
    {
        kIlinkLoginUnknown = 0,
        kIlinkLoginOk = 1,
        kIlinkRequireAutoLogin = 2,
    }

    /// <summary>
    /// Login kind the host hands back with its login and user-info callbacks.
    /// </summary>
    public enum WmpfLoginType
    {
    }

    /// <summary>
    /// Scene of the login the host reports with the user-info callback.
    /// </summary>
    public enum WmpfLoginScene
    {
    }
}
