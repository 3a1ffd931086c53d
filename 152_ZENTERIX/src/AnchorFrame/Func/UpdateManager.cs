/*
 * Checks a server for the launch-engine version to run, makes sure that version is unpacked under
 * the roaming application-data folder, and hands the resulting directory to the host through
 * EventStartupPath. Start queues GetPresenterEngineVersion on the thread pool, which trims the
 * package cache and sends a request whose reply arrives in OnGetPresenterUpdateInfoAction. That
 * handler either reuses a local version, or downloads the 7z package into the temp cache, verifies
 * its MD5, extracts it, writes an MD5-named marker file and prunes old versions. Most exits return
 * the lowest numbered local version as a fallback. Progress goes to EventLoadProgress on the UI
 * thread, and outcomes go out as metrics through ReportQuality and ReqReportUpdateResult.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Xml;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using System.Management;
using System.Security.Cryptography;
using MsgBus;
using Wup;
using Zenterix.AnchorFrame.Model;


namespace Zenterix.AnchorFrame.Func
{
    partial class UpdateManager
    {
        #region private enum
        //定义上报前端结果枚举项
        private enum QualityRetCode : Int32
        {
            /// <summary>
            /// Values are sent as the iRetCode of the load metric. Every call in the update flow
            /// also passes kStartExeFail (1) as the success argument, so the second code is what
            /// tells the outcomes apart.
            /// </summary>
            kFullSuccess = 0,//完全正确
            kStartExeFail = 1,//启动HyPCExe失败
            kDownLoadFail = 2,//下载失败(后台下载成功，但已经停止等待下载)
            kUnCompressFail =3,//解压失败
            kDownLoadSuccess = 4,//下载成功
            kUnCompressSuccess = 5,//解压成功
            kFileInUsed=  6,//文件被占用
            kDiskSpaceNotEnough = 7,//查看是否空间满足
            kVerifyPackageFail = 8,//校验压缩包失败
            kVersionDirInUsed = 9,//版本目录在用
            kVersionDirDelError=10,//删除文件失败
            kGetUpdateInfoTimeOut = 11,//获取更新信息超时
            kGetUpdateInfoEmpty = 12,//获取更新信息为空
        }

        #endregion

        private Zenterix.AnchorFrame.TafLocal.LocalPresenterVersionInfo _versionConfigInfo = null;
        public Zenterix.AnchorFrame.TafLocal.LocalPresenterVersionInfo VersionConfigInfo
        {
            get { return _versionConfigInfo; }
            set { _versionConfigInfo = value; }
        }
        /// <summary>
        /// Cached result of GetMidString. Empty means it has not been computed yet, or the last
        /// attempt threw, so the next call gathers the hardware values again.
        /// </summary>
        private string machineId = "";
        //服务端返回的开播版本
        private string sDestUpdateEngineVersion = "";
        /// <summary>
        /// Set true only when the server asks for an update and false when it does not.
        /// OnPresentEngineProcessStartup reports the engine start only while this is true and then
        /// clears it, so one upgrade yields at most one startup report.
        /// </summary>
        private bool bIsUpgrading;//标识是否真正升级了，因客户端重启启动
        /// <summary>
        /// True when the reply was missing or had no usable update data, which includes any
        /// iIsUpdate other than 1. ReturnEnginePath then sends retcode 1 instead of 0 in the
        /// version metric.
        /// </summary>
        private bool bServerReturnErrorResponse;//应答数据不正确
        /// <summary>
        /// The source type is read in the constructor, before any report can be sent, because every
        /// ReportQuality call adds _sPCType as a dimension.
        /// </summary>
        internal UpdateManager()
        {
            //获取源头来源类型
            ReadPCType();
        }

        /// <summary>
        /// Raised from ReturnEnginePath with the chosen engine directory, which may be empty when
        /// no local version exists. It is raised on whatever thread runs the flow and is not
        /// marshalled to the UI thread.
        /// </summary>
        public event EventHandler<StartupPathEventArgs> EventStartupPath;
        /// <summary>
        /// Raised on the UI thread through UpdateLoadingState. It carries a tip text, a bar value
        /// from 0 to 100, and an optional size text such as 12.3MB/85.0MB.
        /// </summary>
        public event EventHandler<ProgressEventArgs> EventLoadProgress;//主动通知、加入进度
        /// <summary>
        /// Raised only when the drive holding roaming application data has less than 800 MB free.
        /// No engine path is returned in that case.
        /// </summary>
        public event EventHandler<SpaceCapacityArgs> EventCapacity;//开播空间不足
        /// <summary>
        /// Raised when the target version folder or the cached package is locked, or when the
        /// folder can neither be deleted nor renamed. The flow then stops without returning an
        /// engine path.
        /// </summary>
        public event Action EventFileInUsed;
        /// <summary>
        /// 外部调用接口，只是获取版本
        /// </summary>
        public void Start(long PUid)
        {
            // The whole check runs on a pool thread, so the caller returns at once and results
            // come back only through the events.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    // Exceptions are only logged through CommImpl, so the pool work item never
                    // faults.
                    GetPresenterEngineVersion(PUid);
                }
                catch (Exception ex)
                {
                    TafLog log = new TafLog(ex.Message, true);
                    CommImpl.PostMessage(log);
                }
            });
        }

        /// <summary>
        /// 获取主播开播组件版本
        /// </summary>
        /// <param name="PresenterUid"></param>
        private void GetPresenterEngineVersion(long PresenterUid)
        {
            try
            {
                // Clears state left by a previous run, so this reply's reports are not mixed with
                // an old target version or error flag.
                bServerReturnErrorResponse = false;
                sDestUpdateEngineVersion = "";
                UpdateLoadingState("正在检查开播组件", 10, "");
                // Pruning happens before the request. After a new download the cache can therefore
                // hold up to four archives until the next run trims it again.
                DelLocal7zVersion();
                UpdateLoadingState("正在获取更新信息", 15, "");
                
                GetPresenterUpdateInfo("1.0.0.0", PresenterUid);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
        }

        /// <summary>
        /// Keeps at most the three most recently created package archives in the temp cache and
        /// deletes every other file there. Example: five archives created at different times plus
        /// one log file leaves three archives, because the log and the two oldest archives are
        /// removed. DeleteFile swallows failures, so a locked file simply stays.
        /// </summary>
        private void DelLocal7zVersion()
        {
            try
            {
                //先统计缓存目录下，有3个7z文件以上的，然后把7z文件ci创建时间排序，留下最新创建的3个,其它删除
                string cachedir = Path.Combine(Path.GetTempPath(), "zenterix_pc\\Cache\\ZenterixLaunch");
                if (!Directory.Exists(cachedir))
                    return;
                DirectoryInfo sdir = new DirectoryInfo(cachedir);
                FileInfo[] fileInfo = sdir.GetFiles();
                // Three or fewer files of any kind leaves the folder untouched, even when some of
                // them are not archives.
                if (fileInfo == null || fileInfo.Length <= 3)
                    return;
                List<string> filepath = new List<string>();
                List<EngineVersionModel> filelist = new List<EngineVersionModel>();
                foreach (FileInfo file in fileInfo)
                {
                    // Only names containing both substrings count as archives, and the check is
                    // case-sensitive. Every other file in the cache is deleted below.
                    if (file.Name.Contains("zenterix") && file.Name.Contains(".7z"))
                    {
                        EngineVersionModel model = new EngineVersionModel();
                        model.VersionPath = file.FullName;
                        model.UpdateTime = file.CreationTime;
                        filelist.Add(model);
                    }
                    else
                    {
                        filepath.Add(file.FullName);
                    }
                }
                foreach (string file in filepath)
                {
                    DeleteFile(file);
                }
                if (filelist.Count > 3)
                {
                    // Sorted newest first by creation time, so the first three visited survive and
                    // the rest are removed.
                    var order = filelist.OrderByDescending(ver =>
                    {
                        return ver.UpdateTime;
                    });
                    int sum = 0;
                    //删除前3个之后的7z文件
                    foreach (EngineVersionModel model in order)
                    {
                        sum++;
                        if (sum > 3)
                        {
                            DeleteFile(model.VersionPath);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
        }

        /// <summary>
        /// 通过taf网络协议获取主播开播版本号(获取主播开播组件版本),OnGetPresenterUpdateInfoAction
        /// </summary>
        /// <param name="EngineVersion"></param>
        private void GetPresenterUpdateInfo(string EngineVersion, long puid)
        {
            try
            {
                // The guid is the hashed machine id from GetMidString. The uid is the presenter id
                // passed to Start.
                ZENTERIX.GetMobileUpdateInfoReq req = new ZENTERIX.GetMobileUpdateInfoReq();
                req.tId = new ZENTERIX.UserId();
                req.tId.sGuid = GetMidString();

                string strZenterixUa = String.Format("pc_engine&{0}&huyapc", EngineVersion);
                req.tId.sZenteRixUA = strZenterixUa;

                req.tId.lUid = puid;
                // System info and package MD5 are sent empty; the server's reply supplies the MD5
                // that is used later.
                req.sSystemMobileInfo = "";
                req.sMd5 = "";
                // 构建taf网络包            
                TafReq tafReq = new TafReq();
                // Packs the request for servant mobileui, function getMobileUpdateInfo. The reply
                // handler is attached before NetImpl.NetRequest, so it is in place by the time the
                // reply arrives.
                tafReq.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetMobileUpdateInfoReq>(req, "mobileui", "getMobileUpdateInfo");
                /**
                 * func: 注册回调函数
                 * arg1: 该回调函数接收的参数，结果数据包
                 */
                tafReq.act += OnGetPresenterUpdateInfoAction;
                NetImpl.NetRequest(tafReq);
                string szInfo = string.Format("Req Is Sended: guid={0}, ua={1}, uid={2}", req.tId.sGuid, req.tId.sZenteRixUA, puid);
                CommImpl.PostMessage(new TafLog(szInfo, false));
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message, true);
                CommImpl.PostMessage(log);
            }

        }

        //通过taf网络协议获取主播开播版本号，GetMobileUpdateInfoRsp。通过该方法检查本地是否有开播压缩包，
        //如果没有，开启某个线程下载协议包，并做解析，获取7z文件下载的url路径
        //然后让下载进度条包含下载进度。下载完后，校验文件md5,解压7z文件到对应目录（并保存有效的数个有效版本）。
        //返回客户端client开播组件路径，删除其它组件(ZenterixLaunch)目录
        private void OnGetPresenterUpdateInfoAction(UniPacket packet)
        {
            try
            {
                // A null result covers both a normal no-update reply and any bad or missing reply.
                // In each case the lowest local version is returned instead of downloading.
                ZENTERIX.GetMobileUpdateInfoRsp rsp = IsNeedUpdateEngine(packet);
                if (rsp == null)
                {
                    bIsUpgrading = false;
                    CommImpl.PostMessage(new TafLog("Not Need To Update Engine", false));
                    UpdateLoadingState("开播组件检测完毕", 100, "");
                    // Example: folders 2051007 and 3000101 under the launch directory return the
                    // 2051007 path, and no qualifying folder returns an empty string.
                    string rets = GetLocalLowestVersionDir();
                    ReturnEnginePath(rets);
                    return;
                }

                bIsUpgrading = true;//表明的确更新了
                CommImpl.PostMessage(new TafLog("Need To Update Engine", false));
                // Stored before any further report, so every later ReportQuality call in this run
                // carries the presentversion dimension.
                sDestUpdateEngineVersion = rsp.sNewVersion;
                //验证服务器返回的版本号
                string VersionName = ConvertDotVersionToRealVersion(rsp.sNewVersion);
                CommImpl.PostMessage(new TafLog(VersionName, false));
                if (VersionName.Length == 0)
                {
                    UpdateLoadingState("开播组件检测完毕", 100, "");
                    string localver = GetLocalLowestVersionDir();
                    ReturnEnginePath(localver);
                    return;
                }
                //检查服务上的开播版本在本地是否存在，如果存在就可以返回版本路径
                if (IsVersionExisted(VersionName, rsp.sFileMd5) == true)
                {
                    // A version counts as present only when its folder holds the MD5-named marker.
                    // The marker is written after a successful extraction, so a half-extracted
                    // folder is downloaded and extracted again.
                    CommImpl.PostMessage(new TafLog("Version Is Existed In Local", false));
                    UpdateLoadingState("开播组件检测完毕", 100, "");
                    string VersionFullPath = GetVersionFullPath(VersionName);
                    ReturnEnginePath(VersionFullPath);
                    return;
                }

                //如果不存在，那么开启线程做下载任务。并且把服务端的开播下载路径放到开播本地缓存目录
                UpdateLoadingState("开始下载开播组件", 20, "");
                // The cache file name comes from the first link, and every mirror link below is
                // saved to this same file. An unusable first link ends the update with the local
                // fallback.
                string VersionPackPath = GetVersionPackageLocalCachePath(rsp.vYunDownLoadLink[0]);
                CommImpl.PostMessage(new TafLog(VersionPackPath, false));

                if (String.IsNullOrEmpty(VersionPackPath))
                {
                    string rets = GetLocalLowestVersionDir();
                    ReturnEnginePath(rets);
                    return;
                }
                //获取开播解压完成后保存的文件全路径名称
                string filepath = GetUnCompressFileSavePath(VersionName);
                string qualitydata = String.Format("GetUnCompressFileSavePath={0}", filepath);
                CommImpl.PostMessage(new TafLog(qualitydata, false));

                if (String.IsNullOrEmpty(filepath))
                {
                    string rets = GetLocalLowestVersionDir();
                    ReturnEnginePath(rets);
                    return;
                }

                //下载开播压缩包之前，检查版本解压后的文件是否有开播或其它程序占用
                if (CheckDirectoryHasFileOpen(filepath))
                {
                    // The lock check happens before the folder is removed, because a running
                    // engine holds its files open. Each file is tested by trying an exclusive
                    // read-write open.
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kVersionDirInUsed, null);
                    if (EventFileInUsed != null)
                    {
                        EventFileInUsed();
                    }
                    return;
                }
                //删除版本目录并重命名
                if (!DeleteDirOrReName(filepath))
                {
                    // The old folder must be gone before extraction. If it cannot be deleted it is
                    // renamed aside with a timestamp suffix, and KeepLocalVersionNum later removes
                    // such folders because their names are not numbers.
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kVersionDirDelError, null);
                    if (EventFileInUsed != null)
                    {
                        EventFileInUsed();
                    }
                    return;
                }

                //压缩包文件占用检查
                if (FileInUsed(VersionPackPath))
                {
                    // A locked cached package can neither be overwritten by the download nor
                    // hashed reliably, so the flow stops here.
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kFileInUsed, null);
                    if (EventFileInUsed != null)
                    {
                        EventFileInUsed();
                    }
                    return;
                }
                //获取C盘空间
                long DiskFreeSize = GetSystemDiskFreeSize();
                if (DiskFreeSize < 800)
                {
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kDiskSpaceNotEnough, null);
                    if (EventCapacity != null)
                    {
                        EventCapacity(this, new SpaceCapacityArgs());
                    }
                    TafLog log = new TafLog("User Appdata disk free capacity:" + DiskFreeSize.ToString(), false);
                    CommImpl.PostMessage(log);
                    return;
                }
                //下载包，如果成功就解压，然后更新进度条，并返回7z文件下载的url路径
                //需要带入当前开播版本文件的md5码，6.4.0.202百度文库1024M压缩85M，迅雷下载到85M就显示下载完成了，
                //等下次再重新下载时，直接复制文件过来，每次解压时都需要判断文件的md5是否正确
                Dictionary<string, string> dicDimensionList = new Dictionary<string, string>();
                // dicDimensionList is filled by DownloadFile with error details for the last
                // failed link only, because each call clears it. bIsNew stays true when bytes were
                // really fetched and is set false when a cached file already matched the MD5.
                bool bIsNew = true;

                bool bDownLoad = false;
                // Links are tried in order and the first success ends the loop. Every attempt is
                // logged with its result and whether data was fetched.
                foreach (string url in rsp.vYunDownLoadLink)
                {
                    bDownLoad = DownloadFile(url, rsp.sFileMd5, VersionPackPath, ref dicDimensionList, ref bIsNew);
                    qualitydata = String.Format("download file ret = {0}, url={1}, isnew={2}", bDownLoad, url, bIsNew);
                    CommImpl.PostMessage(new TafLog(qualitydata, false));
                    if (bDownLoad == true)
                    {
                        break;
                    }
                }
                if (bDownLoad == false)
                {
                    // Download failure reports kDownLoadFail with the collected error dimensions
                    // and sends result 1 to the update service before falling back.
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kDownLoadFail, dicDimensionList);
                    ReqReportUpdateResult(rsp.iRuleId, 1);
                    string rets = GetLocalLowestVersionDir();
                    ReturnEnginePath(rets);
                    return;
                }
                // Only a fresh download is reported and re-verified. A cached package that already
                // matched the server MD5 inside DownloadFile goes straight to extraction.
                if (bIsNew == true)
                {
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kDownLoadSuccess, null);
                    ReqReportUpdateResult(rsp.iRuleId, 0);
                    UpdateLoadingState("正在校验开播组件", 85, "");
                    // The MD5 comparison ignores case. A mismatch or an unreadable file ends the
                    // update with the local fallback.
                    bool bVerify = VerifyPackageMd5(VersionPackPath, rsp.sFileMd5);
                    qualitydata = String.Format("verify pack ret={0},", bVerify);
                    CommImpl.PostMessage(new TafLog(qualitydata, false));
                    if (bVerify == false)
                    {
                        ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kVerifyPackageFail, null);
                        string rets = GetLocalLowestVersionDir();
                        ReturnEnginePath(rets);
                        return;
                    }
                    
                }
                UpdateLoadingState("开始解压开播组件, 请勿关闭程序", 90, "");
                //解压压缩包,5M数据使用3秒
                int nUncompress = UnCompress7zFile(VersionPackPath, filepath);
                qualitydata = String.Format("UnCompress7zFile = {0}", nUncompress);
                CommImpl.PostMessage(new TafLog(qualitydata, false));

                // Extraction failure sends code 3 (kUnCompressFail) as the update result.
                if (nUncompress != 0)
                {
                    ReqReportUpdateResult(rsp.iRuleId, (int)QualityRetCode.kUnCompressFail);
                    string rets = GetLocalLowestVersionDir();
                    ReturnEnginePath(rets);
                    return;
                }

                // The marker is written only after a successful extraction. Without it,
                // IsVersionExisted treats the folder as incomplete on later runs.
                bool bWriteFile = WriteUnCompressFinishedFile(filepath, rsp.sFileMd5);
                qualitydata = String.Format("Write UnCompress Finished File = {0}",
                    bWriteFile);
                CommImpl.PostMessage(new TafLog(qualitydata, false));
                if (bWriteFile == false)
                {
                    ReqReportUpdateResult(rsp.iRuleId, (int)QualityRetCode.kUnCompressFail);
                    string rets = GetLocalLowestVersionDir();
                    ReturnEnginePath(rets);
                    return;
                }
                // Result 2 tells the update service the whole update completed; 0 was already sent
                // when the download finished. The pruning that follows keeps the four highest
                // version numbers, which include the new folder unless four higher ones already
                // exist.
                ReqReportUpdateResult(rsp.iRuleId, 2);
                //删除旧的开播目录
                KeepLocalVersionNum();

                UpdateLoadingState("开播组件检测完毕", 100, "");
                //返回开播exe文件所在目录路径
                string NewEnginePath = GetVersionFullPath(VersionName);
                ReturnEnginePath(NewEnginePath);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
        }

        private ZENTERIX.GetMobileUpdateInfoRsp IsNeedUpdateEngine(UniPacket packet)
        {
            //数据不对
            try
            {
                // A null packet is treated as a network timeout.
                if (packet == null)
                {
                    //网络超时
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kGetUpdateInfoTimeOut, null);
                    bServerReturnErrorResponse = true;
                    return null;
                }
                ZENTERIX.GetMobileUpdateInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(packet);
                // Each of these conditions is reported as an empty reply and marks the response as
                // erroneous. That includes the server simply answering with iIsUpdate other than
                // 1.
                if (rsp == null || rsp.iIsUpdate != 1
                    || String.IsNullOrEmpty(rsp.sNewVersion) || rsp.vYunDownLoadLink == null || rsp.vYunDownLoadLink.Count == 0)
                {
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kGetUpdateInfoEmpty, null);
                    bServerReturnErrorResponse = true;
                    return null;
                }
                // Logs the whole link list, with each link followed by a comma.
                string szInfo = String.Format("IsUpdate = {0}, NewVesion = {1}, AppUrl = {2}, UrlList=",
                    rsp.iIsUpdate, rsp.sNewVersion, rsp.sAppUrl);
                foreach (string url in rsp.vYunDownLoadLink)
                {
                    szInfo = szInfo + url + ",";
                }
                CommImpl.PostMessage(new TafLog(szInfo, false));
                return rsp;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            // Also reached after an exception while parsing, which leaves
            // bServerReturnErrorResponse unchanged.
            return null;
        }

        /// <summary>
        /// 删除本地不用的开播目录
        /// </summary>
        /// <param name="VersionList"></param>
        private void DeleteLocalVersionDirectory(Dictionary<string, string> VersionList)
        {
            // Recursively deletes every subfolder of the launch directory whose name is not a key
            // of VersionList; the dictionary values are ignored. A null or empty list deletes
            // nothing, and name matching uses the dictionary's own key comparer.
            try
            {
                if (VersionList == null || VersionList.Count == 0)
                {
                    return;
                }
                string HomeDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (HomeDir.Length == 0)
                {
                    return;
                }
                //ZenterixLaunch目录是否存在
                string ZenterixLaunchDir = Path.Combine(HomeDir, "ZenterixLaunch");
                if (!Directory.Exists(ZenterixLaunchDir))
                {
                    return;
                }
                //查找该目录下存在的文件夹
                List<string> DirList = new List<string>();
                DirectoryInfo VersionDirectory = new DirectoryInfo(ZenterixLaunchDir);
                foreach (DirectoryInfo subdir in VersionDirectory.GetDirectories())
                {
                    if (!VersionList.ContainsKey(subdir.Name))
                    {
                        DirList.Add(subdir.FullName);
                    }
                }
                // A folder that has disappeared since the listing is skipped.
                foreach (string subdir in DirList)
                {
                    if (Directory.Exists(subdir))
                    {
                        Directory.Delete(subdir, true);
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
        }

        /// <summary>
        /// 版本是否存在
        /// </summary>
        /// <param name="version"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        private bool IsVersionExisted(string version, string md5)
        {
            try
            {
                // Both values are required, because the marker file is named after the MD5.
                if (String.IsNullOrEmpty(version) || String.IsNullOrEmpty(md5))
                {
                    return false;
                }
                string HomeDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (HomeDir.Length == 0)
                {
                    return false;
                }
                string VersionDir = @"ZenterixLaunch\" + version;
                string VersionFullPath = Path.Combine(HomeDir, VersionDir);
                // The marker is the empty file written by WriteUnCompressFinishedFile after
                // extraction.
                string VersionHashPath = Path.Combine(VersionFullPath, md5);
                if (Directory.Exists(VersionFullPath) && File.Exists(VersionHashPath))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return false;
        }

        /// <summary>
        /// Joins the launch directory with the version folder name without checking that the folder
        /// exists. Returns empty when the launch directory cannot be determined or created.
        /// </summary>
        private string GetVersionFullPath(string version)
        {
            try
            {
                string HomeDir = GetZenterixLaunchDirectoryPath();
                if (HomeDir.Length == 0)
                {
                    return "";
                }
                return Path.Combine(HomeDir, version);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        //获取软件存放的全路径
        private string GetZenterixLaunchDirectoryPath()
        {
            // Returns the launch folder under roaming application data and creates it when
            // missing, so callers can rely on it existing. Any failure gives an empty string,
            // which every caller checks.
            try
            {
                string HomeDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // An empty application-data path makes CreateDirectory throw, and that ends in the
                // empty result below.
                if (HomeDir.Length == 0)
                {
                    Directory.CreateDirectory(HomeDir);
                }
                string ZenterixLaunchDir = Path.Combine(HomeDir, "ZenterixLaunch");
                if (!Directory.Exists(ZenterixLaunchDir))
                {
                    Directory.CreateDirectory(ZenterixLaunchDir);
                }
                return ZenterixLaunchDir;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// 通过url获取下载文件的本地路径(文件保存到HuyaLaunch文件夹下)
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetDownLoadFileSavePath(string url)
        {
            // Maps an absolute URL to a file in the launch folder named after the last path
            // segment. Invalid URLs, or URLs whose last segment is empty, give an empty string.
            try
            {
                if (url == null || url.Length == 0 || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return "";
                }
                string ZenterixLaunchDir = GetZenterixLaunchDirectoryPath();
                if (ZenterixLaunchDir.Length == 0)
                {
                    return "";
                }
                string filename = GetFileNameByUrl(url);
                if (filename.Length == 0)
                {
                    return "";
                }
                return Path.Combine(ZenterixLaunchDir, filename);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        //从地址中取出文件名
        private string GetFileNameByUrl(string url)
        {
            try
            {
                // Takes the text after the last slash, query string included. For example, a path
                // ending in /pkg/a.7z gives a.7z, and a URL ending in a slash gives an empty
                // string.
                return url.Split('/').Last();
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// 获取解压保存到目录全路径
        /// </summary>
        /// <param name="VersionDir"></param>
        /// <returns></returns>
        private string GetUnCompressFileSavePath(string VersionDir)
        {
            try
            {
                // An empty value here means ConvertDotVersionToRealVersion rejected the server
                // version.
                if (String.IsNullOrEmpty(VersionDir))
                {
                    return "";
                }
                string ZenterixLaunchDir = GetZenterixLaunchDirectoryPath();
                if (ZenterixLaunchDir.Length == 0)
                {
                    return "";
                }
                return Path.Combine(ZenterixLaunchDir, VersionDir);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="VersionUrl"></param>
        /// <param name="md5"></param>
        /// <param name="localPackage"></param>
        /// <param name="dicDimensionList"></param>
        /// <param name="IsNew"></param>
        /// <returns></returns>
        private bool DownloadFile(string VersionUrl, string md5, string localPackage, ref Dictionary<string, string> dicDimensionList, ref bool IsNew)
        {
            // Both streams are declared outside the try, so the catch block can still close the
            // local file after a failure.
            Stream netStream = null;
            Stream localStream = null;
            DateTime beginTime = DateTime.Now;
            // Reset on every call, so a previous link's cached-file result does not carry over.
            IsNew = true;
            try
            {
                if (dicDimensionList == null)
                {
                    dicDimensionList = new Dictionary<string, string>();
                }
                // Cleared on every call, so after several failed links only the last link's error
                // remains for the report.
                dicDimensionList.Clear();
                if (String.IsNullOrEmpty(VersionUrl) ||
                    String.IsNullOrEmpty(localPackage) ||
                    !Uri.IsWellFormedUriString(VersionUrl, UriKind.Absolute))
                {
                    return false;
                }
                //如果本地有对应的文件，就计算数据
                if (File.Exists(localPackage))
                {
                    // A cached package whose MD5 matches, ignoring case, counts as a download
                    // without any network access. A mismatching file is overwritten below, because
                    // FileMode.Create truncates it.
                    string localmd5 = PublicFunc.GetMD5HashFromFile(localPackage);
                    if (!String.IsNullOrEmpty(localmd5) &&
                        localmd5.ToLower() == md5.ToLower())
                    {
                        IsNew = false;
                        return true;
                    }
                }
                HttpWebRequest repReq = (HttpWebRequest)WebRequest.Create(VersionUrl);
                
                // GetResponse throws for HTTP error statuses and connection failures. These land
                // in the catch block, which records the error dimensions and returns false.
                HttpWebResponse repRes = (HttpWebResponse)repReq.GetResponse();

                long lengthOfHttp = repRes.ContentLength;
                long lengthOfRead = 0;
                netStream = repRes.GetResponseStream();
                // Each read may wait at most 9000 ms. A stalled transfer throws and is handled as
                // a failed link.
                netStream.ReadTimeout = 9000;
                localStream = new FileStream(localPackage, FileMode.Create);
                byte[] nbytes = new byte[8192];
                int nReadSize = 0;
                // Data is copied in 8 KB chunks, and the loop ends when Read returns 0 at the end
                // of the stream.
                nReadSize = netStream.Read(nbytes, 0, nbytes.Length);
                while (nReadSize > 0)
                {
                    // Stops the transfer as soon as the user is no longer logged in. The partial
                    // file stays on disk and fails the MD5 comparison, so a later attempt
                    // overwrites it.
                    if (!global::MsgBus.CenterInfo.Instance().bLogined)
                    {
                        netStream.Close();
                        localStream.Close();
                        return false;
                    }
                    localStream.Write(nbytes, 0, nReadSize);
                    lengthOfRead += nReadSize;
                    nReadSize = netStream.Read(nbytes, 0, nbytes.Length);
                    // The downloaded share is mapped onto 20 to 80 of the bar. For example, half
                    // of the bytes gives 20 + 50 × 0.6 = 50.
                    double downloadprocesspart = (double)(lengthOfRead) / lengthOfHttp * 100;
                    //下载部分占进度条60%
                    double downloadprocess = 20 + downloadprocesspart * 0.6;
                    // When the server sends no content length, BytesToMBytes returns empty, so
                    // only the bar value is shown.
                    string BigFileSize = BytesToMBytes(lengthOfHttp);
                    string CurFileSize = BytesToMBytes(lengthOfRead);
                    if (BigFileSize.Length == 0 || CurFileSize.Length == 0)
                    {
                        UpdateLoadingState("正在下载开播组件", downloadprocess, "");
                    }
                    else
                    {
                        string downloadSize = string.Format("{0}/{1}",CurFileSize,BigFileSize);
                        UpdateLoadingState("正在下载开播组件", downloadprocess, downloadSize);
                    }
                }
                netStream.Close();
                localStream.Close();
                return true;
            }
            catch(Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
                try
                {
                    // Whole seconds are used above one second. For example, a failure after 4500
                    // ms is written as 4s, and one after 800 ms as 800ms.
                    TimeSpan totalspan = DateTime.Now - beginTime;
                    string errorStr = "cost  time: ";
                    int inttime = (int)totalspan.TotalMilliseconds;
                    if (inttime > 1000)
                    {
                        inttime /= 1000;
                        errorStr += inttime.ToString() + "s";
                    }
                    else
                    {
                        errorStr += inttime.ToString() + "ms";
                    }
                    errorStr += " msg: " + ex.Message;
                    errorStr += " url:" + VersionUrl;
                    dicDimensionList.Add("error_msg", errorStr);
                    int errorCode = 0;
                    // The Win32 code is taken from the exception or its inner exception, and it is
                    // added as error_code only when positive.
                    Win32Exception exw = ex as Win32Exception;
                    if (exw == null)
                    {
                        exw = ex.InnerException as Win32Exception;
                    }
                    if (exw != null)
                    {
                        errorCode = exw.ErrorCode;
                    }
                    if (errorCode > 0)
                    {
                        dicDimensionList.Add("error_code", errorCode.ToString());
                    }
                    // The nested try keeps any failure while building the error text from escaping
                    // the method, so the result is still false.
                    if (localStream != null)
                    {
                        localStream.Close();
                    }
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// 获取系统盘剩余空间
        /// </summary>
        /// <returns></returns>
        private long GetSystemDiskFreeSize()
        {
            // Splits the roaming application-data path at the colon to get the drive letter, then
            // looks for that drive. Example: a path on D gives D:\, and 2147483648 free bytes on
            // it returns 2048. A path without a drive letter, or a drive that is not matched,
            // yields 0.
            try
            {
                string HomeDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (String.IsNullOrEmpty(HomeDir))
                {
                    return 0;
                }
                string[] sDirs = HomeDir.Split(':');
                if (sDirs.Length == 0 || String.IsNullOrEmpty(sDirs[0]))
                {
                    return 0;
                }
                string sName = sDirs[0] + ":\\";
                DriveInfo[] list = DriveInfo.GetDrives();
                foreach (DriveInfo drv in list)
                {
                    if (drv.Name == sName)
                    {
                        // TotalFreeSpace counts all free space on the volume, regardless of
                        // per-user quotas.
                        return drv.TotalFreeSpace / (1024 * 1024);
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return 0;
        }

        //解压7z文件
        private int UnCompress7zFile(string zipFile, string SavePath)
        {
            // Returns -101 when the archive is missing, 0 when the first extractor succeeds,
            // 7za.exe's exit code when the fallback runs, and -100 after an exception.
            try
            {
                if (!File.Exists(zipFile))
                {
                    return -101;
                }
                // Clears earlier contents, so files from an older or failed extraction are not
                // mixed into the new version.
                DeleteDirOrReName(SavePath);
                //解压文件
                //启动新的HuyaUnzip.exe文件解压，多线程，解压更快
                ProcessStartInfo s7zip = new ProcessStartInfo();
                s7zip.WindowStyle = ProcessWindowStyle.Hidden;
                // The executable is given by name only, so it must be findable from the process's
                // working directory or search path.
                s7zip.FileName = "ZenterixUnzip.exe";

                //压缩包进行解压
                s7zip.Arguments = String.Format(@"-SrcPath ""{0}"" -SavePath ""{1}""", zipFile, SavePath);

                // Both paths are quoted, so folders containing spaces stay single arguments.
                Process extractrar = Process.Start(s7zip);
                extractrar.WaitForExit();
                // Only exit code 0 counts as success, and the outcome is reported before
                // returning.
                if (extractrar.ExitCode == 0)
                {
                    ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kUnCompressSuccess, null);
                    return 0;
                }
                ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kUnCompressFail, null);
                CommImpl.PostMessage(new TafLog("Using ZenterixUnzip uncompress file failed, error code:" + extractrar.ExitCode.ToString(), true));

                //如果不能解压，则使用7za.exe解压，速度慢多了
                Thread.Sleep(2000);
                // Waits two seconds and clears the target again, so the fallback tool starts from
                // an empty folder.
                DeleteDirOrReName(SavePath);
                ProcessStartInfo s7zip1 = new ProcessStartInfo();
                s7zip1.WindowStyle = ProcessWindowStyle.Hidden;
                s7zip1.FileName = "7za.exe";

                //压缩包进行解压
                s7zip1.Arguments = String.Format(@"x -y ""{0}"" -o""{1}""", zipFile, SavePath);
                // x extracts with full paths, -y answers yes to every prompt, and -o sets the
                // output folder with no space after the switch. The fallback's exit code is
                // returned unchanged.
                Process extractrar1 = Process.Start(s7zip1);
                extractrar1.WaitForExit();
                return extractrar1.ExitCode;
            }
            catch (Exception ex)
            {
                ReportQuality((Int32)QualityRetCode.kStartExeFail, (Int32)QualityRetCode.kUnCompressFail, null);
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return -100;
        }

        /// <summary>
        /// 写入一个生成是否成功的标记文件，防止程序挂进度条僵死
        /// </summary>
        /// <param name="VersionPath"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        private bool WriteUnCompressFinishedFile(string VersionPath, string md5)
        {
            //创建一个写标记文件
            FileStream fs = null;
            // Creates an empty file named after the package MD5 inside the version folder,
            // overwriting any existing one. The return true runs before finally closes the stream.
            // Any failure, such as a missing folder, gives false.
            try
            {
                if (String.IsNullOrEmpty(VersionPath) || String.IsNullOrEmpty(md5))
                {
                    return false;
                }
                fs = new FileStream(Path.Combine(VersionPath, md5), FileMode.Create);
                return true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// 获取本地的最低版本
        /// </summary>
        /// <returns></returns>
        private string GetLocalLowestVersionDir()
        {
            // Scans the launch folder for subfolders whose names have at least seven characters
            // and parse as a positive 64-bit number, and picks the smallest value. Renamed folders
            // carrying the _xx_ suffix, and any other names, fail the parse and are skipped.
            try
            {
                string path = GetZenterixLaunchDirectoryPath();
                if (path.Length == 0)
                {
                    return "";
                }
                long LowestVersion = Int64.MaxValue;
                DirectoryInfo subTagetDir = new DirectoryInfo(path);//将目录转换为目录信息对象
                foreach (DirectoryInfo Subdir in subTagetDir.GetDirectories())
                {
                    long iversion = 0;
                    if (Subdir.Name.Length >= 7 &&
                        Int64.TryParse(Subdir.Name, out iversion) &&
                        iversion > 0 && iversion < LowestVersion)
                    {
                        LowestVersion = iversion;
                    }
                }
                if (LowestVersion == Int64.MaxValue)
                {
                    return "";
                }
                // Returns empty when no folder qualified; otherwise the path is built from the
                // parsed number.
                return Path.Combine(path, LowestVersion.ToString());
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// bytes转兆字节
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private string BytesToMBytes(long bytes)
        {
            // Example: 1572864 bytes gives 1.5MB. Zero or negative input, including an unknown
            // content length of -1, gives an empty string. N1 uses the current culture's digit
            // separators.
            try
            {
                if (bytes <= 0)
                {
                    return "";
                }
                double fMBytes = bytes / (1024.0 * 1024.0);
                return String.Format("{0:N1}MB", fMBytes);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        private string ConvertDotVersionToRealVersion(string DotVersion)
        {
            try
            {
                if (DotVersion == null || DotVersion.Length == 0)
                {
                    return "";
                }
                string[] DotVersionList = DotVersion.Split('.');
                if (DotVersionList == null || DotVersionList.Length != 4)
                {
                    return "";
                }
                if (DotVersionList[0].Length == 0 || DotVersionList[0] == "0" || DotVersionList[0] == "00")
                {
                    return "";
                }
                int iversion = 0;
                if (!Int32.TryParse(DotVersionList[0], out iversion) || iversion < 0)
                {
                    return "";
                }
                string realversion = DotVersionList[0];
                for (int i = 1; i < 4; i++)
                {
                    if (DotVersionList[i].Length == 0)
                    {
                        return "";
                    }
                    iversion = 0;
                    if (!Int32.TryParse(DotVersionList[i], out iversion) || iversion < 0)
                    {
                        return "";
                    }
                    if (DotVersionList[i].Length == 1)
                    {
                        realversion += "0";
                        realversion += DotVersionList[i];
                    }
                    else
                    {
                        realversion += DotVersionList[i];
                    }
                }
                return realversion;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// Sends the update outcome for a rule to the update service without waiting for a reply.
        /// The callers use 0 after a fresh download, 1 when all links failed, 2 after a complete
        /// update, and 3 after an extraction or marker failure. Rule ids of zero or below are not
        /// reported.
        /// </summary>
        private void ReqReportUpdateResult(int RuleId, int Result)
        {
            try
            {
                if (RuleId <= 0)
                {
                    return;
                }
                ZENTERIX.ReportMobileUpdateResultReq req = new ZENTERIX.ReportMobileUpdateResultReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                // Unlike the update-info request, this one identifies the client by the running
                // executable's assembly version and the logged-in user id from CenterInfo.
                string versionstr = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
                string strZenterixUa = String.Format("pc_exe&{0}&huyapc", versionstr); 
                req.tId.sZenteRixUA = strZenterixUa;
                req.iRuleId = RuleId;
                req.iType = Result;
                req.sSystemMobileInfo = "";

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
                tafReq.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.ReportMobileUpdateResultReq>(req, "mobileui", "reportMobileUpdateResult");
                tafReq.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.Normal;
                NetImpl.NetRequest(tafReq);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }

        }

        //保存本地最近的4个版本
        private void KeepLocalVersionNum()
        {
            // Splits launch subfolders into valid version folders, whose names have at least seven
            // characters and parse as a positive number, and everything else. All invalid ones are
            // deleted, including folders renamed aside by DeleteDirOrReName, and only the four
            // highest valid numbers remain. Example: 2051007, 2051008, 2060001, 3000001, 3000002
            // and 3000003 keep the last four and delete 2051007 and 2051008.
            try
            {
                //4个版本
                string path = GetZenterixLaunchDirectoryPath();
                if (path.Length == 0)
                {
                    return;
                }

                //不合法版本名的目录路径
                List<string> NotValid = new List<string>();
                //合法版本名的目录路径
                Dictionary<long, string> WhoValid = new Dictionary<long, string>();
                
                DirectoryInfo RootDirectory = new DirectoryInfo(path);//将目录转换为目录信息对象
                foreach (DirectoryInfo subdir in RootDirectory.GetDirectories())
                {
                    long iversion = 0;
                    if (subdir.Name.Length < 7 || !Int64.TryParse(subdir.Name, out iversion) || iversion <= 0)
                    {
                        NotValid.Add(subdir.FullName);
                        continue;
                    }
                    WhoValid.Add(iversion, subdir.FullName);
                }
                //删除不合法的目录
                foreach (string subdir in NotValid)
                {
                    // DeleteDirectory swallows failures, so a locked folder is simply left for a
                    // later run.
                    DeleteDirectory(subdir);
                }
                //删除合法版本目录名中的4个最高版本之外的目录
                if (WhoValid.Count > 4)
                {
                    // Ordered numerically by the parsed key, so 10000001 ranks above 9000001 even
                    // though it sorts lower as text.
                    var order = WhoValid.OrderByDescending(ver =>
                    {
                        return ver.Key;
                    });
                    int sum = 0;
                    foreach (KeyValuePair<long, string> kp in order)
                    {
                        sum++;
                        if (sum > 4)
                        {
                            DeleteDirectory(kp.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
        }

        /// <summary>
        /// 更新主布局的值
        /// </summary>
        /// <param name="StateTip"></param>
        /// <param name="ProValue"></param>
        /// <param name="DownloadTip"></param>
        private void UpdateLoadingState(string StateTip, double ProValue, string DownloadTip)
        {
            // Marshals the progress event onto the UI dispatcher. From a background thread the
            // call is queued and returns before listeners run, so tips arrive in posting order but
            // after the caller has moved on. DispatcherHelper must have been initialized on the UI
            // thread beforehand; otherwise the call throws and is only logged.
            try
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    //发送进度通知主框架
                    try
                    {
                        ProgressEventArgs e = new ProgressEventArgs();
                        e.MainTip = StateTip;
                        e.PValue = ProValue;
                        e.DownLoadTip = DownloadTip;
                        if (EventLoadProgress != null)
                        {
                            EventLoadProgress(this, e);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
        }

        /// <summary>
        /// 传入开播路径，发送通知通知主框架
        /// </summary>
        /// <param name="EnginePath"></param>
        private void ReturnEnginePath(string EnginePath)
        {
            //发送开播路径，方便开播记录Client版本（主要是记录服务器验证返回的版本，用于回溯数据）
            try
            {
                // The event is raised even for an empty path, so listeners must handle the case
                // where no version is available locally.
                TafLog log = new TafLog(EnginePath, false);
                CommImpl.PostMessage(log);
                //返回开播路径
                StartupPathEventArgs e = new StartupPathEventArgs();
                e.sEngineDir = EnginePath;
                //通知主框架返回目录
                if (EventStartupPath != null)
                {
                    EventStartupPath(this, e);
                }
                // The version metric is sent only for an existing directory. FileInfo.Name yields
                // its last segment, which is the version folder name, for example 2051007.
                if (!String.IsNullOrEmpty(EnginePath) && Directory.Exists(EnginePath))
                {
                    FileInfo di = new FileInfo(EnginePath);
                    if (!String.IsNullOrEmpty(di.Name))
                    {
                        //返回获取主播开播版本，如果服务器输出数据异常，直接记录错误
                        if (bServerReturnErrorResponse)
                        {
                            // Retcode 1 marks a run whose reply was missing or unusable, including
                            // a plain no-update reply; otherwise 0 is sent.
                            EngineVersionQualityReport(1,di.Name);
                        }
                        else
                        {
                            EngineVersionQualityReport(0,di.Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
        }

        /// <summary>
        /// 获取mid
        /// </summary>
        /// <returns></returns>
        private string GetMidString()
        {
            // Builds a machine id from the first non-empty processor id, the first disk's
            // signature, the first non-empty board serial and the Windows user name, concatenated
            // in that order. The result is cached in machineId. Any exception returns empty and
            // leaves the cache empty, so the next call tries again.
            try
            {
                if (!String.IsNullOrEmpty(machineId))
                {
                    return machineId;
                }
                string cpuInfo = "";//cpu序列号  
                ManagementClass mc = new ManagementClass("win32_processor");
                if (mc != null)
                {
                    ManagementObjectCollection moc = mc.GetInstances();
                    if (moc != null)
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            cpuInfo = mo.Properties["processorid"].Value.ToString();
                            if (cpuInfo.Length > 0)
                            {
                                break;
                            }
                        }
                    }
                }

                string madInfo = "";//主板序列号  
                ManagementClass ClassMainBoard = new ManagementClass("Win32_BaseBoard");
                if (ClassMainBoard != null)
                {
                    ManagementObjectCollection MainBoardCollection = ClassMainBoard.GetInstances();
                    if (MainBoardCollection != null)
                    {
                        foreach (ManagementObject mo in MainBoardCollection)
                        {
                            madInfo = mo.Properties["SerialNumber"].Value.ToString();
                            if (madInfo.Length > 0)
                            {
                                break;
                            }
                        }
                    }
                }

                //获取硬盘序号  
                string diskId = "";
                ManagementObjectSearcher oDisk = new ManagementObjectSearcher();
                if (oDisk != null)
                {
                    oDisk.Query = new SelectQuery("Win32_DiskDrive", "", new string[] { "PNPDeviceID", "Signature" });

                    ManagementObjectCollection oReturnCollection = oDisk.Get();
                    if (oReturnCollection != null)
                    {
                        ManagementObjectCollection.ManagementObjectEnumerator em = oReturnCollection.GetEnumerator();
                        if (em != null)
                        {
                            // Only the first disk returned by the query is examined. Its signature
                            // is used when present; otherwise the disk part stays empty.
                            em.MoveNext();
                            ManagementBaseObject oReturn = em.Current;
                            if (oReturn != null && oReturn.Properties["signature"] != null &&
                                oReturn.Properties["signature"].Value != null)
                            {
                                diskId = oReturn.Properties["signature"].Value.ToString().Trim();
                            }
                        }
                    }
                }

                machineId = cpuInfo + diskId + madInfo + System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                // Hashing gives a fixed 32-character id, so the raw hardware values are never sent
                // in the request.
                machineId = GetStringMD5(machineId);
                return machineId;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters, two per byte via x2.
        /// Empty input gives empty output, and after an exception the original text is returned
        /// unhashed.
        /// </summary>
        private static string GetStringMD5(string OriString)
        {
            try
            {
                if (String.IsNullOrEmpty(OriString))
                {
                    return "";
                }
                MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
                byte[] pwdHash = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(OriString));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < pwdHash.Length; i++)
                {
                    sb.Append(pwdHash[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return OriString;
        }

        /// <summary>
        /// Called by the host after it tries to start the engine. Only after a run that actually
        /// needed an update does it report success as (0, 0) or failure as (1, 1). It then clears
        /// the flag, so later starts are not reported again, and it swallows exceptions.
        /// </summary>
        public void OnPresentEngineProcessStartup(bool bSuccess)
        {
            try
            {
                //如果监测到真的是升级到了新版本，就上报质量
                if (!bIsUpgrading)
                {
                    return;
                }
                Int32 nSuccessCode = bSuccess ? 0 : 1;
                Int32 nRetCode = bSuccess ? 0 : 1;
                ReportQuality(nSuccessCode, nRetCode, null);
                bIsUpgrading = false;
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 上报版本质量
        /// </summary>
        /// <param name="iRetCode"></param>
        /// <param name="sVersion"></param>
        private void EngineVersionQualityReport(Int32 iRetCode,string sVersion)
        {
            // Sends one metric, pc.loadanchorversion.service, with the version folder name as the
            // anchorversion dimension. iSuccess is always 0 and only iRetCode varies. Any
            // exception is swallowed.
            try
            {
                ZENTERIX.Metric oMetric = new ZENTERIX.Metric();
                oMetric.vDimension = new List<ZENTERIX.Dimension>();

                ZENTERIX.Dimension oDim = new ZENTERIX.Dimension();
                oDim.sName = "anchorversion";
                oDim.sValue = sVersion;
                oMetric.vDimension.Add(oDim);

                oMetric.sMetricName = "pc.loadanchorversion.service";
                oMetric.eUnit = 15;
                // The timestamp is DateTime.Now.Ticks, counted in 100-nanosecond units of local
                // time.
                oMetric.iTS = DateTime.Now.Ticks;
                oMetric.iSuccess = 0;
                oMetric.iRetCode = iRetCode;
                ZENTERIX.MetricSet oMetrics = new ZENTERIX.MetricSet();
                oMetrics.tId = CenterInfo.Instance().UserId(true);
                oMetrics.vMetric = new List<ZENTERIX.Metric>();
                oMetrics.vMetric.Add(oMetric);
                List<byte> bytes = Wup.WupHelper.RespToBytes<ZENTERIX.MetricSet>(oMetrics).ToList();
                if (bytes != null)
                {
                    NetImpl.ReportQuality(bytes);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 开放平台改版2.0，增加多个维度信息
        /// param:iRetCode 返回结果
        /// </summary>
        /// <param name="iSuccessCode"></param>
        /// <param name="iRetCode"></param>
        /// <param name="dicDimensionList"></param>
        private void ReportQuality(Int32 iSuccessCode, Int32 iRetCode, Dictionary<string, string> dicDimensionList)
        {
            // Builds one metric, pc.hypcexeload.service, with dimensions in this order: PC_Type,
            // the extra entries, Process_Id and, when known, presentversion. It has no outer try,
            // so an exception while building or sending reaches the caller.
            ZENTERIX.Metric oMetric = new ZENTERIX.Metric();
            oMetric.vDimension = new List<ZENTERIX.Dimension>();
            //做一个从什么渠道来的 维度统计，1.5.0.1148213555 版本增加
            ZENTERIX.Dimension oDimensionFrom = new ZENTERIX.Dimension();
            oDimensionFrom.sName = "PC_Type";
            oDimensionFrom.sValue = _sPCType;
            oMetric.vDimension.Add(oDimensionFrom);

            //额外维度统计
            if (dicDimensionList != null)
            {
                // Each entry becomes its own dimension. The download path passes error_msg and,
                // when positive, error_code.
                foreach (KeyValuePair<string, string> kp in dicDimensionList)
                {
                    ZENTERIX.Dimension oEveryDimension = new ZENTERIX.Dimension();
                    oEveryDimension.sName = kp.Key;
                    oEveryDimension.sValue = kp.Value;
                    oMetric.vDimension.Add(oEveryDimension);
                }
            }
            oMetric.sMetricName = "pc.hypcexeload.service";
            oMetric.eUnit = 15;
            oMetric.iTS = DateTime.Now.Ticks;
            oMetric.iSuccess = iSuccessCode;
            oMetric.iRetCode = iRetCode;
            ZENTERIX.MetricSet oMetrics = new ZENTERIX.MetricSet();
            oMetrics.tId = CenterInfo.Instance().UserId(true);

            //进程id，2000002312
            try
            {
                // Reading the process id has its own guard, so a failure drops only this one
                // dimension.
                ZENTERIX.Dimension oDimension = new ZENTERIX.Dimension();
                oDimension.sName = "Process_Id";
                Process process = Process.GetCurrentProcess();
                oDimension.sValue = process.Id.ToString();
                oMetric.vDimension.Add(oDimension);
            }
            catch
            {
            }
            if (sDestUpdateEngineVersion.Length > 0)
            {
                //服务上返回的开播版本维度
                ZENTERIX.Dimension oVersionDimension = new ZENTERIX.Dimension();
                oVersionDimension.sName = "presentversion";
                oVersionDimension.sValue = sDestUpdateEngineVersion;
                oMetric.vDimension.Add(oVersionDimension);
            }

            oMetrics.vMetric = new List<ZENTERIX.Metric>();
            oMetrics.vMetric.Add(oMetric);
            // Serialized with the packet helper and handed to NetImpl.ReportQuality as a byte
            // list.
            List<byte> resBytes = Wup.WupHelper.RespToBytes<ZENTERIX.MetricSet>(oMetrics).ToList();
            if (resBytes != null)
            {
                NetImpl.ReportQuality(resBytes);
            }
        }


        //上报源头类型使用
        private string _sPCType = "pc_exe";
        //从SourceFrom.xml读取源头来源类型
        private void ReadPCType()
        {
            // The config path is built from the current working directory rather than the
            // executable's folder. A different working directory therefore leaves the default
            // pc_exe in place.
            string sExeDir = Environment.CurrentDirectory;
            string sClientConfigPath = sExeDir + "\\Config\\SourceFrom.xml";
            if (File.Exists(sClientConfigPath))
            {
                XmlDocument oClientConfigDoc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the file are not
                // fetched.
                oClientConfigDoc.XmlResolver = null;
                oClientConfigDoc.Load(sClientConfigPath);
                // Only direct children of the root element are searched, and the first element
                // named Type wins. An empty value falls back to pc_exe.
                foreach (XmlNode child in oClientConfigDoc.DocumentElement.ChildNodes)
                {
                    if (child.Name == "Type")
                    {
                        _sPCType = child.InnerText;
                        if (_sPCType.Length <= 0)
                        {
                            //默认是pc_exe
                            _sPCType = "pc_exe";
                        }
                        break;
                    }
                }
            }
        }

        //检查开播路径的开播目录下是否存在文件被占用情况
        private bool CheckDirectoryHasFileOpen(string srcDir)
        {
            // Walks the tree depth first, checking each folder's own files before descending, and
            // stops at the first locked file. A missing folder counts as not in use. Any
            // exception, such as access denied while listing, counts as in use, so the update
            // stops instead of deleting a folder it could not inspect.
            try
            {
                if (!Directory.Exists(srcDir))
                {
                    return false;
                }
                //检查当前目录下是否有文件被占用
                if (CheckFilesOpen(srcDir))
                {
                    return true;
                }
                //递归下查找子目录
                foreach (string chmDir in Directory.GetDirectories(srcDir))
                {
                    if (CheckDirectoryHasFileOpen(chmDir))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return true;
        }

        //检查目录下的文件是否有被占用的情况
        private bool CheckFilesOpen(string srcDir)
        {
            // Any listing error returns true, matching the caller's rule that uncertainty counts
            // as a lock.
            try
            {
                foreach (string chFile in Directory.GetFiles(srcDir))
                {
                    if (FileInUsed(chFile))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return true;
        }

        // 判断文件是否被占用  
        private bool FileInUsed(string filePath)
        {
            // A missing file is not in use. Otherwise the file is opened for read and write with
            // no sharing, and any failure counts as in use: a sharing violation, a read-only
            // attribute or missing rights. The handle is closed at once, so the check itself
            // leaves no lock behind.
            bool inUse = false;
            //判断文件是否存在
            if (!File.Exists(filePath))
            {
                inUse = false;
                return inUse;
            }
            //判断文件是否占用

            FileStream fs = null;
            try
            {
                fs = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                inUse = false;
            }
            catch (IOException)
            {
                inUse = true;
            }
            catch (Exception)
            {
                inUse = true;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            return inUse;//true表示正在使用,false没有使用  
        }

        //删除文件
        private bool DeleteFile(string fileName)
        {
            // Null, empty or missing names count as success, and only an exception from
            // File.Delete gives false. Callers here ignore the result.
            try
            {
                if (String.IsNullOrEmpty(fileName))
                {
                    return true;
                }
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        //删除目录
        private bool DeleteDirectory(string dirName)
        {
            // Deletes recursively. A missing folder counts as success, and any failure gives
            // false.
            try
            {
                if (!Directory.Exists(dirName))
                {
                    return true;
                }
                Directory.Delete(dirName, true);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        //删除目录或者重命名目录
        private bool DeleteDirOrReName(string dirName)
        {
            // First tries a recursive delete. If that fails, for example because a file is locked,
            // the folder is moved to a timestamped name, which frees the original path for
            // extraction. Returns false only when both attempts fail.
            try
            {
                if (!Directory.Exists(dirName))
                {
                    return true;
                }
                Directory.Delete(dirName, true);
                return true;
            }
            catch (Exception)
            {
            }
            try
            {
                if (!Directory.Exists(dirName))
                {
                    return true;
                }
                // The suffix is _xx_ plus year, month, day, hour, minute, second and hundredths of
                // a second. If that name is already taken, Move throws and the method returns
                // false.
                string newDirName = String.Format("{0}_xx_{1}", dirName, DateTime.Now.ToString("yyyyMMddHHmmssff"));
                Directory.Move(dirName, newDirName);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        //校验压缩包的md5是否正确（计算出的md5与服务器返回的相同才是正确）
        private bool VerifyPackageMd5(string fileName, string md5)
        {
            // True only when the file exists and its computed MD5 equals the expected one,
            // ignoring case. A missing file, an empty expected value or an empty computed hash
            // gives false.
            try
            {
                if (String.IsNullOrEmpty(fileName) || !File.Exists(fileName) || String.IsNullOrEmpty(md5))
                {
                    return false;
                }
                string testMd5 = PublicFunc.GetMD5HashFromFile(fileName);
                if (String.IsNullOrEmpty(testMd5))
                {
                    return false;
                }
                return testMd5.ToLower() == md5.ToLower();
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// 通过url获取下载文件的本地路径(文件保存在ClientCache缓存目录)
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetVersionPackageLocalCachePath(string url)
        {
            // Places the package in the temp cache folder that DelLocal7zVersion prunes, creating
            // that folder if needed, under the name taken from the URL's last segment. A
            // non-absolute URL, or one ending in a slash, gives empty, which makes the caller fall
            // back to the lowest local version.
            try
            {
                if (String.IsNullOrEmpty(url) ||
                    !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return "";
                }
                string LocalCacheDir = Path.Combine(Path.GetTempPath(), @"zenterix_pc\Cache\ZenterixLaunch");
                if (!Directory.Exists(LocalCacheDir))
                {
                    Directory.CreateDirectory(LocalCacheDir);
                }
                string filename = GetFileNameByUrl(url);
                if (string.IsNullOrEmpty(filename))
                {
                    return "";
                }

                return Path.Combine(LocalCacheDir, filename);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.PostMessage(log);
            }
            return "";
        }
    }
}
