/*
 * Keeps a downloadable client component up to date and tells the UI whether to show its entry.
 * Construction reads the installed version and exe path; a background thread then waits 3 seconds
 * and calls DownloadVoco, which asks the server for a JSON config unless one is already cached.
 * OnGetUpdateInfoFinish parses it, posts a ShowVocoEntry message and calls DoDownload, which
 * compares versions, stamps sTaskId and posts one of two download requests. The matching response
 * handler clears sTaskId, writes the flag file into the new version folder and removes it from the
 * old one. On first install, it also reloads the paths and shows the entry.
 */
using BelvaTra.Component;
using BelvaTra.Tools;
using VelreNex.NORRORIA.Voco;
using VelreNex.Voco;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using System;
using Wup;
using System.Text.Json;
using VelreNex.NORRORIA.SecPack;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;
using BelvaTra.Report;
using System.Web;

namespace BelvaTra.VocoAgent
{
    public class VocoUpdateHelper
    {
        /// <summary>
        /// Lazy defaults to thread-safe creation, so the constructor, and the background update
        /// check it starts, runs once on first read of Instance.
        /// </summary>
        private static Lazy<VocoUpdateHelper> lazyVM = new Lazy<VocoUpdateHelper>(
            () => new VocoUpdateHelper()
            );

        public static VocoUpdateHelper Instance => lazyVM.Value;

        /// <summary>
        /// Folder key, flag file name and exe path relative to a version folder, passed together to
        /// ComponentUpdateSettingMgr. A version folder gets the flag file after a successful
        /// download and loses it when a later download succeeds.
        /// </summary>
        static readonly string kVocoFolder = "VocoUpdate";
        static readonly string kFlagFileName = "cfg";
        static readonly string sVocoExeName = "Client\\Voco.exe";
        /// <summary>
        /// Exe path returned by ReloadConfig; it is empty when nothing is installed, which also
        /// makes bFirstUse true.
        /// </summary>
        public string sVocoPath { get; set; } = "";
        private string sCurrentVersion { get; set; } = "";
        /// <summary>
        /// Filled from the server config. Once sNewVersion and sDownLoadUrl are both set,
        /// DownloadVoco skips the config request and goes straight to the download check.
        /// </summary>
        public string sNewVersion = "";
        public string sDownLoadUrl = "";
        public string sPackageMd5 = "";
        /// <summary>
        /// True only when the config's Enable is 1; DoDownload is reached only while this is true.
        /// </summary>
        public bool bShouldShowVoco;
        public bool bShouldShowLiveRoom;

        /// <summary>
        /// Non-empty while a download is in flight. It is set in DoDownload, and cleared when a
        /// response with the same guid arrives or before a config retry. DownloadVoco returns at
        /// once while it is set, and download responses arriving while it is empty are ignored.
        /// </summary>
        string sTaskId = "";

        /// <summary>
        /// Defaults that the server config replaces with URL-decoded values; they are sent in each
        /// ShowVocoEntry message.
        /// </summary>
        string sAudienceTabName = "主播回放";
        string sAnchorTabName = "我的房间";
        string sLiveRoomTabName = "TA的回放";

        /// <summary>
        /// Set once in the constructor. When no exe was installed at start, a successful download
        /// reloads the paths and posts the show message, because the config reply had to hide the
        /// entry while the exe was missing.
        /// </summary>
        bool bFirstUse = true;
        public VocoUpdateHelper()
        {
            try
            {
                // Item1 is the installed version and Item2 the exe path, read with the same
                // folder, exe and flag names used throughout this class.
                var cur = ComponentUpdateSettingMgr.Instance.ReloadConfig(kVocoFolder, sVocoExeName, kFlagFileName);
                sCurrentVersion = cur.Item1;
                sVocoPath = cur.Item2;
                bFirstUse = string.IsNullOrEmpty(sVocoPath);
                // The background thread lets the constructor return at once; IsBackground keeps it
                // from holding the process open during its 3 second wait.
                var th = new Thread(() =>
                {
                    try
                    {
                        Thread.Sleep(3000);
                        DownloadVoco(false);
                    }
                    catch { }
                });
                th.IsBackground = true;
                th.Start();
            }
            catch { }
        }

        private void RetryDownloadVoco()
        {
            try
            {
                Thread.Sleep(3000);
                sTaskId = "";
                DownloadVoco(true);
            }
            catch { }
        }

        /// <summary>
        /// retry is passed on only as the request context, so the failure handler can tell a first
        /// attempt from its single retry.
        /// </summary>
        internal void DownloadVoco(bool retry)
        {
            try
            {
                // A download already in flight blocks new requests, including the one from the
                // startup thread.
                if(!string.IsNullOrEmpty(sTaskId))
                {
                    return;
                }
                long lFreeSpace = ComponentUpdateSettingMgr.Instance.GetAppDataDiskFreeSize();
                // The log treats the value as megabytes. With 250 left, this logs, reports
                // kNoDiskSpace outside the dev environment and stops without a config request.
                if (lFreeSpace < 300)
                {
                    LogHelper.LogInfo(string.Format("disk no more space，{0}MB left", lFreeSpace));
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.vocoUpdateQuality(BrasaVia.UpdateResultStatu.kNoDiskSpace, "");
                    }
                    return;
                }
                // Cached config path: when the show flag is off, this returns without requesting
                // new config, so cached values are not refreshed here.
                if (!string.IsNullOrEmpty(sNewVersion) && !string.IsNullOrEmpty(sDownLoadUrl))
                {
                    if (bShouldShowVoco)
                    {
                        DoDownload();
                    }
                    return;
                }
                try
                {
                    var req = new GetConfigReq();
                    req.tId = FXService.Instance.UserId(true);
                    Dictionary<string, string> dics = new Dictionary<string, string>();
                    // The reply is expected to hold a VoCoConfigJson entry in mpConfig.
                    dics.Add("VoCoCfg", "1");
                    req.mpVariable = dics;

                    var task = new TafReq();
                    task.reqPack = WupHelper.MakeupPacket<GetConfigReq>(req, "mobileui", "getConfig");
                    task.OnCallRsp = OnGetUpdateInfoFinish;
                    if (retry)
                    {
                        task.reqContext = "retry";
                    }
                    NetService.Instance.Req(task);
                    LogHelper.LogInfo(string.Format("GetConfigReq, cur version:{0}", sCurrentVersion));
                }
                catch { }
            }
            catch
            {
            }
        }
        private void OnGetUpdateInfoFinish(TafRsp obj)
        {
            try
            {
                // A first failure schedules one more attempt after 3 seconds with retry set to
                // true. A second failure reports kGetInfoFail outside the dev environment and
                // stops, so one chain makes at most two config requests.
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError(string.Format("GetConfigReq error!obj null?:{0},obj.iSuccess={1},obj.retCode={2},obj.eReqMode={3}", obj == null, obj?.iSuccess, obj?.retCode, obj?.eReqMode.ToString()));
                    //reRequest
                    if (obj.reqContext?.ToString() == "retry")
                    {
                        LogHelper.LogError("get config failed");
                        if (!FXService.Instance.bDevEnv)
                        {
                            ZenterixReportHelper.vocoUpdateQuality(BrasaVia.UpdateResultStatu.kGetInfoFail, "");
                        }
                        return;
                    }
                    var th = new Thread(() =>
                    {
                        try
                        {
                            Thread.Sleep(3000);
                            // Cleared so the in-flight guard in DownloadVoco does not block the
                            // retry.
                            sTaskId = "";
                            DownloadVoco(true);
                        }
                        catch { }
                    });
                    th.IsBackground = true;
                    th.Start();
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetConfigRsp>(obj.rspPack);
                if (rsp == null || rsp.mpConfig == null)
                {
                    LogHelper.LogError("GetConfigReq rsp is null!");
                    return;
                }
                if (rsp.mpConfig != null)
                {
                    string jsonConfig = "";
                    // A missing or blank VoCoConfigJson skips parsing and posts no ShowVocoEntry;
                    // values from any earlier reply stay in the fields.
                    if (rsp.mpConfig.ContainsKey("VoCoConfigJson"))
                    {
                        jsonConfig = rsp.mpConfig["VoCoConfigJson"];
                    }
                    if (!string.IsNullOrWhiteSpace(jsonConfig))
                    {
                        // Malformed JSON throws here and is caught by the outer handler, so
                        // nothing is posted and no download starts.
                        VocoServerConfig vsc = JsonSerializer.Deserialize<VocoServerConfig>(jsonConfig);
                        if (vsc != null)
                        {
                            bShouldShowVoco = vsc.Enable == 1;
                            sNewVersion = vsc.version;
                            sDownLoadUrl = System.Web.HttpUtility.UrlDecode(vsc.url);
                            sPackageMd5 = vsc.md5;

                            bShouldShowLiveRoom = vsc.LiveRoomEntrySwtich == 1;

                            sAudienceTabName = System.Web.HttpUtility.UrlDecode(vsc.AudienceTabName);
                            sAnchorTabName = System.Web.HttpUtility.UrlDecode(vsc.AnchorTabName);
                            sLiveRoomTabName = System.Web.HttpUtility.UrlDecode(vsc.LiveRoomTabName);

                            var msg = new ShowVocoEntry();
                            msg.bShow = bShouldShowVoco;
                            msg.AudienceTabName = sAudienceTabName;
                            msg.AnchorTabName = sAnchorTabName;
                            msg.LiveRoomTabName = sLiveRoomTabName;
                            // The live room entry needs both the main flag and LiveRoomEntrySwtich
                            // set to 1.
                            msg.bLiveRoomShow = msg.bShow && bShouldShowLiveRoom;

                            // The entry is shown only if the exe already exists on disk. On first
                            // install it is hidden here and shown later from a download response
                            // handler.
                            if (bShouldShowVoco && !string.IsNullOrEmpty(Instance.sVocoPath) && File.Exists(Instance.sVocoPath))
                            {
                                LogHelper.LogInfo("tell to show voco");
                            }
                            else
                            {
                                msg.bShow = false;
                                msg.bLiveRoomShow = false;
                                LogHelper.LogInfo("tell to hide voco");
                            }
                            // If PluginImpl.voco is null, the message is dropped.
                            PluginImpl.voco?.m_bus.PostMsg(msg);

                        }
                    }
                }

                LogHelper.LogInfo(string.Format("get rsp NewVersion={0}, sUrl={1}, md5={2}, bShouldShowVoco={3}, bShouldShowLiveRoom:{4}", sNewVersion, sDownLoadUrl, sPackageMd5, bShouldShowVoco, bShouldShowLiveRoom));
                // An empty version stops here even when the show flag is on.
                if (string.IsNullOrEmpty(sNewVersion))
                {
                    LogHelper.LogInfo("New Version is empty");
                    return;
                }
                if (bShouldShowVoco)
                {
                    DoDownload();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Handles the reply to the SecDownloadReq posted by DoClientDownload, matched by task
        /// guid.
        /// </summary>
        internal void OnRecvSecDownloadRsp(JceStruct jce)
        {
            try
            {
                LogHelper.LogInfo("OnRecvSecDownloadRsp, sTaskId = " + sTaskId);
                if (string.IsNullOrEmpty(sTaskId))
                {
                    return;
                }
                var rsp = WupHelper.JceToResp<SecDownloadRsp>(jce);
                // A reply for another guid returns before sTaskId is cleared, so the current task
                // stays in flight.
                if (string.IsNullOrEmpty(rsp.sTaskGuid) || rsp.sTaskGuid != sTaskId)
                {
                    return;
                }


                // Cleared before the result is checked, so a failed download also lets a new one
                // start.
                sTaskId = "";
                var ret = rsp.iSucceed == 0;
                if (ret)
                {
                    // Marks the new version folder; an existing flag file is kept, and a failure
                    // to create one is ignored.
                    var flagPath = Path.Combine(ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kVocoFolder, sNewVersion), VocoUpdateHelper.kFlagFileName);
                    try
                    {
                        if (!File.Exists(flagPath))
                        {
                            FileStream fs = File.Create(flagPath);
                            if (fs != null)
                            {
                                fs.Close();
                            }
                        }
                    }
                    catch { }

                    // Persists the downloaded version, url and md5 under the folder key; of the
                    // two reply handlers, only this one saves config and reports success.
                    ComponentSettingInfo t = new ComponentSettingInfo();
                    t.Md5 = sPackageMd5;
                    t.LatestVersion = sNewVersion;
                    t.DownloadUrl = sDownLoadUrl;
                    ComponentUpdateSettingMgr.Instance.SaveConfig(kVocoFolder, t);
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.vocoUpdateQuality(BrasaVia.UpdateResultStatu.kSuccess, sNewVersion);
                    }
                    LogHelper.LogInfo("Download success, new version = " + sNewVersion);

                }
                else
                {
                    LogHelper.LogInfo(string.Format("rsp.iSucceed={0},rsp.iErrorCode={1}", rsp.iSucceed, rsp.iErrorCode));
                    // Codes 1, 2 and 3 map to download, unzip and md5 mismatch results. Any other
                    // non-zero code reports kDownloadFail, and code 0 with a failed result reports
                    // nothing.
                    if (rsp.iErrorCode != 0)
                    {
                        BrasaVia.UpdateResultStatu errorType = BrasaVia.UpdateResultStatu.kDownloadFail;
                        switch (rsp.iErrorCode)
                        {
                            case 1 /*DOWNLOAD_FAIL*/:
                                errorType = BrasaVia.UpdateResultStatu.kDownloadFail;
                                break;
                            case 2 /*UNZIP_FAIL*/:
                                errorType = BrasaVia.UpdateResultStatu.kUnZipFail;
                                break;
                            case 3 /*MD5_FAIL*/:
                                errorType = BrasaVia.UpdateResultStatu.kUnMatch;
                                break;
                        }
                        if (!FXService.Instance.bDevEnv)
                        {
                            ZenterixReportHelper.vocoUpdateQuality(errorType, sNewVersion);
                        }
                    }
                    return;
                }

                //old ver flag file
                if (ret)
                {
                    // sCurrentVersion still names the version found at start, so this removes that
                    // version's flag.
                    var flagPath = Path.Combine(ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kVocoFolder, sCurrentVersion), kFlagFileName);
                    if (File.Exists(flagPath))
                    {
                        File.Delete(flagPath);
                    }
                    LogHelper.LogInfo("download success");
                }
                if (bFirstUse)
                {
                    if (ret)
                    {
                        // Reloading replaces sCurrentVersion and sVocoPath with the newly flagged
                        // version, so the exe check below sees the new install.
                        var cur = BelvaTra.Component.ComponentUpdateSettingMgr.Instance.ReloadConfig(kVocoFolder, sVocoExeName, kFlagFileName);
                        sCurrentVersion = cur.Item1;
                        sVocoPath = cur.Item2;
                    }
                    if (bShouldShowVoco && !string.IsNullOrEmpty(Instance.sVocoPath) && File.Exists(Instance.sVocoPath))
                    {
                        // The entry itself is shown with bShow true; the live room entry also
                        // needs bShouldShowLiveRoom.
                        bool realShow = bShouldShowVoco && bShouldShowLiveRoom;
                        PluginImpl.voco?.m_bus.PostMsg(new ShowVocoEntry() { bShow = true, AudienceTabName = sAudienceTabName, AnchorTabName = sAnchorTabName, LiveRoomTabName = sLiveRoomTabName, bLiveRoomShow = realShow });
                        LogHelper.LogInfo("tell to show voco");
                    }
                }
                LogHelper.LogInfo(string.Format("recv download rsp ,iSuccess:{0}, ret:{1}", rsp.iSucceed, ret));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Handles the reply to the DownloadVocoReq from DoExternalDownload. It follows the same
        /// steps as OnRecvSecDownloadRsp, except that it saves no config, reports no quality result
        /// and only logs a failure.
        /// </summary>
        internal void OnRecvVocoDownloadRsp(JceStruct jce)
        {
            try
            {
                LogHelper.LogInfo("OnRecvVocoDownloadRsp, sTaskId = " + sTaskId);
                if (string.IsNullOrEmpty(sTaskId))
                {
                    return;
                }
                var rsp = WupHelper.JceToResp<DownloadVocoRsp>(jce);
                if (string.IsNullOrEmpty(rsp.sTaskGuid) || rsp.sTaskGuid != sTaskId)
                {
                    return;
                }

                sTaskId = "";
                var ret = rsp.iSucceed == 0;
                if (ret)
                {
                    var flagPath = Path.Combine(ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kVocoFolder, sNewVersion), VocoUpdateHelper.kFlagFileName);
                    try
                    {
                        if (!File.Exists(flagPath))
                        {
                            FileStream fs = File.Create(flagPath);
                            if (fs != null)
                            {
                                fs.Close();
                            }
                        }
                    }
                    catch { }
                    LogHelper.LogInfo("Download success, new version = " + sNewVersion);

                }
                else
                {
                    LogHelper.LogInfo(string.Format("rsp.iSucceed={0}", rsp.iSucceed));
                    return;
                }

                //old ver flag file
                if (ret)
                {
                    var flagPath = Path.Combine(ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kVocoFolder, sCurrentVersion), kFlagFileName);
                    if (File.Exists(flagPath))
                    {
                        File.Delete(flagPath);
                    }
                    LogHelper.LogInfo("download success");
                }
                if (bFirstUse)
                {
                    if (ret)
                    {
                        var cur = BelvaTra.Component.ComponentUpdateSettingMgr.Instance.ReloadConfig(kVocoFolder, sVocoExeName, kFlagFileName);
                        sCurrentVersion = cur.Item1;
                        sVocoPath = cur.Item2;
                    }
                    if (bShouldShowVoco && !string.IsNullOrEmpty(Instance.sVocoPath) && File.Exists(Instance.sVocoPath))
                    {
                        bool realShow = bShouldShowVoco && bShouldShowLiveRoom;
                        PluginImpl.voco?.m_bus.PostMsg(new ShowVocoEntry() { bShow = true, AudienceTabName = sAudienceTabName, AnchorTabName = sAnchorTabName, LiveRoomTabName = sLiveRoomTabName, bLiveRoomShow = realShow });
                        LogHelper.LogInfo("tell to show voco");
                    }
                }
                LogHelper.LogInfo(string.Format("recv download rsp ,iSuccess:{0}, ret:{1}", rsp.iSucceed, ret));
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// Downloads only when there is a url and either no installed version or an older one. For
        /// example, current 1.2.0 against new 1.3.0 compares below zero and downloads; equal
        /// versions log no update and report kShowNotNeedUpdate.
        /// </summary>
        private void DoDownload()
        {
            try
            {
                bool bShouldDownload = false;
                if (!string.IsNullOrEmpty(sDownLoadUrl))
                {
                    bShouldDownload = string.IsNullOrEmpty(sCurrentVersion) || VersionComparision.CompareVersion(sCurrentVersion, sNewVersion) < 0;
                }
                if (bShouldDownload)
                {
                    //download
                    bool bUseExternal = true;
                    // When the named process is running, its file version picks the path: at or
                    // above the fixed threshold uses the external request, below it the client
                    // request. When the process is not running, the external request is used.
                    var processlist = Process.GetProcessesByName("SeldaRex");
                    if (processlist.Length > 0)
                    {
                        //version check
                        string fileversion = processlist[0].MainModule.FileVersionInfo.FileVersion;
                        bUseExternal = VersionComparision.CompareVersion(fileversion, "5.16.0.0") >= 0;
                        LogHelper.LogInfo("SeldaRex is running, version = " + fileversion);
                    }

                    // The id is built from the time to the millisecond and must be set before
                    // posting, because the response handlers compare the reply's sTaskGuid against
                    // it.
                    sTaskId = "VocoDownloadTask_" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");
                    if (bUseExternal)
                    {
                        DoExternalDownload();
                        LogHelper.LogInfo("SeldaRex is new, going to DoExternalDownload");
                    }
                    else
                    {
                        DoClientDownload();
                        LogHelper.LogInfo("SeldaRex is old, going to DoClientDownload");
                    }
                }
                else
                {
                    LogHelper.LogInfo("No need to update");
                    if (!FXService.Instance.bDevEnv)
                    {
                        ZenterixReportHelper.vocoUpdateQuality(BrasaVia.UpdateResultStatu.kShowNotNeedUpdate, "");
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Posts a zip download into the new version's folder, with the md5 for checking and no
        /// progress display.
        /// </summary>
        private void DoClientDownload()
        {
            try
            {
                MsgService.PostMsg(new SecDownloadReq()
                {
                    sTaskGuid = sTaskId,
                    sFileType = "zip",
                    sSavePath = ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kVocoFolder, sNewVersion),
                    sDownloadUrl = this.sDownLoadUrl,
                    sFileMd5 = sPackageMd5,
                    iShowProgress = 0,
                });
            }
            catch { }
        }

        /// <summary>
        /// Besides the save path, url and md5, the external request carries both versions, the dev
        /// flag, user identity fields and the network type.
        /// </summary>
        private void DoExternalDownload()
        {
            try
            {
                MsgService.PostMsg(new DownloadVocoReq()
                {
                    sTaskGuid = sTaskId,
                    sSavePath = ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kVocoFolder, sNewVersion),
                    sDownloadUrl = this.sDownLoadUrl,
                    sFileMd5 = sPackageMd5,
                    sCurVersion = this.sCurrentVersion,
                    sNewVersion = this.sNewVersion,
                    bIsDev = FXService.Instance.bDevEnv,
                    lUid = FXService.Instance.UserId(false).lUid,
                    sGuid = FXService.Instance.UserId(false).sGuid,
                    sZenterixUA = FXService.Instance.UserId(false).sZenteRixUA,
                    sNetType = NetService.Instance.getNetType()
                });
            }
            catch { }
        }
    }
}
