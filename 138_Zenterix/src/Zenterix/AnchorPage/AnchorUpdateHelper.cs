/*
 * Keeps a locally installed presenter executable up to date. On construction it picks which copy
 * to use: a downloaded version folder marked by a flag file, the copy bundled beside the
 * application, or one under the install directory. When one is found it starts a background
 * version check. DownloadAnchor sends an update-info request, OnGetMobileUpdateInfoFinish decides
 * whether the returned version is newer and posts a download request, and
 * OnRecvSecDownloadProgress and OnRecvSecDownloadRsp bring progress and the outcome back, matched
 * by the shared task id. bFirstUse, fixed in the constructor, decides whether the page view model
 * shows progress and results or the update runs silently.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Component;
using BelvaTra.Management;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using Zenterix.AnchorPage.ViewModel;
using ZENTERIX;
using System.Net;
using System.Threading;
using BelvaTra.Log;
using VelreNex.NORRORIA.SecPack;

namespace Zenterix.AnchorPage
{
    public class AnchorUpdateHelper
    {
        /// <summary>
        /// _lopen returns HFILE_ERROR (-1) when the file cannot be opened with the requested
        /// access, and IsOccupied relies on that.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Lazy builds the shared instance on the first read of Instance, so the constructor's
        /// config scan and background check run then and not at type load; in its default mode it
        /// creates the instance once even if threads race.
        /// </summary>
        static Lazy<AnchorUpdateHelper> lazyVM = new Lazy<AnchorUpdateHelper>(() => { return new AnchorUpdateHelper();});
        public static AnchorUpdateHelper Instance {get {return lazyVM.Value;}}

        /// <summary>
        /// Folder under the app config path that holds the settings files and, through
        /// ComponentUpdateSettingMgr, the per-version download folders.
        /// </summary>
        static readonly string kAnchorFolder = "AnchorUpdate";
        static readonly string kAnchorUploadTimeCfg = "AnchorUploadTime.json";
        // 标识性文件
        static readonly string kFlagFileName = "cfg";
        static readonly string sAnchorExeName = "ZenterixPresenter.exe";

        public string sAnchorPath {get;set;} = "";
        /// <summary>
        /// Empty means the version must be refreshed: DownloadAnchor then sends sDefaultVersion,
        /// and OnGetMobileUpdateInfoFinish accepts any offered version.
        /// </summary>
        private string sCurrentVersion { get; set;} = "";       // 从本地cfg文件中读取的当前版本信息
        private string sDefaultVersion { get; set; } = "0.0.0.0";       // 主炫取到的当前子身份 presenter exe中带的版本号
        /// <summary>
        /// This field and the three after it are set together on the download thread just before
        /// the request is posted; OnRecvSecDownloadRsp reads them when the matching response
        /// arrives.
        /// </summary>
        private string sNewVersion = "";// 此次运行从web返回的合适的最新版本
        /// <summary>
        /// Stays -1 until an info response supplies a rule; ReportUpdateResult sends it as is.
        /// </summary>
        private int iRuleId = -1;
        private string sDownLoadUrl = "";
        private string sPackageMd5 = "";

        /// <summary>
        /// Non-empty while a download request is pending. DownloadAnchor returns at once while it
        /// is set, and OnRecvSecDownloadRsp ignores responses with another guid and clears it on a
        /// match.
        /// </summary>
        private string sTaskId = "";
        /// <summary>
        /// True when the constructor found no usable executable; then progress and results go to
        /// AnchorPageVM and message boxes appear, otherwise updates run without any UI.
        /// </summary>
        private bool bFirstUse = true;

        /// <summary>
        /// Flags for _lopen: read-write access without denying sharing, so a file fails to open
        /// only when another open handle blocks it.
        /// </summary>
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

        /// <summary>
        /// Loaded in the constructor and reset to zero whenever the stored day differs from today.
        /// </summary>
        private AnchorUploadTime uploadTime { get; set; }           // 每天的日志上传文件个数限制

        /// <summary>
        /// Values are 0 to 3 in declaration order, and ReportUpdateResult sends that integer as the
        /// report type.
        /// </summary>
        enum UpdateResult
        {
            DownloadSuccess,// 下载完成
            DownloadFaild, // 下载失败
            SetupSuccess,   // 设置成功
            SetupFaild, // 设置失败
        };

        /// <summary>
        /// Runs once through Instance. Each stage is wrapped in its own catch and the whole body in
        /// another, so a failure leaves the defaults in place instead of throwing out of
        /// Lazy.Value.
        /// </summary>
        public AnchorUpdateHelper()
        {
            try
            {
                // Renames the settings file before anything reads the folder, so ReloadConfig sees
                // the current name.
                MoveOldConfig();
                uploadTime = this.ReadAnchorLogUploadTime();
                if (uploadTime == null)
                {
                    uploadTime = new AnchorUploadTime() { sUploadDate = "", iUploadTimes = 0};
                }
                DateTime now = DateTime.Now;
                // Today's key is the year followed by the zero-padded month and day, so the third
                // of a month ends in "03"; a new day resets the counter and saves it at once.
                string sNowDay = now.Year.ToString() + now.Month.ToString("D2") + now.Day.ToString("D2");
                if (uploadTime.sUploadDate != sNowDay)
                {
                    uploadTime.sUploadDate = sNowDay;
                    uploadTime.iUploadTimes = 0;
                    SaveAnchorLogUploadTime(uploadTime);
                }
            
                // ReloadConfig returns the stored version and executable path; an empty path means
                // no downloaded copy is recorded.
                var tuple = ComponentUpdateSettingMgr.Instance.ReloadConfig(kAnchorFolder, sAnchorExeName, kFlagFileName);
                sCurrentVersion = tuple.Item1;
                sAnchorPath = tuple.Item2;
                try
                {
                    if (!string.IsNullOrEmpty(sAnchorPath))
                    {
                        // 本地配置有路径，但下面没有配置文件，视为没有正式下载过，异常
                        string tmpPath = System.IO.Path.Combine(Directory.GetParent(sAnchorPath).FullName, kFlagFileName);
                        if (!File.Exists(tmpPath))
                        {
                            sCurrentVersion = "";
                            sAnchorPath = "";
                        }
                    }
                }
                catch
                {}

                // 再判断当前主身份中的子身份，有无新的
                try
                {
                    // Climbs two directory levels from the entry assembly: for C:\A\B\app.exe the
                    // first cut gives C:\A\B and the second C:\A, so the bundled copy is expected
                    // at C:\A\Presenter\ZenterixPresenter.exe.
                    string presenterPath = Assembly.GetEntryAssembly()?.Location;

                    if (presenterPath != null)
                    {
                        int index = presenterPath.LastIndexOf('\\');
                        presenterPath = presenterPath.Substring(0, index);
                        index = presenterPath.LastIndexOf('\\');
                        presenterPath = presenterPath.Substring(0, index);
                    }

                    string tmpPath = String.Format("{0}\\Presenter\\ZenterixPresenter.exe", presenterPath);

                    // 如果有这样的文件，读取版本信息
                    if (!string.IsNullOrEmpty(tmpPath) && File.Exists(tmpPath))
                    {
                        var info = FileVersionInfo.GetVersionInfo(tmpPath);
                        if (info != null)
                        {
                            // Built from the four file-version parts, for example 1.2.3.4.
                            sDefaultVersion = String.Format("{0}.{1}.{2}.{3}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
                        }

                        // The bundled copy wins when no downloaded path survived or
                        // CompareVersion(current, bundled) is zero or below; clearing
                        // sCurrentVersion makes the next request report sDefaultVersion.
                        if (string.IsNullOrEmpty(sAnchorPath) || VersionComparision.CompareVersion(sCurrentVersion, sDefaultVersion) <= 0)
                        {
                            sAnchorPath = tmpPath;
                            sCurrentVersion = ""; // 当前空，需要刷新
                        }
                    }
                } 
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }

                // 最后读一下注册表？
                if (string.IsNullOrEmpty(sAnchorPath))
                {
                    // Last fallback: the executable under the install directory reported by
                    // FXService, used only if the file exists.
                    var tmpPath = CheckRegistryPath();
                    if (!string.IsNullOrEmpty(tmpPath) && System.IO.File.Exists(tmpPath))
                    {
                        sAnchorPath = tmpPath;
                        sCurrentVersion = "";
                    }
                }   

                // Fixed here for the object's lifetime; no other code in this class sets it.
                this.bFirstUse = string.IsNullOrEmpty(this.sAnchorPath);
                if (!this.bFirstUse)
                {
                    // The check starts on its own only when a copy is already available. It runs
                    // on the TaskService.Current scheduler and swallows every exception.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            this.DownloadAnchor(false);
                        }
                        catch
                        { }
                    }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                }
            }
            catch {}
        }

        /// <summary>
        /// Returns "" when the install directory is empty or cannot be read.
        /// </summary>
        private string CheckRegistryPath()
        {
            try
            {
                string strLocalPath = BelvaTra.FXService.GetInstallDir();
                if (!string.IsNullOrEmpty(strLocalPath))
                {
                    return System.IO.Path.Combine(strLocalPath, "Presenter\\ZenterixPresenter.exe");
                }
            }
            catch {}
            return "";
        }

        // 身毁了，但是记录更新需要（历史遗留需求），不删！！！
        void MoveOldConfig()
        {
            try
            {
                // Moves the older settings file to the new name only when the new file does not
                // exist yet, so an existing new file is never overwritten.
                string appConfigPath = FXService.Instance.AppConfigPath;
                string folderPath = System.IO.Path.Combine(appConfigPath, kAnchorFolder);
                string oldPath = System.IO.Path.Combine(folderPath, "AnchorUpdateSetting.json");
                string newPath = System.IO.Path.Combine(folderPath, "Setting.json");
                if (!File.Exists(newPath) && File.Exists(oldPath))
                {
                    FileInfo info = new FileInfo(oldPath);
                    info.MoveTo(System.IO.Path.Combine(oldPath, newPath));
                }
            }
            catch {}
        }

        /// <summary>
        /// retry marks the second attempt. It travels as reqContext so that the response handler
        /// does not retry a second time.
        /// </summary>
        internal void DownloadAnchor(bool retry)
        {
            try
            {
                // doing request ...
                if (!string.IsNullOrEmpty(sTaskId))
                {
                    return;
                }

                if (this.bFirstUse)
                {
                    // Resets the visible progress for a new attempt on the first-use page.
                    AnchorPageVM.Instance.iDownloadProgressValue = 0;
                    AnchorPageVM.Instance.sDownloadProgressText = "0%";
                }

                // With less than 500 MB free on the app data disk the attempt stops; on first use
                // the page is told it failed and a message box is shown.
                long nFreeSizeMB = ComponentUpdateSettingMgr.Instance.GetAppDataDiskFreeSize();
                if (nFreeSizeMB < 500)
                {
                    LogHelper.LogInfo(string.Format("disk no more space，{0}MB left", nFreeSizeMB));
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.anchorUpdateQuality(BrasaVia.UpdateResultStatu.kNoDiskSpace);
                    }
                    if (this.bFirstUse)
                    {
                        AnchorPageVM.Instance.DoOnAnchorDownloadFinish(false);
                        MsgBoxService.ShowAsync(new MsgBoxOption { MsgText = "磁盘空间不足", OkContent = "好的", CancelVisible = false});
                    }
                    return;
                }

                try
                {
                    GetMobileUpdateInfoReq stReq = new GetMobileUpdateInfoReq();
                    var stId = FXService.Instance.UserId(false);
                    stReq.tId = new UserId();
                    string strVersion = sCurrentVersion;
                    if (string.IsNullOrEmpty(strVersion))
                    {
                        strVersion = this.sDefaultVersion;
                    }
                    stReq.tId.sZenteRixUA = String.Format("pc_huyapcupdate&{0}&official", strVersion);
                    stReq.sMd5 = "";
                    stReq.tId.sGuid = stId.sGuid;
                    stReq.tId.lUid = stId.lUid;

                    string strOSVersion = BelvaTra.Management.Utils.GetOsVersion();
                    // The fields are joined with '&', so spaces become underscores and '&' is
                    // removed from each part to keep the separators unambiguous, e.g. "Windows 10"
                    // becomes "Windows_10".
                    strOSVersion = strOSVersion.Replace(' ', '_').Replace("&", "");
                    string strGuid = FXService.Instance.UserId(false).sGuid;
                    if (string.IsNullOrEmpty(strGuid))
                    {
                        // Uses the machine id when the user has no guid.
                        strGuid = BelvaTra.Management.Utils.GetMachineId();
                    }
                    strGuid = strGuid.Replace(' ', '_').Replace("&", "");
                    stReq.sSystemMobileInfo = string.Format("{0}&{1}&{2}", strOSVersion, strOSVersion, strGuid);
                    LogHelper.LogInfo("sSystemMobileInfo = " + stReq.sSystemMobileInfo);

                    TafReq req = new TafReq();
                    req.reqPack = Wup.WupHelper.MakeupPacket<GetMobileUpdateInfoReq>(stReq, "mobileui", "getMobileUpdateInfo");
                    // The response arrives in OnGetMobileUpdateInfoFinish, which reads reqContext
                    // back to tell a retry from a first attempt.
                    req.OnCallRsp = OnGetMobileUpdateInfoFinish;
                    if (retry)
                    {
                        req.reqContext = "retry";
                    }
                    NetService.Instance.Req(req);
                    LogHelper.LogInfo(String.Format("GetMobileUpdateInfoReq, cur version:{0}", this.sCurrentVersion));
                }
                catch
                {}
            }
            catch {}
        }

        /// <summary>
        /// A failed call is retried once after 3 seconds on a background thread, and a second
        /// failure is reported. A good response needs a non-empty version, iIsUpdate above zero, a
        /// valid folder name, a URL and a version above the current one.
        /// </summary>
        void OnGetMobileUpdateInfoFinish(TafRsp obj)
        {
            try
            {
                // error handle
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogHelper.LogError(String.Format("get mobileUpdateInfo error!obj null?:{0},obj.iSuccess={1},obj.retCode={2},obj.eReqMode={3}", obj == null,
                    obj?.iSuccess, obj?.retCode, obj?.eReqMode.ToString()));
                    // Only a failed retry ends the chain; a first failure schedules one more
                    // attempt.
                    if (obj?.reqContext?.ToString() == "retry")
                    {
                        if (this.bFirstUse)
                        {
                            AnchorPageVM.Instance.DoOnAnchorDownloadFinish(false);
                        }
                        this.UploadLogFile(BrasaVia.UpdateResultStatu.kGetInfoFail.ToString());
                        if (!FXService.Instance.bDevEnv)
                        {
                            ZenterixReportHelper.anchorUpdateQuality(BrasaVia.UpdateResultStatu.kGetInfoFail);
                        }
                    }
                    else 
                    {
                        new Thread(new ThreadStart(()=>
                        {
                            try {
                                Thread.Sleep(3000);
                                // Clearing the task id keeps DownloadAnchor's pending-request
                                // guard from stopping the retry.
                                this.sTaskId = "";
                                DownloadAnchor(true);
                            }
                            catch {}
                        })){IsBackground = true}.Start();
                    }
                    return;
                }
                GetMobileUpdateInfoRsp rsp = Wup.WupHelper.PacketToResp<GetMobileUpdateInfoRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError("OnGetMobileUpdateInfoFinish rsp is null!");
                    return;
                }
                string newVersion = rsp.sNewVersion;
                string url = rsp.sAppUrl;
                string md5 = rsp.sFileMd5;
                int ruleId = rsp.iRuleId;
                int isUpdate = rsp.iIsUpdate;
                int isUpdateType = rsp.iIsUpdateType; // 0温柔更新(用户退出更新), 1强制更新，没用
                LogHelper.LogInfo(String.Format("get rsp NewVersion={0}, sAppUrl={1}, md5={2}, rule id:{3}, is update:{4}, type:{5}", newVersion, url, md5, ruleId, isUpdate, isUpdateType));

                if (string.IsNullOrEmpty(newVersion) || isUpdate <= 0)
                {
                    // 不更新...
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.anchorUpdateQuality(BrasaVia.UpdateResultStatu.kShowNotNeedUpdate);
                    }
                    return;
                }

                // newVersion is later used as a version folder name, so it must be a single name
                // component.
                if (!IsSingleFolderName(newVersion))
                {
                    LogHelper.LogError(String.Format("invalid NewVersion={0}", newVersion));
                    return;
                }

                bool bDoUpdate = false;
                if (!string.IsNullOrEmpty(url))
                {
                    // Any offered version is taken when the current one is empty; otherwise only
                    // one that CompareVersion places above the current one.
                    if (string.IsNullOrEmpty(this.sCurrentVersion) || VersionComparision.CompareVersion(this.sCurrentVersion, newVersion) < 0)
                    {
                        bDoUpdate = true;
                    }
                }
                if (bDoUpdate)
                {
                    new Thread( new ThreadStart(()=>
                    {
                        try {
                            // If files in the target version folder are still held open, for
                            // example by a running copy, the download is dropped, because the
                            // package would be saved into that folder.
                            string checkPath = ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kAnchorFolder, newVersion);
                            var tuple = CheckFileOccupied(checkPath);
                            if (tuple.Item1)
                            {
                                LogHelper.LogError(String.Format("Some files are occupied({0})" , tuple.Item2));
                                return;
                            }
                            // These fields are set before the task id, so OnRecvSecDownloadRsp,
                            // which acts once the id matches, sees this download's version, URL
                            // and hash.
                            this.sNewVersion = newVersion;
                            this.iRuleId = ruleId;
                            this.sDownLoadUrl = url;
                            this.sPackageMd5 = md5;
                            sTaskId = "AnchorDownloadTask_" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");
                            // Sent through MsgService: the package is saved as a zip into the
                            // version folder and checked against the md5; progress is shown only
                            // on first use.
                            MsgService.PostMsg(new SecDownloadReq
                            {
                                sTaskGuid = sTaskId,
                                sFileType = "zip",
                                sSavePath = ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kAnchorFolder, this.sNewVersion),
                                sDownloadUrl = this.sDownLoadUrl,
                                sFileMd5 = this.sPackageMd5,
                                iShowProgress = this.bFirstUse ? 1 : 0,
                                sBusinessName = "anchorPage",
                                lUid = FXService.Instance.UserId(false).lUid,
                                sGuid = FXService.Instance.UserId(false).sGuid,
                                sZenterixUA = FXService.Instance.UserId(false).sZenteRixUA
                            });
                        }
                        catch {}
                    })){IsBackground = true}.Start();
                }
                else
                {
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.anchorUpdateQuality(BrasaVia.UpdateResultStatu.kShowNotNeedUpdate);
                    }
                }
            }
            catch {}
        }

        private static bool IsSingleFolderName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0
                && name.Trim('.', ' ').Length > 0;
        }

        /// <summary>
        /// Walks the folder depth first and stops at the first file IsOccupied reports, returning
        /// true with its path. A missing folder gives false with "", and any exception counts as
        /// occupied with an empty path.
        /// </summary>
        Tuple<bool, string> CheckFileOccupied(string checkPath)
        {
            try
            {
                if (Directory.Exists(checkPath))
                {
                    DirectoryInfo di = new DirectoryInfo(checkPath);
                    foreach(var item in di.GetFileSystemInfos())
                    {
                        if (item is DirectoryInfo)
                        {
                            var tuple = this.CheckFileOccupied(item.FullName);
                            if (tuple.Item1)
                            {
                                return tuple;
                            }
                        }
                        else
                        {
                            bool bRet = IsOccupied(item.FullName);
                            if (bRet)
                            {
                                return new Tuple<bool, string>(bRet, item.FullName);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // 有异常，认为肯定被占用
                LogHelper.LogError(ex.Message);
                return new Tuple<bool, string>(true, "");
            }
            return new Tuple<bool, string>(false, "");
        }

        /// <summary>
        /// A file that cannot be opened read-write with sharing allowed is taken to be held by
        /// another process.
        /// </summary>
        private bool IsOccupied(string filePath)
        {
            IntPtr vHandle = _lopen(filePath, OF_READWRITE | OF_SHARE_DENY_NONE);
            CloseHandle(vHandle);
            return vHandle == HFILE_ERROR;
        }

        /// <summary>
        /// Only the response whose guid equals the pending task id is handled, and the id is
        /// cleared first so that a new check may start.
        /// </summary>
        internal void OnRecvSecDownloadRsp(List<byte> data)
        {
            try
            {
                if (string.IsNullOrEmpty(this.sTaskId))
                {
                    return;
                }
                SecDownloadRsp rsp = Wup.WupHelper.ByteToResp<SecDownloadRsp>(data.ToArray());
                if (string.IsNullOrEmpty(rsp.sTaskGuid) || rsp.sTaskGuid != this.sTaskId)
                {
                    return;
                }

                this.sTaskId = "";
                bool bReturn = rsp.iSucceed == 0;
                if (bReturn)
                {
                    // The flag file makes this version folder count as a finished download for
                    // ReloadConfig and the constructor's check; it is created only if absent.
                    string picPath = System.IO.Path.Combine(
                        ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kAnchorFolder, this.sNewVersion), 
                        kFlagFileName);

                    // 异常处理，创建标记文件
                    try
                    {
                        if (!File.Exists(picPath))
                        {
                            FileStream fs = File.Create(picPath);
                            if (fs != null)
                            {
                                fs.Close();
                            }
                        }    
                    } 
                    catch {}

                    // 写入信息
                    ComponentSettingInfo updateSetting = new ComponentSettingInfo();
                    // Recording the new version as latest lets ReloadConfig return it on the next
                    // start.
                    updateSetting.Md5 = this.sPackageMd5;
                    updateSetting.LatestVersion = this.sNewVersion;
                    updateSetting.DownloadUrl = this.sDownLoadUrl;
                    ComponentUpdateSettingMgr.Instance.SaveConfig(kAnchorFolder, updateSetting);
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.anchorUpdateQuality(BrasaVia.UpdateResultStatu.kSuccess, this.sNewVersion);
                    }
                    // Success sends both the download result and the setup result.
                    ReportUpdateResult(UpdateResult.DownloadSuccess);
                    ReportUpdateResult(UpdateResult.SetupSuccess);
                }
                else
                {
                    // kDownloadFail remains when iErrorCode is 0 or outside 1 to 3; the quality
                    // metric is sent only for a non-zero code.
                    BrasaVia.UpdateResultStatu iStatus = BrasaVia.UpdateResultStatu.kDownloadFail;
                    if (rsp.iErrorCode != 0)
                    {
                        switch (rsp.iErrorCode)
                        {
                            // 1 means the download failed; 2 means the download finished but
                            // unzipping failed, so download success and setup failure are both
                            // sent; 3 is an md5 mismatch, reported as a download failure.
                            case 1:
                                iStatus = BrasaVia.UpdateResultStatu.kDownloadFail;
                                ReportUpdateResult(UpdateResult.DownloadFaild);
                                break;
                            case 2:
                                iStatus = BrasaVia.UpdateResultStatu.kUnZipFail;
                                ReportUpdateResult(UpdateResult.DownloadSuccess);
                                ReportUpdateResult(UpdateResult.SetupFaild);
                                break;
                            case 3:
                                iStatus = BrasaVia.UpdateResultStatu.kUnMatch;
                                ReportUpdateResult(UpdateResult.DownloadFaild);
                                // 异常了 md5 不一致
                                break;
                        }
                        if (!FXService.Instance.bDevEnv)
                        {
                            ZenterixReportHelper.anchorUpdateQuality(iStatus, this.sNewVersion);
                        }
                    }
                    LogHelper.LogInfo(String.Format("rsp.iSucceed={0},rsp.iErrorCode={1}", rsp.iSucceed, rsp.iErrorCode));
                    // 上传 log
                    UploadLogFile(iStatus.ToString());
                    if (this.bFirstUse)
                    {
                        AnchorPageVM.Instance.DoOnAnchorDownloadFinish(false);
                    }
                    return;// 最开始没做更新，异常就不做升级处理了
                }
                if (this.bFirstUse)
                {
                    if (bReturn)
                    {
                        // On first use the settings are reloaded to pick up the new path and
                        // version; an empty path still counts as a failure for the page.
                        var tuple = ComponentUpdateSettingMgr.Instance.ReloadConfig(kAnchorFolder, sAnchorExeName, kFlagFileName);
                        sCurrentVersion = tuple.Item1;
                        sAnchorPath = tuple.Item2;
                    }
                    if (string.IsNullOrEmpty(this.sAnchorPath))
                    {
                        LogHelper.LogInfo("sAnchorPath is null or empty.");
                        bReturn = false;
                    }
                    AnchorPageVM.Instance.DoOnAnchorDownloadFinish(bReturn);
                }
                else if (bReturn)
                {
                    // 升级成功，删掉旧版本的标记文件
                    string oldFlagFile = System.IO.Path.Combine(
                        ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kAnchorFolder, this.sCurrentVersion), 
                        kFlagFileName);
                    // Removing the old flag makes the previous folder fail the constructor's flag
                    // check from now on.
                    if (System.IO.File.Exists(oldFlagFile))
                    {
                        System.IO.File.Delete(oldFlagFile);
                    }
                }

                LogHelper.LogInfo(string.Format("recv download rsp ,iSuccess:{0}, ret:{1}", rsp.iSucceed, bReturn));
            }
            catch (Exception ex) 
            {
                LogHelper.LogError(ex.Message);
            }
        }


        internal void OnRecvSecDownloadProgress(List<byte> data)
        {
            // Progress matters only to the first-use page, and only while a task is pending.
            if (!this.bFirstUse || string.IsNullOrEmpty(this.sTaskId))
            {
                return;
            }

            try
            {
                SecDownloadProgress progress = Wup.WupHelper.ByteToResp<SecDownloadProgress>(data.ToArray());
                // iProgress is shown as is, so 42 becomes "42%".
                AnchorPageVM.Instance.iDownloadProgressValue = progress.iProgress;
                AnchorPageVM.Instance.sDownloadProgressText = string.Format("{0}%", progress.iProgress);
            }
            catch {}
        }

        // 上报 DownloadSuccess = 0,// 下载完成
        // 上报 DownloadFaild = 1, // 下载失败
        // 上报 SetupSuccess = 2,   // 设置成功
        // 上报 SetupFaild = 3, // 设置失败
        void ReportUpdateResult(UpdateResult iResultType)
        {
            try
            {
                // Nothing is sent in the dev environment.
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }
                ReportMobileUpdateResultReq req = new ReportMobileUpdateResultReq();
                var stId = FXService.Instance.UserId(false);
                req.tId = new UserId();
                string strVersion = sNewVersion;
                if (string.IsNullOrEmpty(strVersion))
                {
                    strVersion = "0.0.0.0";
                }
                req.tId.sZenteRixUA = String.Format("pc_huyapcupdate&{0}&official", strVersion);
                if (stId != null)
                {
                    req.tId.sGuid = stId.sGuid;
                    req.tId.lUid = stId.lUid;
                }

                // Rule id from the last accepted info response, -1 before that; no callback is
                // set, so the server's reply is not checked.
                req.iRuleId = this.iRuleId;
                req.iType = (int)iResultType;
                req.sSystemMobileInfo = "";
                TafReq stReq = new TafReq();
                stReq.reqPack = Wup.WupHelper.MakeupPacket<ReportMobileUpdateResultReq>(req, "mobileui", "reportMobileUpdateResult");
                NetService.Instance.Req(stReq);
                LogHelper.LogInfo(String.Format("reprot anchor update ruleid = {0}", iRuleId));
            }
            catch {}
        }

        /// <summary>
        /// Returns null when the file is missing or unreadable or the JSON is invalid; the
        /// constructor then starts a fresh record.
        /// </summary>
        AnchorUploadTime ReadAnchorLogUploadTime()
        {
            try
            {
                string appConfigPath = FXService.Instance.AppConfigPath;
                string folderPath = System.IO.Path.Combine(appConfigPath, kAnchorFolder);
                folderPath = System.IO.Path.Combine(folderPath, kAnchorUploadTimeCfg);
                if (File.Exists(folderPath))
                {
                    string strRet = "";
                    using (var reader = new StreamReader(folderPath))
                    {
                        strRet = reader.ReadToEnd();
                    }
                    return JsonSerializer.Deserialize<AnchorUploadTime>(strRet);
                }
            }
            catch {}
            return null;
        }

        /// <summary>
        /// Creates the folder if needed and overwrites the file; failures are ignored.
        /// </summary>
        void SaveAnchorLogUploadTime(AnchorUploadTime time)
        {
            try
            {
                string json = JsonSerializer.Serialize(time);
                if (string.IsNullOrEmpty(json))
                {
                    return;
                }
                string folderPath = System.IO.Path.Combine(FXService.Instance.AppConfigPath, kAnchorFolder);
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                folderPath = System.IO.Path.Combine(folderPath, kAnchorUploadTimeCfg);

                using (var writer = System.IO.File.CreateText(folderPath))
                {
                    writer.Write(json);
                    writer.Flush();
                }
            }
            catch {}
        }

        private void UploadLogFile(string errCode)
        {
            // 7.7.0.0  停上报！！！！
        }

        void UploadLog(int iRecent, string fbType, string fbDetails)
        {
            try
            {
                Action<Object> act = (Object o) => 
                {
                    try
                    {
                        // 获得反馈id
                        string fbId = GetUploadFeedBackId(fbType, fbDetails);
                        if (string.IsNullOrEmpty(fbId))  
                        {
                            return;
                        }
                        LogUtils.UploadLogFile(fbId, iRecent);
                    }
                    catch
                    {}
                    return;
                };

               System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(act), null);
            }
            catch {}
        }

        private static string GetUploadFeedBackId(string fbType,string fbDetails)
        {
            Stream stream = null;
            try
            {
                var strGet = String.Format("fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=9", fbType, fbDetails, BelvaTra.FXService.Instance.lUid, BelvaTra.FXService.Instance.ExeVersion);

                var strUrl = String.Format("http://feedback-log.example/addFeedBack?{0}", strGet);

                string postDate = "";
                //建立连接
                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                //设置参数
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";

                req.ContentLength = Encoding.UTF8.GetByteCount(postDate);

                StreamWriter sw = new StreamWriter(req.GetRequestStream(), Encoding.GetEncoding("gb2312"));
                sw.Write(postDate);
                sw.Close();

                //获得响应流
                stream = ((System.Net.HttpWebResponse)req.GetResponse()).GetResponseStream();

                StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8"));
                string strRetValue = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                stream = null;
                LogHelper.LogInfo(strRetValue);
                // 解析返回内容
                return GetArribute(strRetValue, "fbId");
            }
            catch (Exception ex)
            {
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch {}
                }
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Finds a value by text search instead of parsing: for {"code":0,"fbId":"abc"} and key
        /// fbId the text after "fbId": is "abc"}, quotes are removed to give abc}, there is no
        /// comma, so it cuts at '}' and returns abc. An exception on odd input yields "".
        /// </summary>
        public static string GetArribute(string json, string key)
        {
            try {
                key = "\"" + key + "\":";
                int index = json.IndexOf(key, StringComparison.Ordinal);
                if (index < 0)
                {
                    return "";
                }
                json = json.Substring(index + key.Length);

                json = json.Replace("\"", "");

                index = json.IndexOf(",",StringComparison.Ordinal);
                // A '}' right before the comma means the value was an object, so the cut moves to
                // the first '}' instead.
                if (index < 0 || '}' == json[index - 1])
                {
                    index = json.IndexOf("}", StringComparison.Ordinal);
                }
                if (index < 0)
                {
                    return "";
                }

                return json.Substring(0, index);
            }
            catch {}

            return "";
        }

        /// <summary>
        /// Stored as JSON in AnchorUploadTime.json; the property names serve as the JSON keys.
        /// </summary>
        internal class AnchorUploadTime
        {
            public int iUploadTimes{get;set;} // 当天已上传的 次数
            public string sUploadDate{get;set;} = ""; // 当天 （日期文本如： 20200520）
        }
    }
}
