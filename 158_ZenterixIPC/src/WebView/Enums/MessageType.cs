/*
 * Kinds of web view messages; only Unknown is numbered explicitly.
 */
namespace Zenterix.IPC.WebView.Enums
{
    public enum MessageType
    {
        Unknown = 0,
        RpcCallSyncRet,
        SyncWindowHandle,
        WindowCreateFailed,
        CloseWindow,
        ShowWindow,
        NavigateToUrl,
        /// <summary>
        /// Values follow declaration order, e.g. RpcCall is 7, so inserting a member renumbers all
        /// that follow.
        /// </summary>
        RpcCall,
        TitleChanged,
        DocumentReady,
        ScriptObject,
        ReloadUrl,
        ScriptGetProperty,
        CursorChanged,
        FireMouseEventToMb,
        FireMouseWheelEventToMb,
        FireKeyDownEventToMb,
        FireKeyUpEventToMb,
        FireKeyPressEventToMb,
        FireResizeEventToMb
    }
}
