/*
 * Request modes for network calls; only the first eight names have distinct values (0 to 7), and
 * every name after SpecialThread is an alias.
 */
namespace BelvaTra.Net
{
    public enum ReqMode
    {
        Http, 
        WS, // websocket
        WSAndHttp,
        Default,
        Normal,
        Promise,
        WaitOpenId,
        SpecialThread,
        /// <summary>
        /// These aliases all equal Default (3), so comparisons cannot tell them apart and ToString
        /// on 3 may return any of their names.
        /// </summary>
        NeverStop = Default,
        REQQUICK = Default,
        FUNC_REQ_ASYNC = Default,
        MODE_NETWORK_ONLY = Default,
        SendAndRecv = Default,
        TARS_FUNCTIONCALL_MODE = Default,
        REQUEST_ALLOW_CACHE = Default,
        RT_SYNC_RSP = Default,
        NETIMPL = Default,
        Silent = Default,
        OnlyNetCall = Default,
        UseResultCache = Default,
        OnlyRequest = Default,
        CacheThenNetwork = Default,
        Cache = Default,
        ONCE_ASY = Default,
        CareResult = Default,
        ImmediateRequest = Default,
        ReqMode_SendOnly = Default,
        WUP_CACHE = Default,
        NoLimitedAsyncRetry = Default,
        SendQuickSend = Default,
        ERM_NOT_CACHE = Default,
        ENUM_WUP_SERVERSTATE_ACTIVE = Default,
        /// <summary>
        /// Hybrid equals WSAndHttp (2).
        /// </summary>
        Hybrid = WSAndHttp,
    }
}
