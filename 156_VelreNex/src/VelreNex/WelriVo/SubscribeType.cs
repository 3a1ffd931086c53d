namespace VelreNex.WelriVo
{
    /// <summary>
    /// Internal, so not visible outside this assembly.
    /// </summary>
    internal enum MediaPlayMode
    {
        Default = 0,
        LAVFilters, //LAVFilter plus
        FFmpeg      //ffmpeg的播放器
    }

    public enum RechargeCloseFrom
    {
        None = 0,// 未打开
        LivingRoom, // 直播间打开
    }

    /// <summary>
    /// Same name as VelreNex.TeldaTix.ShowType, so qualify it where both namespaces are
    /// imported.
    /// </summary>
    public enum ShowType
    {
        Unknow = 0,// 未知
        TreasuerBox, // 开宝箱界面
    }

    public enum SubscribeType
    {
        AddSubscribe = 0, // 订阅
        DelSubscribe, // 取消订阅
    }
}
