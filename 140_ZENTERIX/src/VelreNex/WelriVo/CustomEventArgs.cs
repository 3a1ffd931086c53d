/*
 * Two parallel enums record where a pull was started from, and both number their members
 * identically from 0 to 4.
 */
namespace VelreNex.WelriVo
{
    public enum PullJiaoYouFrom
    {
        FromNone = 0,
        FromSendgift = 1,
        FromOrderModule = 2,
        FromApplet = 3, //来自小程序商城
        FromChangeListen = 4, //切换房间
    }
    public enum PullPartyFrom
    {
        FromNone = 0,
        FromSendgift = 1,
        FromOrderModule = 2,
        FromApplet = 3, //来自小程序商城
        FromChangeListen = 4, //换房
    }
}
