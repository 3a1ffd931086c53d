/*
 * Download states numbered implicitly, None 0 through UserCanceled 4.
 */
namespace ShareGameCenterMsg.H5Msg
{
    public enum GSDownloadStateType
    {
        None,
        Installing,//下载完毕开始安装
        Installed,
        Failed,//下载失败
        UserCanceled
    }
}
