/*
 * Lifecycle states of a game, from download through install, launch and run to uninstall, plus
 * update and reservation states. Each value is set explicitly from 0 to 13.
 */
namespace VelreNex.GameStation;

/// 游戏状态
public enum GameState
{
    None = 0,
    Downloading = 1,
    Paused = 2,
    Downloaded = 3,             // 下载完成，base2.0下载完成后不会进行静默安装
    Installing = 4,
    DownloadError = 5,          // 游戏下载出现错误，可以尝试重新安装
    InstallError = 6,           // 安装错误，base2.0静默安装失败，设置为此状态，底部图标会有安装中断标识，点击则会调用带参安装
    Installed = 7,
    Launching = 8,
    Running = 9,
    Uninstalling = 10,
    NeedUpdate = 11,            // 游戏需要更新，比状态比较多
    Reserve = 12,               // 预约
    Reserved = 13,              // 已预约
}
