/*
 * Share targets numbered 1 to 8 without gaps, with copying a URL at 7; no member has value 0.
 */
namespace ZENTERIX {
    public enum LiveSharePlatform {
        LIVE_SHARE_WEIXIN_ZONE = 1,
        LIVE_SHARE_WEIXIN_FRIEND = 2,
        LIVE_SHARE_SINA_WEIBO = 3,
        LIVE_SHARE_QQ = 4,
        LIVE_SHARE_QQZONE = 5,
        LIVE_SHARE_BAIDUTIEBA = 6,
        LIVE_SHARE_COPY_URL = 7,
        LIVE_SHARE_SIXIN = 8
    }
}
