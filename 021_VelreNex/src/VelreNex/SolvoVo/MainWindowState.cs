namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 主窗口状态
    /// </summary>
    public enum MainWindowState
    {
        None = 0,       // 没有明确状态
        Normal = 1,     // 正常状态(非全屏+非最大化+非最小化)
        Maximize = 2,   // 最大化状态
        Minimize = 3,   // 最小化状态
    }
}
