namespace Zenterix.MiniProgram.Ext
{
    /// <summary>
    /// 游戏脚本类型：
    /// 1、开发版：PC上体验的
    /// 2、蓝绿版（目前没有人使用）
    /// 3、正式版：观众端或者出现在模块上的
    /// </summary>
    internal enum ExtTypeVersion
    {
        /// <summary>
        /// Zero is the default for an unset version.
        /// </summary>
        UnknownVersion = 0,
        DevelopVersion = 1,
        BlueGreenVersion = 2,// 这个参照的就是开发版，
        FormalVersion = 3, 
    }
}
