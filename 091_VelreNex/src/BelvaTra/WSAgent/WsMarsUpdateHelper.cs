/*
 * Keeps a downloadable QuaviNia component up to date and picks which executable to launch. The
 * lazily built singleton reads the bundled core DLL's file version and the saved component config.
 * It falls back to the bundled exe when nothing newer was saved, then checks for updates on a
 * background thread 10 seconds later. An update check sends a getMobileUpdateInfo request, and its
 * reply can post a download request on the message bus. The download reply comes back over the bus
 * to OnRecvSecDownloadRsp, which saves the config, writes a completion flag and reports results.
 * sTaskId links these steps: it is non-empty only while a download is in flight, and DownloadMars
 * does nothing while it is set.
 */
using System;
using System.Diagnostics;
using System.IO;
using BelvaTra.Component;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Tools;
using VelreNex.NORRORIA.SecPack;

namespace BelvaTra.WSAgent
{
    public class WsMarsUpdateHelper
    {
        /// <summary>
        /// Folder key passed to ReloadConfig, SaveConfig and GetComponentFolderByVersion, so all of
        /// them work on the same component.
        /// </summary>
        static readonly String kMarsFolder = "MarsUpdate";
        /// <summary>
        /// Name of the empty flag file created inside a version folder once its download succeeds;
        /// ReloadConfig is also given this name.
        /// </summary>
        static readonly String kFlagFileName = "cfg";
        /// <summary>
        /// Lazy&lt;T&gt; with only a factory is thread-safe by default, so the constructor and its
        /// background check run once for Instance.
        /// </summary>
        private static Lazy<WsMarsUpdateHelper> lazyVM = new Lazy<WsMarsUpdateHelper>(() => new WsMarsUpdateHelper());

        /// <summary>
        /// These values are cast to int and sent as iType by ReportUpdateResult, so their numbers
        /// must not change.
        /// </summary>
        enum UpdateResult
        {
            DownloadSuccess = 0,
            DownloadFaild = 1,
            SetupSuccess = 2,
            SetupFaild = 3
        }

        public static WsMarsUpdateHelper Instance { get=>lazyVM.Value; }

        public string sMarsPath { set; get; } = "";
        public string sUseVersion { set; get; } = "";
        public string sDefaultVersion { set; get; } = "0.0.0.0";
        /// <summary>
        /// Empty means the bundled exe is in use, and then any server version counts as newer when
        /// deciding to download.
        /// </summary>
        private string sCurrentVersion { set; get; } = "";
        internal WsMarsBusImpl m_bus { get; set; } = new WsMarsBusImpl();

        /// <summary>
        /// Pending-download state filled in by OnGetMobileUpdateInfoFinish and read later by
        /// OnRecvSecDownloadRsp and ReportUpdateResult; iRuleId stays -1 until an update reply
        /// arrives.
        /// </summary>
        private String sNewVersion = "";
        private Int32 iRuleId = -1;
        private String sDownLoadUrl = "";
        private String sPackageMd5 = "";
        private String sTaskId = "";

        public WsMarsUpdateHelper()
        {
            try
            {
                // Only SecDownloadRsp messages are acted on; every other uri is ignored.
                m_bus.InvokeBusRecv = OnBuscRecvMsg;
                MsgBus.MsgService.Register(m_bus);
                try
                {
                    String strPath = FXService.Instance.AppCurrentDirectory + "\\QuaviNiaCore.dll";
                    if (File.Exists(strPath))
                    {
                        var ver = FileVersionInfo.GetVersionInfo(strPath);
                        if (ver!=null) sDefaultVersion = String.Format("{0}.{1}.{2}.{3}", ver.FileMajorPart, ver.FileMinorPart, ver.FileBuildPart, ver.FilePrivatePart);
                    }
                }
                catch(Exception ex) { LogHelper.LogError(ex.Message); }
                // Item1 is the saved version and Item2 the saved executable path.
                var cur = ComponentUpdateSettingMgr.Instance.ReloadConfig(kMarsFolder, "QuaviNia.exe", kFlagFileName);
                sCurrentVersion = cur.Item1;
                sUseVersion = cur.Item1;
                sMarsPath = cur.Item2;
                //对打好的包中的mars做拉起时版本检查，如果不是最新的就使用内置的，但是设定为不可用
                if (String.IsNullOrEmpty(sMarsPath) || VersionComparision.CompareVersion(sCurrentVersion, sDefaultVersion) <= 0)
                {
                    String strPath = FXService.Instance.AppCurrentDirectory + "\\QuaviNia.exe";
                    // If the bundled exe is missing, the saved path and version are kept even when
                    // they are older.
                    if (!String.IsNullOrEmpty(strPath) && File.Exists(strPath))
                    {
                        sMarsPath = strPath;
                        sCurrentVersion = "";
                        sUseVersion = "";
                    }
                }
                // The thread is marked background so it does not keep the process alive; a failure
                // in the delayed check is swallowed.
                new System.Threading.Thread(() =>
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000*10);
                        DownloadMars(false);
                    }
                    catch { }
                })
                { IsBackground = true }.Start();
              
            }
            catch { } 
        }

        /// <summary>
        /// Only the launch path and sUseVersion change; sCurrentVersion is kept, so later update
        /// checks still compare against the downloaded version.
        /// </summary>
        public void UseDefaultVersion()
        {
            try
            {
                //测试接口内置
               sUseVersion = "";
               sMarsPath = FXService.Instance.AppCurrentDirectory + "\\QuaviNia.exe";//指定名字
            }
            catch { }
        }

        private void OnBuscRecvMsg(string uri, System.Collections.Generic.List<byte> data, IMsgBus sender, bool bcross, System.Collections.Generic.Dictionary<string,object> objMap)
        {
            try
            {
                if (uri == typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString())
                {
                    // Routed through Instance, so download state is always read from the
                    // singleton.
                    Instance.OnRecvSecDownloadRsp(data);
                }
            }
            catch { }
        }

        /** *  检查
         * 1.检查是否正在下载
         * 2.检查是否有足够的磁盘空间
         * 3.检查版本
         * 4.开始下载
         */
        internal void DownloadMars(bool retry)
        {
            // Update check: stop if a download is pending or free disk space is low, otherwise
            // send the info request and let OnGetMobileUpdateInfoFinish continue.
            try
            {
                //正在执行下载..
                if (!String.IsNullOrEmpty(sTaskId)) return;
                //disk
                var dis = ComponentUpdateSettingMgr.Instance.GetAppDataDiskFreeSize();
                // The threshold is in MB, per the log text; below 500 the check ends with a
                // kNoDiskSpace report and is not retried.
                if (dis < 500)
                {
                    LogHelper.LogInfo(String.Format("disk no more space，{0}MB left", dis));
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.marsUpdateQuality(BrasaVia.UpdateResultStatu.kNoDiskSpace);
                    }
                    return;
                }

                try
                {
                    ZENTERIX.GetMobileUpdateInfoReq m_req = new ZENTERIX.GetMobileUpdateInfoReq();
                    var m_userid = FXService.Instance.UserId();
                    m_req.tId = new ZENTERIX.UserId();
                    String version = GetLatestVersion();
                    m_req.tId.sZenteRixUA = String.Format("pc_quaviniacore_sdk&{0}&official", version);
                    m_req.sMd5 = "";
                    m_req.tId.sGuid = m_userid.sGuid;
                    m_req.tId.lUid = m_userid.lUid;

                    String strOsVersion = BelvaTra.Management.Utils.GetOsVersion();
                    // Spaces become underscores and '&' is removed because '&' separates the
                    // fields joined on 153.
                    strOsVersion = strOsVersion.Replace(' ', '_').Replace("&", "");

                    String strGuid = FXService.Instance.UserId().sGuid;
                    // Falls back to the machine id when the user guid is empty.
                    if (String.IsNullOrEmpty(strGuid)) strGuid = BelvaTra.Management.Utils.GetMachineId();
                    strGuid = strGuid.Replace(' ', '_').Replace("&", "");

                    m_req.sSystemMobileInfo = String.Format("{0}&{1}&{2}", strOsVersion, strOsVersion, strGuid);
                    LogHelper.LogInfo("sSystemMobileInfo = " + m_req.sSystemMobileInfo);

                    m_req.mpDynamicScript = new System.Collections.Generic.Dictionary<string, string>();
                    // Every key added here has a matching entry in mpVariableType below; keep both
                    // maps in step.
                    m_req.mpDynamicScript.Add("rely_artifacts_key", "pc_exe");//这个是踩的exe的file version
                    String strVersion = FXService.Instance.ExeVersion;
                    m_req.mpDynamicScript.Add("rely_artifacts_version", strVersion);
                    m_req.mpDynamicScript.Add("local_mid", BelvaTra.Management.Utils.GetMachineId());

                    m_req.mpVariableType = new System.Collections.Generic.Dictionary<string, int>();
                    m_req.mpVariableType.Add("rely_artifacts_key", 2);
                    m_req.mpVariableType.Add("rely_artifacts_version", 4);
                    m_req.mpVariableType.Add("local_mid", 2);

                    TafReq req = new TafReq();
                    req.reqPack = Wup.WupHelper.MakeupPacket(m_req, "mobileui", "getMobileUpdateInfo");
                    req.OnCallRsp = OnGetMobileUpdateInfoFinish;
                    // Marks the second attempt, so a second failure is reported instead of retried
                    // again.
                    if(retry)req.reqContext = "retry";
                    // The request is asynchronous; OnGetMobileUpdateInfoFinish handles the reply.
                    NetService.Instance.Req(req);

                    LogHelper.LogInfo(String.Format("GetMobileUpdateInfoReq, cur version:{0}", sCurrentVersion));
                }
                catch { }

            }
            catch { }
        }

        /** * 响应检查结果
         * 1.提交结果
         * 2.下载
         */
        private void OnGetMobileUpdateInfoFinish(TafRsp obj)
        {
            try
            {
                // A first failure retries once after 3 seconds; a failure of the "retry" request
                // sends kGetInfoFail, so each cycle makes at most two requests.
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogHelper.LogError(String.Format("get mobileUpdateInfo error!obj null?:{0},obj.iSuccess={1},obj.retCode={2},obj.eReqMode={3}", (obj == null), obj?.iSuccess, obj?.retCode, obj?.eReqMode.ToString()));
                    if (obj?.reqContext?.ToString() == "retry")
                    {
                        if (!FXService.Instance.bDevEnv)
                        {
                            ZenterixReportHelper.marsUpdateQuality(BrasaVia.UpdateResultStatu.kGetInfoFail);
                        }
                    }
                    else 
                    {
                        //失败开始重试一次
                        new System.Threading.Thread(() =>
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(1000*3);
                                sTaskId = "";
                                DownloadMars(true);
                            }
                            catch { }
                        })
                        { IsBackground = true }.Start();

                    }
                    return;
                }

                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(obj.rspPack);
                // A reply that cannot be decoded is only logged, with no quality report and no
                // retry.
                if (rsp == null)
                {
                    LogHelper.LogError("OnGetMobileUpdateInfoFinish rsp is null!");
                    return;
                }

                String sNewVersion = rsp.sNewVersion;
                String dump = rsp.sAppUrl;
                string md5 = rsp.sFileMd5;
                int ruleId = rsp.iRuleId;
                int isUpdate = rsp.iIsUpdate;
                int updateType = rsp.iIsUpdateType;
                LogHelper.LogInfo(String.Format("get rsp NewVersion={0}, sAppUrl={1}, md5={2}, rule id:{3}, is update:{4}, type:{5}", sNewVersion, dump, md5, ruleId, isUpdate, updateType));
                if (String.IsNullOrEmpty(sNewVersion) || isUpdate <= 0)
                {
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.marsUpdateQuality(BrasaVia.UpdateResultStatu.kShowNotNeedUpdate);
                    }
                    return;
                }

                bool needDownload = false;
                if (!String.IsNullOrEmpty(dump))
                {
                    needDownload = String.IsNullOrEmpty(sCurrentVersion) || VersionComparision.CompareVersion(sCurrentVersion, sNewVersion) < 0;
                }
                if (needDownload)
                {
                    // this. is needed because the local sNewVersion hides the field; the download
                    // reply handler reads these fields later.
                    this.sNewVersion = sNewVersion;
                    this.iRuleId = ruleId;
                    sDownLoadUrl = dump;
                    sPackageMd5 = md5;
                    // The timestamp, down to milliseconds, makes the id unique, and a non-empty id
                    // blocks DownloadMars until the reply clears it.
                    this.sTaskId = "MarsDownloadTask_"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");

                    Wup.Jce.JceStruct jceStruct = new VelreNex.NORRORIA.SecPack.SecDownloadReq()
                    {
                        sTaskGuid = sTaskId,
                        sFileType = "zip",
                        sSavePath = ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kMarsFolder, sNewVersion),
                        sDownloadUrl = sDownLoadUrl,
                        sFileMd5 = sPackageMd5,
                        iShowProgress = 0
                    };
                    // Posted within this process; the result comes back as a SecDownloadRsp bus
                    // message carrying the same sTaskGuid.
                    MsgBus.MsgService.PostMsg(jceStruct
                        , MsgBusCrossMode.enSameProcess
                        , null
                        , null);
                }
                else
                {
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.marsUpdateQuality(BrasaVia.UpdateResultStatu.kShowNotNeedUpdate);
                    }
                }

            }
            catch { }
        }

        internal void OnRecvSecDownloadRsp(System.Collections.Generic.List<byte> data)
        {
            try
            {
                // Replies are ignored when no download is pending or when their guid belongs to
                // another task.
                if (String.IsNullOrEmpty(sTaskId)) return;
                var rsp = Wup.WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.SecDownloadRsp>(data.ToArray());
                if (String.IsNullOrEmpty(rsp.sTaskGuid) || rsp.sTaskGuid != sTaskId)
                {
                    return;
                }
                // Cleared before the result is handled, so a new check can start even if a later
                // step throws.
                sTaskId = "";
                bool isSucc = rsp.iSucceed == 0;
                if (isSucc)
                {
                    //框架返回成功，需要写一个标志文件，用于判断版本是否完整
                    String strFlag = Path.Combine(ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kMarsFolder, sNewVersion), kFlagFileName);
                    try
                    {
                        if (!File.Exists(strFlag))
                        {
                            var fs = File.Create(strFlag);
                            if (fs != null) fs.Close();

                        }
                    }
                    catch { }

                    // Saved under the same folder key the constructor passes to ReloadConfig;
                    // sMarsPath and sUseVersion are not changed here.
                    ComponentSettingInfo info = new ComponentSettingInfo();
                    info.Md5 = sPackageMd5;
                    info.LatestVersion = sNewVersion;
                    info.DownloadUrl = sDownLoadUrl;
                    ComponentUpdateSettingMgr.Instance.SaveConfig(kMarsFolder, info);
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.marsUpdateQuality(BrasaVia.UpdateResultStatu.kSuccess, sNewVersion);
                    }


                    // A success sends two report requests, download then setup.
                    ReportUpdateResult(UpdateResult.DownloadSuccess);
                    ReportUpdateResult(UpdateResult.SetupSuccess);

                }
                else
                {
                    //brief 错误原因分类
                    if (rsp.iErrorCode != 0)
                    {
                        BrasaVia.UpdateResultStatu statu = BrasaVia.UpdateResultStatu.kDownloadFail;
                        // Code 2 means the download worked but unpacking failed, so it reports a
                        // download success and a setup failure; code 3 counts as a download
                        // failure. Other non-zero codes send only the quality report, and code 0
                        // sends nothing.
                        switch (rsp.iErrorCode)
                        {
                            case 1:
                                {
                                    statu = BrasaVia.UpdateResultStatu.kDownloadFail;
                                    ReportUpdateResult(UpdateResult.DownloadFaild);
                                }
                                break;
                            case 2:
                                {
                                    statu = BrasaVia.UpdateResultStatu.kUnZipFail;
                                    ReportUpdateResult(UpdateResult.DownloadSuccess);
                                    ReportUpdateResult(UpdateResult.SetupFaild);
                                }
                                break;
                            case 3:
                                {
                                    statu = BrasaVia.UpdateResultStatu.kUnMatch;
                                    ReportUpdateResult(UpdateResult.DownloadFaild);
                                }
                                break;
                        }
                        if (!FXService.Instance.bDevEnv)
                        {
                            ZenterixReportHelper.marsUpdateQuality(statu, sNewVersion);
                        }
                    }
                    
                    LogHelper.LogInfo(String.Format("rsp.iSucceed={0},rsp.iErrorCode={1}", rsp.iSucceed, rsp.iErrorCode));
                    return;
                }
                // Always true here because failures return above. The previous version's flag file
                // is deleted, and sCurrentVersion moves forward so later checks compare against
                // the new version.
                if (isSucc)
                {
                    //成功删除旧的标识文件
                    String strFlag = Path.Combine(ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kMarsFolder, sCurrentVersion), kFlagFileName);
                    if (File.Exists(strFlag))
                    {
                        File.Delete(strFlag);
                    }
                    sCurrentVersion = sNewVersion;
                }
                LogHelper.LogInfo(String.Format("recv download rsp ,iSuccess:{0}, ret:{1}", rsp.iSucceed,isSucc));
            }
            catch (Exception ex) { LogHelper.LogError(ex.Message); }
        }

        /// <summary>
        /// Returns the downloaded version if there is one, otherwise the bundled DLL's version.
        /// </summary>
        private String GetLatestVersion()
        {
            try
            {
                String strVersion = sCurrentVersion;
                if (String.IsNullOrEmpty(strVersion))
                {
                    strVersion = sDefaultVersion;
                }
                return strVersion;
            }
            catch { }
            return "0.0.0.0";
        }


        private void ReportUpdateResult(UpdateResult iResultType)
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    return;
                }
                ZENTERIX.ReportMobileUpdateResultReq m_req = new ZENTERIX.ReportMobileUpdateResultReq();
                var m_userid = FXService.Instance.UserId();
                m_req.tId = new ZENTERIX.UserId();
                String version = sNewVersion;
                if (String.IsNullOrEmpty(version)) version = "0.0.0.0";
                m_req.tId.sZenteRixUA = String.Format("pc_quavinia_sdk&{0}&official", version);
                if (m_userid != null)
                {
                    m_req.tId.sGuid = m_userid.sGuid;
                    m_req.tId.lUid = m_userid.lUid;
                }
                m_req.iRuleId = iRuleId;
                m_req.iType = (int)iResultType;
                m_req.sSystemMobileInfo = "";

                TafReq req = new TafReq();
                req.reqPack = Wup.WupHelper.MakeupPacket(m_req, "mobileui", "reportMobileUpdateResult");
                NetService.Instance.Req(req);

                LogHelper.LogInfo(String.Format("reprot mars update ruleid = {0}", iRuleId));
            }
            catch { }

        }

    }
}
