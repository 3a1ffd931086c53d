namespace ShareGameCenterMsg.CrossMsg
{
    public enum GetGameCommand
    {
        /// <summary>
        /// Auto is -1 so Get keeps zero, which means a zero-initialised command only reads.
        /// </summary>
        Auto = -0x1,
        Get = 0x0,//只读不改游戏状态
        Pause = 0x1,//把下载中的游戏暂停下载 insert中的command也可以是这个
        Cancel = 0x2,//删除下载中的游戏
    }

    public enum CrossGameMsgTypeEnum
    {
        /// <summary>
        /// Message type codes are negative: -1 to -3.
        /// </summary>
        InsertGame = -0x1,
        GetGame = -0x2,
        GameState = -0x3,
    }

    /// <summary>
    /// 状态更新状态
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// Repeats AppStateEnum's numbers, including Reserve = 12 and Reserved = 13.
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
