/*
 * Defines a request and reply about a game app's state. GSStateReq names an operation (query
 * install state, download, launch or query download state) with a package name, app info and URL.
 * GSStateRsp returns the operation, package, install, download and launch states, a progress int
 * and a description. Every enum travels as its int in an optional JCE tag, so a missing tag leaves
 * the None member, which is 0.
 */
using Wup.Jce;

namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// None is 0 and is what a new request holds, so a request read without tag 0 names no
    /// operation.
    /// </summary>
    public enum GSOperateType : int
    {
        None,
        //获取状态
        InstallState,
        //下载app
        DownloadApp,
        //启动app
        LaunchApp,
        //下载状态
        DownloadState,
    }

    public enum GSInstallStateType : int
    {
        None,
        //未安装
        NotInstalled,
        //安装中
        Installing,
        //已安装
        Installed,
    }

    /// <summary>
    /// Download states reuse the names Installing and Installed for downloading and downloaded, as
    /// the member comments say. The reply stores them in DownloadingState, apart from InstallState.
    /// </summary>
    public enum GSDownloadStateType : int
    {
        None,
        //下载中
        Installing,
        //已下载
        Installed,
        //失败
        Failed,
        //用户取消
        UserCanceled,
    }

    public enum GSLaunchStateType : int
    {
        None,
        //启动中
        Launching,
        //已启动
        Launched,
        //失败
        Failed,
        //不存在
        AppNotFound,
    }

    public class GSStateReq : JceStruct
    {
        public GSOperateType OpType { get; set; }
        public string sPackageName { get; set; } = "";
        public string sAppInfo { get; set; } = "";
        public string sUrl { get; set; } = "";
        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            OpType = (GSOperateType)_is.Read((int)OpType, 0, false);
            sPackageName = _is.Read(sPackageName, 1, false);
            sAppInfo = _is.Read(sAppInfo, 2, false);
            sUrl = _is.Read(sUrl, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)OpType, 0);
            _os.Write(sPackageName, 1);
            _os.Write(sAppInfo, 2);
            _os.Write(sUrl, 3);
        }
        #endregion
    }

    /// <summary>
    /// Tags 2 to 4 carry the install, download and launch states side by side, each an int cast
    /// back to its own enum.
    /// </summary>
    public class GSStateRsp : JceStruct
    {
        public GSOperateType OpType { get; set; }
        public string sPackageName { get; set; } = "";
        public GSInstallStateType InstallState { get; set; }
        public GSDownloadStateType DownloadingState { get; set; }
        public GSLaunchStateType LaunchingState { get; set; }
        public int iProgress { get; set; }
        public string sDesc { get; set; } = "";
        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            OpType = (GSOperateType)_is.Read((int)OpType, 0, false);
            sPackageName = _is.Read(sPackageName, 1, false);
            InstallState = (GSInstallStateType)_is.Read((int)InstallState, 2, false);
            DownloadingState = (GSDownloadStateType)_is.Read((int)DownloadingState, 3, false);
            LaunchingState = (GSLaunchStateType)_is.Read((int)LaunchingState, 4, false);
            // iProgress is a plain int; no range is enforced when reading or writing it.
            iProgress = _is.Read(iProgress, 5, false);
            sDesc = _is.Read(sDesc, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)OpType, 0);
            _os.Write(sPackageName, 1);
            _os.Write((int)InstallState, 2);
            _os.Write((int)DownloadingState, 3);
            _os.Write((int)LaunchingState, 4);
            _os.Write(iProgress, 5);
            _os.Write(sDesc, 6);
        }
        #endregion
    }
}
