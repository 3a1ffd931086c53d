using VelreNex.NORRORIA;

/*
  * 如需更新dll包,打开VelreNex项目,修改MsgType.cs代码,不要改变消息类型顺序并生成模块打包dll,将新的dll拷贝到 HYPIPE目录下的bin目录中,
  * 同时也需要更新C#、CEF的协议解析代码
*/

namespace VelreNex.GameStation
{
    /// <summary>
    /// 状态更新状态
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// These numbers match ShareGameCenterMsg.AppStateEnum and CrossMsg.GameState. Keep all
        /// three in step wherever states are converted by value.
        /// </summary>
        None = 0,               //空或未找到
        Downloading = 1,        //游戏下载中
        Paused = 2,             //游戏下载暂停
        Downloaded = 3,         //游戏下载成功
        Installing = 4,         //游戏安装中
        DownloadError = 5,      //下载失败
        InstallError = 6,       //安装失败
        Installed = 7,          //游戏安装成功
        Launching = 8,          //游戏启动中
        Running = 9,            //游戏运行中
        Uninstalling = 10,      //游戏卸载中
        NeedUpdate = 11,        //游戏需更新
        Reserve = 12,           //预约
        Reserved = 13,         //已预约
    }
}
