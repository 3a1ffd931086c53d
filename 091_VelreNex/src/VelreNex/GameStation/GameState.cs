namespace VelreNex.GameStation
{
    /// @enum GameState
    /// @brief 游戏状态
    public enum GameState
    {
        None = 0,           // 无
        Downloading,        // 下载中
        Paused,             // 暂停下载
        Downloaded,         // 下载完成
        Installing,         // 开始安装(改为完成时机)
        DownloadError,      // 下载失败
        InstallError,       // 安装失败
        Installed,          // 安装完成
        Launching,          // 启动中
        Running,            // 运行中
        Uninstalling,       // 卸载
        NeedUpdate,         // 需要更新
        Reserve,            //预约中

        Reserved,           //已预约
    };
}
