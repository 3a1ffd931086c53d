namespace QuaviNia
{
    /// <summary>
    /// The context of a request handed to SignalImpl and back with its answer. WUPREQ is 3, the
    /// command a NetReq from WsMarsProxy carries by default (a wup request); the code names no
    /// numbers for the other two.
    /// </summary>
    public enum WsCmd
    {
        TafProxyPackRspType = 1,
        WebSocketCommand = 2,
        WUPREQ = 3
    }
}
