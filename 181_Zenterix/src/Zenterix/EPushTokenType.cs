/*
 * Push token sources numbered 0 to 12 with no gaps; EPushTokenType_IOS is 0, so an unset value
 * reads as it.
 */
namespace ZENTERIX
{
    public enum EPushTokenType
    {
        EPushTokenType_IOS = 0,
        EPushTokenType_YY = 1,
        EPushTokenType_HUAWEI = 2,
        EPushTokenType_UMENG = 3,
        EPushTokenType_MIX = 4,
        EPushTokenType_GETUI = 5,
        EPushTokenType_OPPO = 6,
        EPushTokenType_MEIZU = 7,
        EPushTokenType_XIAOMI = 8,
        EPushTokenType_JIGUANG = 9,
        EPushTokenType_YY_XIAOMI = 10,
        EPushTokenType_WECHAT_OPENID = 11,
        EPushTokenType_VIVO = 12,
    }
}
