/*
 * Ad landing targets 0–3: external link, watermark, WeChat mini program, game detail.
 */
namespace PriviZa
{
    public enum EAdLandingType
    {
        EAD_LANDING_TYPE_EXTERNAL = 0,     // 跳外链
        EAD_LANDING_TYPE_YYBVT = 1,        // 微微卡水印
        EAD_LANDING_TYPE_VXAPPLETS = 2,    // 微信小程序
        EAD_LANDING_TYPE_GAMEDETAIL = 3,   // 游戏详情
    };
}
