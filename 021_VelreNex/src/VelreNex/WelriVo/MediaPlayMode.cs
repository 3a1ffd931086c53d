namespace VelreNex.WelriVo
{
    /// <summary>
    /// 播放模式
    /// </summary>
    internal enum MediaPlayMode
    {
        Default,    //跟随全局
        LAVFilters, //LAV Filter
        FFmpeg,     //FFmpeg
    }
}
