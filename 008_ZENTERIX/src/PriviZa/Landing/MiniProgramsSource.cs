namespace PriviZa.Landing
{
    /// <summary>
    /// 小程序打开来源
    /// </summary>
    public enum MiniProgramsSource
    {
        /// <summary>
        /// Zero is the default for an unspecified source.
        /// </summary>
        None = 0,
        /// <summary>
        /// 短剧
        /// </summary>
        ShortPlays = 1,
    }
}
