namespace PriviZa
{
    /// <summary>
    /// The landing page type of an ad. These values are exchanged over the bus, so they must not be
    /// renumbered.
    /// </summary>
    public enum EAdLandingType
    {
        /// <summary>
        /// 通用H5/小程序
        /// </summary>
        EAD_LANDING_TYPE_EXTERNAL = 0,

        /// <summary>
        /// 拼团原生落地页
        /// </summary>
        EAD_LANDING_TYPE_YYBVT = 1,

        /// <summary>
        /// 小程序落地
        /// </summary>
        EAD_LANDING_TYPE_VXAPPLETS = 2,

        /// <summary>
        /// 游戏下载落地页 
        /// </summary>
        EAD_LANDING_TYPE_GAMEDETAIL = 3,
    }
}
