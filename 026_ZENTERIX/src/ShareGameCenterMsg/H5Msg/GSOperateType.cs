/*
 * Operation kinds, None 0 through LaunchPcGame 4, numbered by member order.
 */
namespace ShareGameCenterMsg.H5Msg
{
    public enum GSOperateType
    {
        None,

        InstallState,

        //下载app
        DownloadApp,

        //打开app
        LaunchApp,

        //启动pcGame
        LaunchPcGame
    }
}
