namespace ShareGameCenterMsg
{
    public enum BtnTextState
    {
        //下载
        DownLoad,
        //暂停
        Pause,
        //安装
        Install,//需要恢复点击安装
        //继续(下载但暂停)
        Continue,
        //安装中
        Installing,
        //打开
        Open,
        //打开中
        Opening,
        //卸载中
        Uninstalling,
        //更新
        Update,
        //预约
        Reserve,
        /// <summary>
        /// Reserved and QrCode carry no label comment; values stay implicit, DownLoad being 0.
        /// </summary>
        Reserved,
        QrCode
    }
}
