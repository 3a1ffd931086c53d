/*
 * Runs an external process as the network agent and relays all traffic to it over a named pipe.
 * Init fills the StartArgs; Open then starts a uniquely named pipe server, passes those args as a
 * base64 command line to the executable at WsMarsUpdateHelper's path, and starts a 20-second timer
 * that gives up unless a connected NetStatus arrives. Outgoing calls wrap each Jce struct in a
 * PrimaryProtocol envelope tagged with the struct's type name, and incoming pipe messages are
 * dispatched on that same tag to the Notify callbacks. Static settings persisted in
 * MarsConfig.json record versions whose pipe dropped twice on one day, and IsMarsComponentEnable
 * reads them once per process to fall back to the default version or disable the component. Most
 * methods catch and discard exceptions.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Net.Interface;
using Wup;
using System.Diagnostics;
using FXPipeWrapper;
using System.IO;
using FXPipeWrapper.IO;
using ZENTERIX;
using Wup.Jce;
using System.Timers;
using BelvaTra.Net;
using VelreNex.NORRORIA;
using System.Text.Json;
using BelvaTra.Report;
using VelreNex.Mars;
using System.Runtime.InteropServices;
using DataArgs = FXPipeWrapper.IO.DataArgs;

namespace BelvaTra.WSAgent
{
    /// <summary>
    /// Instance fields cover one pipe and one child process, while the enable flag, the init guard
    /// and the persisted settings are static and shared by every instance in the process.
    /// </summary>
    public class WsMarsProxy : IMarsAgent
    {
        /// <summary>
        /// Set by the pipe connect and disconnect handlers; ToPipeQuaviNia refuses to send while it
        /// is false.
        /// </summary>
        private bool m_bPipeConnected = false;
        /// <summary>
        /// Mirrors the last NetStatus.bConnected from the child; the connect timeout reads it to
        /// decide whether to give up.
        /// </summary>
        private bool m_bWSConnected = false;
        private Process m_marsExe = null;
        /// <summary>
        /// Generated in Open and handed to the child through args.sPipeName so it can find this
        /// server.
        /// </summary>
        private string m_sPipeName = "";

        /// <summary>
        /// Shape of MarsConfig.json: sLastDate and sLastDisableVersion hold the date and version of
        /// the most recent recorded disconnect, sLastDefaultVersion the default version at that
        /// time, DisableVersions at most four blacklisted versions with the oldest first, and
        /// DefaultDisableVersion a default version treated as broken.
        /// </summary>
        internal class MarsComponentCfgInfo
        {
            public string sLastDate { set; get; } = "";
            public string sLastDisableVersion { set; get; } = "";
            public string sLastDefaultVersion { set; get; } = "";
            public List<string> DisableVersions { set; get; } = new List<string>();
            public string DefaultDisableVersion { get; set; } = "";
        }
        /// <summary>
        /// Serialized as the child's command line in Open, so values set in Init reach the child
        /// only if Init runs before Open.
        /// </summary>
        private StartArgs args = new StartArgs();

        /// <summary>
        /// Starts true and is only ever set to false in this class, so once disabled the component
        /// stays off for the rest of the process.
        /// </summary>
        static bool bMarsEnable = true;
        /// <summary>
        /// Makes the setup in IsMarsComponentEnable run once per process, across all instances.
        /// </summary>
        static bool bInit = false;
        static MarsComponentCfgInfo marsConfigSetting = new MarsComponentCfgInfo();
        /// <summary>
        /// Used as a set of blacklisted version strings; the int values are not read.
        /// </summary>
        static Dictionary<string, int> dictMarsDisableVersion = new Dictionary<string, int>();

        public WsMarsProxy()
        {

        }
        /// <summary>
        /// Later calls skip the setup and return the cached flag, which the disconnect handler or
        /// the timeout may have cleared meanwhile.
        /// </summary>
        public override bool IsMarsComponentEnable()
        {
            try
            {
                if (!bInit)
                {
                    // Set before loading, so an exception during setup is not retried; the catch
                    // then returns whatever the flag holds.
                    bInit = true;
                    LoadMarsSetting();

                    var item = WsMarsUpdateHelper.Instance;
                    string sLog = "origin mars version : " + item.sUseVersion;
                    sLog += ", Disabled Mars verions: ";

                    foreach (var obj in marsConfigSetting.DisableVersions)
                    {
                        // Duplicate entries in the stored list are skipped, so each version is
                        // added and logged once.
                        if(!dictMarsDisableVersion.ContainsKey(obj))
                        {
                            dictMarsDisableVersion.Add(obj, 0);
                            sLog += (obj + ", ");
                        }
                    }

                    sLog += (", Disabled default verion: " + marsConfigSetting.DefaultDisableVersion);
                    // Example: DisableVersions ["2.1", "2.3"] with sUseVersion "2.3" leads to
                    // UseDefaultVersion; the check below treats an empty sUseVersion as running
                    // the default, as the disconnect handler does.
                    if (!string.IsNullOrEmpty(item.sUseVersion) && dictMarsDisableVersion.ContainsKey(item.sUseVersion))
                    {
                        item.UseDefaultVersion();
                    }

                    // Disables only while running the default and only if that default equals the
                    // one recorded as failing, so a newer default version gets another chance.
                    if (string.IsNullOrEmpty(item.sUseVersion)
                        && item.sDefaultVersion == marsConfigSetting.DefaultDisableVersion)
                    {
                        bMarsEnable = false;
                    }

                    LogHelper.LogInfo(string.Format($"mars enable:{bMarsEnable}, last use version:{item.sUseVersion}, {sLog}"));
                }
            }
            catch { }
            return bMarsEnable;
        }
        /// <summary>
        /// sMid is stored as the device id; LoadMarsReportSetting adds sampling settings saved by
        /// an earlier config fetch.
        /// </summary>
        public override void Init(string sUA, string sGuid, string sMid, bool bDev, string sLogPath, string sSDKUA)
        {
            try
            {
                args.sUA = sUA;
                args.sGuid = sGuid;
                args.bDev = bDev;
                args.sLogPath = sLogPath;
                args.sDeviceId = sMid;

                LoadMarsReportSetting();

                if (!string.IsNullOrEmpty(sSDKUA))
                {
                    // The SDK header is added only when a value is given, while the ZENTERIX_NET
                    // header is always added.
                    args.dicCustomHeaders.Add("ZENTERIX_VSDKUA", sSDKUA);
                }
                args.dicCustomHeaders.Add("ZENTERIX_NET", "0");
            }
            catch { }
        }
        /// <summary>
        /// Only logs the reported size; the message itself is not handled.
        /// </summary>
        void SignalPipeServer_ServerRecvDataOutOfLimit(object sender, DataOutOfLimitArgs e)
        {
            try
            {
                if (e != null)
                {
                    LogHelper.LogError("recv data out of limit, size:" + e.iSize.ToString());
                }
            }
            catch { }
        }
        /// <summary>
        /// Created once on the first Open and reused afterwards.
        /// </summary>
        System.Timers.Timer connectTimeOutTimer = null;
        NamedPipeServer m_signalPipeServer = null;
        /// <summary>
        /// Does nothing once a pipe server exists, so only the first call starts a child. The
        /// server is started before the process so the child can connect as soon as it runs, and
        /// the pipe name and experiment info are put into args before they are serialized.
        /// </summary>
        public override void Open(string uri)
        {
            try
            {
                if (m_signalPipeServer == null)
                {
                    // The "N" format gives 32 hex digits with no hyphens, so every server gets a
                    // fresh name.
                    m_sPipeName = "HY_MARS_" + System.Guid.NewGuid().ToString("N");
                    m_signalPipeServer = new NamedPipeServer(m_sPipeName, false);
                    m_signalPipeServer.ClientConnected += SignalPipeServer_ClientConnected;
                    m_signalPipeServer.ClientDisconnected += SignalPipeServer_ClientDisconnected;
                    m_signalPipeServer.ServerMessage += SignalPipeServer_ServerMessage;
                    m_signalPipeServer.ServerRecvDataOutOfLimit += SignalPipeServer_ServerRecvDataOutOfLimit;
                    m_signalPipeServer.Start();

                    args.sPipeName = m_sPipeName;

                    args.sABExperiment = WelriTo.GetABExperimentInfo();

                    //启动mars
                    string sBase64Args = WupHelper.RspToBase64(args);
                    // The whole serialized StartArgs becomes the single command-line argument;
                    // base64 text has no spaces, and UseShellExecute false runs the file directly.
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    processStartInfo.FileName = WsMarsUpdateHelper.Instance.sMarsPath;
                    processStartInfo.UseShellExecute = false;
                    processStartInfo.Arguments = sBase64Args;
                    m_marsExe = Process.Start(processStartInfo);

                    LogHelper.LogInfo(string.Format($"Starting Mars Path = {WsMarsUpdateHelper.Instance.sMarsPath}"));
                    if (connectTimeOutTimer == null)
                    {
                        connectTimeOutTimer = new System.Timers.Timer();
                        // 20 seconds to receive a connected NetStatus, which is stricter than the
                        // pipe merely connecting.
                        connectTimeOutTimer.Interval = 20 * 1000;
                        // Runs once per start because the handler stops the timer first. If the
                        // child never reported a connected socket, the component is disabled for
                        // the process and the pipe handlers are unsubscribed before the child is
                        // killed, so the resulting disconnect does not run
                        // SignalPipeServer_ClientDisconnected and its per-version bookkeeping.
                        connectTimeOutTimer.Elapsed += (object o /* sender */, ElapsedEventArgs e) =>
                        {
                            try
                            {
                                connectTimeOutTimer.Stop();
                                if (!m_bWSConnected)
                                {
                                    LogHelper.LogError("ws connect time out! ");
                                    bMarsEnable = false; m_ipStack = 0;
                                    m_signalPipeServer.ClientConnected -= SignalPipeServer_ClientConnected;
                                    m_signalPipeServer.ClientDisconnected -= SignalPipeServer_ClientDisconnected;
                                    m_signalPipeServer.ServerMessage -= SignalPipeServer_ServerMessage;
                                    m_signalPipeServer.ServerRecvDataOutOfLimit -= SignalPipeServer_ServerRecvDataOutOfLimit;
                                    NotifyPipeError(); m_marsExe?.Kill();
                                }
                            }
                            catch
                            { }
                        };
                    }
                    // Stop and then Start restarts the countdown from zero.
                    connectTimeOutTimer?.Stop();
                    connectTimeOutTimer?.Start();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("start QuaviNia exe error!  mag:" + ex.ToString());
            }
        }

        /// <summary>
        /// Last value from IPStackInfo, reset to 0 on disconnect and on timeout, so GetIPStack
        /// returns 0 until the child reports one.
        /// </summary>
        private int m_ipStack = 0;
        /// <summary>
        /// Each message is a serialized PrimaryProtocol whose sSecPck is the full type name of the
        /// inner struct, the same string ToPipeQuaviNia writes with GetType().ToString(); vData is
        /// then decoded as that type. Unknown names fall through and are ignored.
        /// </summary>
        void SignalPipeServer_ServerMessage(object sender, DataArgs e)
        {
            try
            {
                var pack = WupHelper.ByteToResp<PrimaryProtocol>(e.byteBuf);
                if (pack == null)
                {
                    LogHelper.LogError("primary is null ...");
                    return;
                }

                if (pack.sSecPck == typeof(WSPushMessage).ToString())
                {
                    var rsp = WupHelper.ByteToResp<WSPushMessage>(pack.vData.ToArray());
                    NotifyPushData(rsp);
                }
                else if (pack.sSecPck == typeof(NetRsp).ToString())
                {
                    var rsp = WupHelper.ByteToResp<NetRsp>(pack.vData.ToArray());
                    // NetRsp carries raw packet bytes, which MakeupPacket turns back into a packet
                    // for NotifyRspData.
                    var packet = WupHelper.MakeupPacket(rsp.vData.ToArray());
                    NotifyRspData(packet);
                }
                else if (pack.sSecPck == typeof(NetStatus).ToString())
                {
                    var rsp = WupHelper.ByteToResp<NetStatus>(pack.vData.ToArray());
                    // Acts only on a change, so repeated NetStatus messages with the same value
                    // only log.
                    if (m_bWSConnected != rsp.bConnected)
                    {
                        m_bWSConnected = rsp.bConnected;
                        try
                        {
                            if (m_bWSConnected && connectTimeOutTimer != null && connectTimeOutTimer.Enabled)
                            {
                                connectTimeOutTimer.Stop();
                            }
                        }
                        catch
                        { }
                        if (m_bWSConnected)
                        {
                            NotifyOpened();
                            // Fetches the report config after the first connect; bHasReqConfig
                            // makes the request once per instance.
                            CheckReqMarsRspReportSampleNumsConfig();
                        }
                        else
                        {
                            NotifyClose();
                        }
                        LogHelper.LogInfo($"NetStatus={rsp.bConnected}");
                    }
                    LogHelper.LogInfo("Mars.NetStatus ... ");
                }
                else if (pack.sSecPck == typeof(RegChatGroupRsp).ToString())
                {
                    var rsp = WupHelper.ByteToResp<RegChatGroupRsp>(pack.vData.ToArray());
                    RegChatGroupRspArgs args = new RegChatGroupRspArgs();
                    args.iRet = rsp.iRet;
                    args.lReqId = rsp.lReqId;
                    args.bReg = rsp.bReg;
                    args.sGroups = rsp.sGroups;
                    NotifyRegChatGroupRsp(args);
                }
                else if (pack.sSecPck == typeof(GuidRsp).ToString())
                {
                    var rsp = WupHelper.ByteToResp<GuidRsp>(pack.vData.ToArray());
                    NotifyGuid(rsp.sGuid);
                }
                else if (pack.sSecPck == typeof(VelreNex.Mars.NetMarsRspReport).ToString())
                {
                    var rsp = WupHelper.ByteToResp<VelreNex.Mars.NetMarsRspReport>(pack.vData.ToArray());
                    // Each report item is forwarded separately, all under the same response-time
                    // metric name.
                    if (rsp.vReportItems != null && rsp.vReportItems.Count > 0)
                    {
                        for(int i = 0; i < rsp.vReportItems.Count; i++)
                        {
                            var item = rsp.vReportItems[i];
                            ZenterixReportHelper.MarsRspReportQuality(item.mapDimesions, item.mapFields, "api.tx_response_time");
                        }
                    }
                }
                else if (pack.sSecPck == typeof(IPStackInfo).ToString())
                {
                    var rsp = WupHelper.ByteToResp<IPStackInfo>(pack.vData.ToArray());
                    m_ipStack = rsp.iIpStack;
                }
            }
            catch { }
        }
        /// <summary>
        /// Unless the OS is shutting down, records the drop against the running version. Example:
        /// version "2.3" drops once today, so today and "2.3" are stored; it drops again today and
        /// "2.3" joins DisableVersions and the component is disabled. For the default version the
        /// second drop on one day with the same default version sets DefaultDisableVersion instead.
        /// </summary>
        void SignalPipeServer_ClientDisconnected(object sender, EventArgs e)
        {
            try
            {
                m_bPipeConnected = false;
                m_ipStack = 0;
                if (connectTimeOutTimer != null && connectTimeOutTimer.Enabled)
                {
                    connectTimeOutTimer.Stop();
                }
                if (!FXService.Instance.bOSShutdown)
                {
                    // Local date as text, compared as a string with the stored sLastDate.
                    string sCurDate = DateTime.Now.ToString("yyyy-MM-dd");
                    string sVersion = WsMarsUpdateHelper.Instance.sUseVersion;
                    if(string.IsNullOrEmpty(sVersion))
                    {
                        // An empty sUseVersion means the default build is running, matching the
                        // empty-version check in IsMarsComponentEnable.
                        sVersion = "default";
                    }

                    if (marsConfigSetting.sLastDate == sCurDate && marsConfigSetting.sLastDisableVersion == sVersion)
                    {
                        if (sVersion == "default")
                        {
                            if (marsConfigSetting.sLastDefaultVersion == WsMarsUpdateHelper.Instance.sDefaultVersion)
                            {
                                bMarsEnable = false;
                                marsConfigSetting.DefaultDisableVersion = WsMarsUpdateHelper.Instance.sDefaultVersion;
                            }
                            else
                            {
                                // Same day but a different default version: the count restarts
                                // under the new default version.
                                marsConfigSetting.sLastDefaultVersion = WsMarsUpdateHelper.Instance.sDefaultVersion;
                            }
                        }
                        else
                        {
                            marsConfigSetting.DisableVersions.Add(sVersion);
                            // Caps the blacklist at four: with ["a", "b", "c", "d"], adding "e"
                            // leaves ["b", "c", "d", "e"].
                            if (marsConfigSetting.DisableVersions.Count > 4)
                            {
                                marsConfigSetting.DisableVersions.RemoveAt(0);
                            }
                            // Only the flag changes at once; the stored blacklist selects the
                            // version when IsMarsComponentEnable next runs its setup.
                            bMarsEnable = false;
                        }
                    }
                    else
                    {
                        // A new day or a different version overwrites the record, so a drop only
                        // counts toward disabling when it directly follows a drop of the same
                        // version on the same day.
                        marsConfigSetting.sLastDisableVersion = sVersion;
                        marsConfigSetting.sLastDate = sCurDate;
                        if(sVersion == "default")
                        {
                            marsConfigSetting.sLastDefaultVersion = WsMarsUpdateHelper.Instance.sDefaultVersion;
                        }
                        else
                        {
                            marsConfigSetting.sLastDefaultVersion = "";
                        }
                    }
                    SaveMarsSetting();
                }


                // Runs whether or not the OS is shutting down.
                NotifyPipeError();
                LogHelper.LogError(string.Format($"Pipe is disconnect. error={m_marsExe.ExitCode}"));
                ZenterixReportHelper.moduleExcptionBrokenQuality(Report.BrasaVia.ModuleBrokenType.kMars, "");
            }
            catch { }
        }
        void SignalPipeServer_ClientConnected(object sender, EventArgs e)
        {
            try
            {
                m_bPipeConnected = true;
                LogHelper.LogInfo("Pipe is connect.");
                NotifyPipeOk();
            }
            catch { }
        }
        public override void Close()
        {
        }
        public override void Send(byte[] data, int offset, int length)
        {

        }
        /// <summary>
        /// Builds the envelope that SignalPipeServer_ServerMessage expects on the other side: iUrl
        /// from packType, sSecPck from the runtime type name, and vData holding the serialized
        /// struct, with the whole envelope serialized again. There is no queue, so anything sent
        /// before the pipe connects or after it drops is logged and lost.
        /// </summary>
        void ToPipeQuaviNia(JceStruct jce, PrimaryPackType packType = PrimaryPackType.kSecPackTypeMars)
        {
            try
            {
                PrimaryProtocol primary = new PrimaryProtocol();
                primary.iUrl = (int)packType;
                primary.sSecPck = jce.GetType().ToString();
                primary.vData = new List<byte>(WupHelper.RespToBytes(jce));
                byte[] value = WupHelper.RespToBytes(primary);
                if (m_bPipeConnected)
                {
                    m_signalPipeServer?.PushMessage(ref value);
                }
                else
                {
                    LogHelper.LogError("m_bPipeConnected is false,send error.");
                }
            }
            catch { }
        }
        /// <summary>
        /// Uses the same iReqMode value as the stream overload below, but leaves iCmdId unset.
        /// </summary>
        public override void Send(UniPacket packet)
        {
            try
            {
                NetReq req = new NetReq();
                req.iReqId = packet.RequestId;
                req.iReqMode = 3;
                req.vData = new List<byte>(packet.Encode());
                ToPipeQuaviNia(req);
            }
            catch { }
        }
        public override void Send(Wup.Jce.JceOutputStream os, int cmdid, int reqid)
        {
            try
            {
                NetReq req = new NetReq();
                req.iReqId = reqid;
                req.iReqMode = 3;
                req.vData = new List<byte>(os.toByteArray());
                req.iCmdId = cmdid;
                ToPipeQuaviNia(req);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the same NetGroupByPid struct as RegGroupByPid, leaving lReqId at its default
        /// value.
        /// </summary>
        public override void JoinGroup(long pid, bool bJoin)
        {
            try
            {
                NetGroupByPid rsp = new NetGroupByPid();
                rsp.lPid = pid;
                rsp.bJoin = bJoin;
                ToPipeQuaviNia(rsp);
            }
            catch { }
        }
        public override void RegGroupByPid(long pid, bool bJoin, long lReqId)
        {
            try
            {
                NetGroupByPid rsp = new NetGroupByPid();
                rsp.lPid = pid;
                rsp.bJoin = bJoin;
                rsp.lReqId = lReqId;
                ToPipeQuaviNia(rsp);
            }
            catch { }
        }
        public override void RegGroup(string sGroup, bool bReg)
        {
            try
            {
                NetRegGroup rsp = new NetRegGroup();
                rsp.sGroup = sGroup;
                rsp.bReg = bReg;
                ToPipeQuaviNia(rsp);
            }
            catch { }
        }
        public override void SetVertifyToken(long lUid, string sToken, int iTokenType)
        {
            try
            {
                SetUserVerifyTokenReq req = new SetUserVerifyTokenReq();
                req.lUid = lUid;
                req.sToken = sToken;
                req.iTokenType = iTokenType;
                ToPipeQuaviNia(req);
            }
            catch { }
        }
        /// <summary>
        /// The caller's list is assigned into the request, not copied, before it is serialized.
        /// </summary>
        public override void RegP2PGroup(List<string> vGroups, bool bReg, long lReqId)
        {
            try
            {
                RegP2PGroup req = new RegP2PGroup();
                req.vGroup = vGroups;
                req.bReg = bReg;
                req.lReqId = lReqId;
                ToPipeQuaviNia(req);
            }
            catch { }
        }
        public override int GetIPStack()
        {
            return m_ipStack;
        }

        /// <summary>
        /// Replaces the static settings with the contents of MarsConfig.json. A missing file keeps
        /// the current object, a JSON null literal yields a fresh instance, and a parse error is
        /// caught and leaves the previous object in place.
        /// </summary>
        void LoadMarsSetting()
        {
            try
            {
                string sFile = Path.Combine(FXService.Instance.AppConfigPath, "MarsConfig.json");
                if (File.Exists(sFile))
                {
                    string txt = "";
                    using (StreamReader sr = new StreamReader(sFile))
                    {
                        txt = sr.ReadToEnd();
                    }
                    marsConfigSetting = JsonSerializer.Deserialize<MarsComponentCfgInfo>(txt);
                    if(marsConfigSetting == null)
                    {
                        marsConfigSetting = new MarsComponentCfgInfo();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the config directory when needed; CreateText overwrites any earlier file.
        /// </summary>
        void SaveMarsSetting()
        {
            try
            {
                string txt = JsonSerializer.Serialize(marsConfigSetting);
                if (string.IsNullOrEmpty(txt)) { return; }

                if (!Directory.Exists(FXService.Instance.AppConfigPath))
                {
                    Directory.CreateDirectory(FXService.Instance.AppConfigPath);
                }

                using (StreamWriter sw = System.IO.File.CreateText(Path.Combine(FXService.Instance.AppConfigPath, "MarsConfig.json")))
                {
                    sw.Write(txt);
                    sw.Flush();
                }
            }
            catch { }
        }
        bool bHasReqConfig = false;

        /// <summary>
        /// Sends a getConfig request to "mobileui" asking for MarsReportCfg; the reply is handled
        /// asynchronously by OnReqMarsRspConfigFinish. The result is only written to disk, so it
        /// reaches a child through Init on a later start.
        /// </summary>
        void CheckReqMarsRspReportSampleNumsConfig()
        {
            try
            {
                if (bHasReqConfig) { return; }
                bHasReqConfig = true;
                ZENTERIX.GetConfigReq req = new ZENTERIX.GetConfigReq();
                req.tId = FXService.Instance.UserId(true);

                Dictionary<string, string> strs = new Dictionary<string, string>();
                strs.Add("MarsReportCfg", "1");
                req.mpVariable = strs;

                TafReq tafreq = new TafReq();
                //将原始请求包用于打包到taf请求中
                tafreq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                //收到返回数据后调用该callback
                tafreq.OnCallRsp = (TafRsp obj) =>
                {
                    OnReqMarsRspConfigFinish(obj);
                };

                NetService.Instance.Req(tafreq);
            }
            catch { }
        }

        /// <summary>
        /// The raw file text is passed to the child as sReportSampleNumsCfg; an empty file leaves
        /// that field as it was.
        /// </summary>
        void LoadMarsReportSetting()
        {
            try
            {
                string sFile = Path.Combine(FXService.Instance.AppConfigPath, "MarsReport.json");
                if (File.Exists(sFile))
                {
                    string txt = "";
                    using (StreamReader sr = new StreamReader(sFile))
                    {
                        txt = sr.ReadToEnd();
                    }
                    if (!string.IsNullOrEmpty(txt))
                    {
                        args.sReportSampleNumsCfg = txt;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// A null response or any nonzero iSuccess or retCode stops here. Otherwise the
        /// MarsReportConfig string is saved verbatim only if it parses as a JSON object that has a
        /// MarsSampleNums key; text that is not a JSON object throws and is caught, and the running
        /// child's args are not changed.
        /// </summary>
        void OnReqMarsRspConfigFinish(Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogHelper.LogInfo("req MarsReport config error!");
                    return;
                }
                var rsp = WupHelper.PacketToResp<ZENTERIX.GetConfigRsp>(obj.rspPack);
                if(rsp.mpConfig != null)
                {
                    if(rsp.mpConfig.ContainsKey("MarsReportConfig"))
                    {
                        string sReportCfg = rsp.mpConfig["MarsReportConfig"];
                        if(!string.IsNullOrEmpty(sReportCfg))
                        {
                            var dictRoot = JsonSerializer.Deserialize<Dictionary<string, object>>(sReportCfg);
                            if(dictRoot.ContainsKey("MarsSampleNums"))
                            {
                                using (StreamWriter sw = System.IO.File.CreateText(Path.Combine(FXService.Instance.AppConfigPath, "MarsReport.json")))
                                {
                                    sw.Write(sReportCfg);
                                    sw.Flush();
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        public override void SetQuicEnable(bool bEnable)
        {
            try
            {
                NetQuicEnableReq req = new NetQuicEnableReq();
                req.bEnable = bEnable;
                ToPipeQuaviNia(req);
            }
            catch { }
        }

        /// <summary>
        /// Open already passes the experiment info at launch; this sends later changes, and logging
        /// the pipe state shows whether ToPipeQuaviNia could deliver it.
        /// </summary>
        public override void SetExperimentInfo(string sExp)
        {
            try
            {
                ABExperimentNotice rsp = new ABExperimentNotice();
                rsp.sExperiment = sExp;
                ToPipeQuaviNia(rsp);
                LogHelper.LogInfo($"set exp:{sExp}, pipe connected:{m_bPipeConnected}");
            }
            catch { }

        }
    }
}
