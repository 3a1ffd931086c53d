/*
 * App kind: 0 is the default, 1 the live client.
 */
namespace ZENTERIX
{
    public enum ELiveAppType
    {
        Live_APP_INVALID = 0, // 默认
        Live_APP_MOB_LIVE,//live客户端
    }
}
