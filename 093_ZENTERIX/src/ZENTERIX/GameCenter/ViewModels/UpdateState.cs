namespace Zenterix.GameCenter.ViewModels
{
    /// <summary>
    /// Values are implicit from zero, so reordering members changes every stored or compared
    /// number.
    /// </summary>
    public enum UpdateState
    {
        None,       // 无
        NeedUpdate, // 需要更新
        Downloading,// 下载中
        Downloaded, // 已下载
        Installing  // 安装中
    }
}
