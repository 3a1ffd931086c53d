namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 任务入口定义
    /// </summary>
    internal enum EPCEntryType
    {
        EPC_EntryType_PropMall = 0x00000001,   ///< 道具商城
        EPC_EntryType_MiniGameCenter = 0x00000002,  ///< 小游戏中心
        EPC_EntryType_WebPageGameCenter = 0x00000003,///< 网页游戏中心
        /// <summary>
        /// The capital X in the hex prefix has no effect on the value.
        /// </summary>
        EPC_EntryType_H5 = 0X00000004,              ///< h5
    };
}
