/*
 * Declares the message-kind enums for applet traffic: the reward task result codes, network signal
 * registration, RPC-driven native controls, synchronized windows and embedded web controls. Apart
 * from the reward task codes, each enum starts with Unknown = 0 and numbers the rest in
 * declaration order. Inserting or reordering a member therefore shifts every later value the other
 * side sees.
 */
namespace VelreNex.Applet
{
    enum EAwardADTaskCode
    {
        /// <summary>
        /// This is the only negative code. Succ is 0, and the positive codes name cases other than
        /// success.
        /// </summary>
        EAwardADTaskCode_SysErr = -1,
        EAwardADTaskCode_Succ = 0,
        EAwardADTaskCode_NoCfg = 1,
        EAwardADTaskCode_NoFinish = 2,
    }

    public enum NetSignalMsgType
    {
        Unknown = 0,
        RegisterSignal,
        UnRegisterSignal,
        WSGlobalRegister,
        WSGlobalGroupsRegister,
        OnSignalled,
    }

    public enum RpcControlMessageType
    {
        Unknown = 0,
        CreateControl,
        DestoryControl,
        CreateMMF,
        DestoryMMF,
        SetLayout,
        CursorChanged,
        ResizeEvent,
        MouseEvent,
        MouseWheelEvent,
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,
        OnLayoutChange,
    }

    public enum RpcSyncWindowMsgType
    {
        Unknown = 0,
        CreateSyncWindow,
        DestorySyncWindow,
        UpdataSyncWindow,
        SetOwnSyncWindow,
        RefreshSyncWindow,
    }

    public enum WebControlMessageType
    {
        Unknown = 0,
        OpenUrl,
        Refresh,
        Back,
        Forward,
        ShowDevTools,
        Destory,
        Stop,
        CallH5Sdk,
        /// <summary>
        /// ResizeEvent through KeyPressEvent reuse names from RpcControlMessageType but not their
        /// values. Here ResizeEvent is 9; there it is 7.
        /// </summary>
        ResizeEvent,
        MouseEvent,
        MouseWheelEvent,
        KeyDownEvent,
        KeyUpEvent,
        KeyPressEvent,
        OnPaintChange,
        CursorChanged,
        TitleChanged,
        UrlsChanged,
        DocumentReady,
        LoadingError,
        LoadStateChange,
        DoSizeChange,
        DoCloseWebsite,
        DoWebsiteActive,
        DoWebsiteH5Notice,
    }
}
