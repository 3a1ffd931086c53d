/*
 * Ad display-size kinds numbered 1 to 5, with None at 0 as the default.
 */
namespace PriviZa.Report
{
    /// <summary>
    /// 广告播放类型，与Advertise.Entity.AppearMethod.GetPlayType对应
    /// </summary>
    public enum AdSizeType
    {
        None = 0,
        FullScreen = 1,
        ZoomOut = 2,
        EndFrame = 3,
        PinP = 4,
        HalfScreen = 5,
    }
}
