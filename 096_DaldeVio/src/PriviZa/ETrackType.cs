

namespace PriviZa
{
    /// <summary>
    /// ETrackType
    /// 回传上报数据类型
    /// </summary>
    public enum ETrackType :int 
    {
        /// <summary>
        /// None = 0
        /// </summary>
        None = 0, 
        /// <summary>
        /// Impression = 1
        /// </summary>
        Impression = 1, 
        /// <summary>
        /// Click = 2
        /// </summary>
        Click = 2, 
        /// <summary>
        /// Close = 3
        /// </summary>
        Close = 3, 
        /// <summary>
        /// LandingImpression = 4
        /// </summary>
        LandingImpression = 4, 
        /// <summary>
        /// Play = 5
        /// </summary>
        Play = 5, 
        /// <summary>
        /// Req = 6
        /// </summary>
        Req = 6, 
        /// <summary>
        /// Rsp = 7
        /// </summary>
        Rsp = 7, 
    }
}
