/*
 * Defines a state request and reply exchanged as Jce structs, with the operation, install,
 * download, launch and launch-result values sent as enum ints. The request names an operation
 * along with a package, app info and a URL. The reply echoes the operation and package and adds
 * per-phase states, an integer progress value and a description. Both sides read and write the
 * same ascending tags.
 */
namespace ShareGameCenterMsg.H5Msg;

public class GSStateReq : global::Wup.Jce.JceStruct
{
    public GSOperateType OpType { get; set; }

    public string sPackageName { get; set; } = "";

    public string sAppInfo { get; set; } = "";

    public string sUrl { get; set; } = "";

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        // The enum is read as an int with its current value as fallback, so a missing tag 0 leaves
        // OpType unchanged.
        OpType = (GSOperateType)_is.Read((int)OpType, 0, false);
        sPackageName = _is.Read(sPackageName, 1, false);
        sAppInfo = _is.Read(sAppInfo, 2, false);
        sUrl = _is.Read(sUrl, 3, false);
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write((int)OpType, 0);
        _os.Write(sPackageName, 1, true);
        _os.Write(sAppInfo, 2, true);
        _os.Write(sUrl, 3, true);
    }
}

public class GSStateRsp : global::Wup.Jce.JceStruct
{
    public GSOperateType OpType { get; set; }

    public string sPackageName { get; set; } = "";

    public GSInstallStateType InstallState { get; set; }

    public GSDownloadStateType DownloadingState { get; set; }

    public GSLaunchStateType LaunchingState { get; set; }

    public int iProgress { get; set; }

    public string sDesc { get; set; } = "";

    public PCGameLaunchResultEnum PcGameLaunchResult { get; set; }

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        OpType = (GSOperateType)_is.Read((int)OpType, 0, false);
        sPackageName = _is.Read(sPackageName, 1, false);
        InstallState = (GSInstallStateType)_is.Read((int)InstallState, 2, false);
        DownloadingState = (GSDownloadStateType)_is.Read((int)DownloadingState, 3, false);
        LaunchingState = (GSLaunchStateType)_is.Read((int)LaunchingState, 4, false);
        iProgress = _is.Read(iProgress, 5, false);
        sDesc = _is.Read(sDesc, 6, false);
        PcGameLaunchResult = (PCGameLaunchResultEnum)_is.Read((int)PcGameLaunchResult, 7, false);
    }

    /// <summary>
    /// Tags 2 to 4 hold the three phase states and tag 7 holds the launch result, each written as
    /// its integer value.
    /// </summary>
    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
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
