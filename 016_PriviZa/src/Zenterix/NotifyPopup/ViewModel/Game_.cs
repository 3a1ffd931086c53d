/*
 * Where an ad notice comes from and which local notice it is; both enums use None as 0.
 */
namespace Zenterix.NotifyPopup.ViewModel {
    public enum AdNoticeFrom
    {
        None = 0,       // 未知
        Server = 1,     // 服务器下发
        Local = 2,      // 本地通知
    }

    public enum LocalNoticeType
    {
        None = 0,
        GameBooster = 1,        // 游戏加速器本地广告，在加速器快启动完成的时候触发
    }
}
