/*
 * Enumerates message kinds. Only Unknown has an explicit value; every other member takes the
 * previous member's value plus one.
 */
using System.Security.Policy;

namespace EvneVik.WebView.Enums
{
    /// <summary>
    /// 通讯类型
    /// </summary>
    public enum MessageType
    {
        Unknown = 0,

        #region taf<>msgbus

        /// <summary>
        /// So RpcCallSyncRet is 1, ReloadUrl is 20, ErrorEvent is 21 and LoadingError is 22;
        /// inserting a member anywhere shifts the value of every member after it.
        /// </summary>
        RpcCallSyncRet,
        SyncWindowHandle,
        WindowCreateFailed,
        CloseWindow,
        ShowWindow,
        NavigateToUrl,
        RpcCall,
        TitleChanged,
        DocumentReady,
        ScriptObject,
        ScriptGetProperty,
        PaintBitUpdated,
        CursorChanged,
        FireMouseEventToMb,
        FireMouseWheelEventToMb,
        FireKeyDownEventToMb,
        FireKeyUpEventToMb,
        FireKeyPressEventToMb,
        FireResizeEventToMb,
        ReloadUrl,

        /// <summary>
        /// FireErrorEventToMb
        /// </summary>
        ErrorEvent,

        /// <summary>
        /// 加载出错
        /// </summary>
        LoadingError,
        #endregion
    }
}
