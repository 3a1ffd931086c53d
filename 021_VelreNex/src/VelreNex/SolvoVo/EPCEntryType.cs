namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 周边cef入口的类型
    /// </summary>
    internal enum EPCEntryType
    {
        EPC_EntryType_PropMall = 1,     // 礼物商城
        EPC_EntryType_MiniGameCenter, // 小游戏
        EPC_EntryType_WebPageGameCenter, // 游戏详情
        EPC_EntryType_H5, // cef需要加载的一个url接口；
    }
}
