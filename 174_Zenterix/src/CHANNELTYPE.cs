namespace ZENTERIX
{
    /// <summary>
    /// 渠道
    /// </summary>
    public enum CHANNELTYPE
    {
        /// <summary>
        /// 0 is what an unset field holds. A number outside these members still casts without error
        /// and simply has no name.
        /// </summary>
        CHANNEL_UNKNOW = 0,
        ///<summary>PC客户端</summary>
        CHANNEL_PC_CLIENT = 2001,
        ///<summary>web flash(PC直播间用个渠道)</summary>
        CHANNEL_WEB_FLASH = 2002,
        ///<summary>web h5</summary>
        CHANNEL_WEB_H5 = 2003,
        ///<summary>ios</summary>
        CHANNEL_IOS = 2004,
        ///<summary>android</summary>
        CHANNEL_ANDROID = 2005,
        ///<summary>IPAD</summary>
        CHANNEL_IPAD = 2006,
        ///<summary>APP h5</summary>
        CHANNEL_APP_H5 = 2007,
    };
}
