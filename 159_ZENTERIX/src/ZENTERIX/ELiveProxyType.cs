/*
 * Proxy types numbered 0 to 9; Live_APP_INVALID_PROXY is zero, so an unset value reads as invalid.
 */
namespace ZENTERIX
{
	public enum ELiveProxyType
	{
		Live_APP_INVALID_PROXY,
		Live_APP_WUP_PROXY,
		Live_APP_YY_PROXY,
		Live_APP_ONLINE_WUP_PROXY,
		Live_APP_WUP_DIRECT,
		Live_WebSocket_Proxy,
		Live_WebSocket_Activity,
		Live_WebSocket_Others,
		Live_APP_WUP_STAT,
		Live_APP_WUP_LVS
	}
}
