/*
 * Codes tracking events 1 to 7, from impression and click through request and response; None is 0.
 */
namespace PriviZa
{
    public enum ETrackType
    {
        None = 0,

        Impression = 1,

        Click = 2,

        Close = 3,

        LandingImpression = 4,

        Play = 5,

        /// <summary>
        /// 请求
        /// </summary>
        Req = 6,
        /// <summary>
        /// 回包
        /// </summary>
        Rsp = 7,
    }
}
