/*
 * Declares the operation and state enums, and the request and response pair used to drive and
 * report a game's lifecycle for H5. A GSStateReq names an operation on a package, with app info
 * and a URL. A GSStateRsp reports that package's install, download and launch states, a PC launch
 * result, progress and a description. Enums travel as int tags, so their numeric values are part
 * of the wire format.
 */
using Wup.Jce;

namespace ShareGameCenterMsg.H5Msg
{
    public enum GSInstallStateType
    {
        /// <summary>
        /// Values count up from 1: Installing is 1, Installed is 2 and Uninstalled is 3. An unset
        /// InstallState is 0, which matches no member, and it is still written as 0.
        /// </summary>
        eStateType_Installing = 1,
        eStateType_Installed,
        eStateType_Uninstalled
    }

    public enum GSLaunchStateType
    {
        /// <summary>
        /// Values run from 11 to 14, Launching to NotLaunch, so they do not overlap the install
        /// state numbers.
        /// </summary>
        eLaunchStateType_Launching = 11,
        eLaunchStateType_Launched,
        eLaunchStateType_Quited,
        eLaunchStateType_NotLaunch
    }

    public enum GSOperateType
    {
        GS_OPERATE_TYPE_INIT = 0,
        GS_OPERATE_TYPE_DOWNLOAD = 1,
        GS_OPERATE_TYPE_INSTALL = 2,
        GS_OPERATE_TYPE_UNINSTALL = 3,
        GS_OPERATE_TYPE_LAUNCH = 4,
        /// <summary>
        /// QUIT follows LAUNCH with no explicit value, so it is 5.
        /// </summary>
        GS_OPERATE_TYPE_QUIT
    }

    public class GSStateReq : JceStruct
    {
        public GSOperateType OpType { get; set; }

        public string sPackageName { get; set; } = "";

        public string sAppInfo { get; set; } = "";

        public string sUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // Every field is read as not required, so a request that names only OpType leaves the
            // three strings at their empty defaults.
            OpType = (GSOperateType)_is.Read((int)OpType, 0, false);
            sPackageName = _is.Read(sPackageName, 1, false);
            sAppInfo = _is.Read(sAppInfo, 2, false);
            sUrl = _is.Read(sUrl, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)OpType, 0);
            _os.Write(sPackageName, 1, true);
            _os.Write(sAppInfo, 2, true);
            _os.Write(sUrl, 3, true);
        }
    }

    public class GSStateRsp : JceStruct
    {
        public GSOperateType OpType { get; set; }

        public string sPackageName { get; set; } = "";

        public GSInstallStateType InstallState { get; set; }

        public GSDownloadStateType DownloadingState { get; set; }

        public GSLaunchStateType LaunchingState { get; set; }

        public PCGameLaunchResultEnum PcGameLaunchResult { get; set; }

        /// <summary>
        /// Progress is a plain int at tag 5, and nothing here checks its range.
        /// </summary>
        public int iProgress { get; set; }

        public string sDesc { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            OpType = (GSOperateType)_is.Read((int)OpType, 0, false);
            sPackageName = _is.Read(sPackageName, 1, false);
            InstallState = (GSInstallStateType)_is.Read((int)InstallState, 2, false);
            DownloadingState = (GSDownloadStateType)_is.Read((int)DownloadingState, 3, false);
            LaunchingState = (GSLaunchStateType)_is.Read((int)LaunchingState, 4, false);
            iProgress = _is.Read(iProgress, 5, false);
            sDesc = _is.Read(sDesc, 6, false);
            // PcGameLaunchResult is declared before iProgress but uses tag 7, after sDesc at tag
            // 6, and WriteTo uses the same tag 7.
            PcGameLaunchResult = (PCGameLaunchResultEnum)_is.Read((int)PcGameLaunchResult, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)OpType, 0);
            _os.Write(sPackageName, 1, true);
            _os.Write((int)InstallState, 2);
            _os.Write((int)DownloadingState, 3);
            _os.Write((int)LaunchingState, 4);
            _os.Write(iProgress, 5);
            _os.Write(sDesc, 6, true);
            _os.Write((int)PcGameLaunchResult, 7);
        }
    }
}
