namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// NotInstalled is 1, apart from LaunchFailed as 3.
    /// </summary>
    public enum PCGameLaunchResultEnum
    {
        None,//定义 默认为0
        NotInstalled,//没有安装
        LaunchSuccessful,//成功
        LaunchFailed//失败
    }
}
