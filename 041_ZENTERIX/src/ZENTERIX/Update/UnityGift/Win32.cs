using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

using VelreNex.NORRORIA.UnityGift;
using System.Text.Json;
using Zenterix.Update.ViewModel;
using System.Threading;
using BelvaTra.Report;

namespace Zenterix.Update.UnityGift
{
    /// <summary>
    /// 读写 ini 文件.
    /// </summary>
    public class Win32
    {
        /// <summary>
        /// Returns the integer stored under a key in one section of an INI file, or def when the
        /// key is absent. GetDebugValue calls it with the section DebugOption.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern uint GetPrivateProfileInt(
               string section,     // 节点名
               string key,         // 键名
               int def,        // 缺省值
               string filePath     // INI文件路径

               );
        //取得ini文件数据
        [DllImport("Kernel32.dll")]
        public static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);
    }

    /// <summary>
    /// All of its state is read once in the constructor. Because the constructor also starts the
    /// cleanup task, the first access to Instance is what runs the mutex check and the deletion
    /// pass.
    /// </summary>
    class UnityGiftUpdateHelper
    {
        /// <summary>
        /// In the default Lazy mode, threads that reach Instance at the same time still share one
        /// helper built by the parameterless constructor.
        /// </summary>
        private static Lazy<UnityGiftUpdateHelper> lazyInstance = new Lazy<UnityGiftUpdateHelper>();
        public static UnityGiftUpdateHelper Instance => lazyInstance.Value;

        private bool _disableUnityGift = false;
        /// <summary>
        /// Set in Init when a debug override or the Win7 check applies. Once true, Init skips the
        /// config file, and CheckClearLastVersion and CheckUpdate return at once.
        /// </summary>
        private bool _disableUpdata = false;
        /// <summary>
        /// Kept in a field so the named mutex lives as long as the helper. Any later attempt to
        /// create the same name gets createdNew false and skips the cleanup.
        /// </summary>
        private Mutex _mutex;
        private bool _isWin7;

        private string _sLatestVersion = "";
        /// <summary>
        /// Set only when Init gets past the disabled check; UpdateSetting writes the new config to
        /// this path.
        /// </summary>
        private string _sUnityGiftConfig = "";
        private string _debugUnityGiftPath = "";
 
        /// <summary>
        /// Init must run first, because it sets _disableUpdata and sUnityExePath, and the cleanup
        /// depends on both.
        /// </summary>
        public UnityGiftUpdateHelper()
        {
            Init();
            CheckClearLastVersion();
        }
        ~UnityGiftUpdateHelper()
        {
        }  

        public void Initialize()
        {
        }       
        /// <summary>
        /// Worked cases: 6.1 gives true, 6.0 gives true, 6.2 gives false, and 10.0 gives false
        /// because its major number is above 6.
        /// </summary>
        private bool IsWin7CompatibilityMode()
        {
             int major = 0;
             int minor = 0;
             int build = 0;
             BelvaTra.Management.Utils.GetNtVersionNumbers(ref major, ref minor, ref build);
             if (major <= 6 && minor <= 1)
             {
                 return true;
             }
             return false;
        }
        private void Init()
        {
            
            try
            {
                //开发机使用测试配置
                if (File.Exists("C:\\huyatest1111.test"))
                {
                    // A missing key returns the default 1, so the gift stays enabled and only an
                    // explicit 0 disables it. GetDebugValue also returns 0 when it throws, and
                    // that disables the gift too.
                    _disableUnityGift = GetDebugValue("UseUnityGift", 1) == 0;
                    _debugUnityGiftPath = GetDebugString("UnityGiftExePath");
                    //不开启3d礼物
                    if (_disableUnityGift)
                    {
                        BelvaTra.FXService.Instance.sUnityExePath = "";
                        _disableUpdata = true;
                    }
                    else if (!string.IsNullOrEmpty(_debugUnityGiftPath) && File.Exists(_debugUnityGiftPath))
                    {
                        // An existing debug executable replaces the configured one and also turns
                        // off the update check and the cleanup.
                        BelvaTra.FXService.Instance.sUnityExePath = _debugUnityGiftPath;
                        _disableUpdata = true;
                    }
                }
                //兼容模式不使用3d礼物
                _isWin7 = IsWin7CompatibilityMode();
                if (_isWin7)
                {
                    BelvaTra.FXService.Instance.sUnityExePath = "";
                    _disableUpdata = true;
                    LogHelper.LogInfo("Win7 disable unity gift");
                }
                // Returning here leaves _sUnityGiftConfig and _sLatestVersion as empty strings.
                if (_disableUpdata)
                {
                    return;
                }
                
                _sUnityGiftConfig = BelvaTra.FXService.Instance.AppBasePath + "\\Config\\unityGift.json"; 
                if (!File.Exists(_sUnityGiftConfig))
                {
                    _sLatestVersion = "0.0.0.0";
                    return;
                }

                String json = "";
                using (StreamReader sr = new StreamReader(_sUnityGiftConfig))
                {
                    json = sr.ReadToEnd();
                }
                // A null result or malformed JSON throws, and the catch below sets the version to
                // 0.0.0.0.
                var value = JsonSerializer.Deserialize<UnityGiftConfig>(json);
                if (String.IsNullOrEmpty(value.sExePath) || File.Exists(value.sExePath))
                {
                    _sLatestVersion = value.sVersion;
                    BelvaTra.FXService.Instance.sUnityExePath = value.sExePath;
                    UpdateVM.Instance.PostBusMsg(value);
                    LogHelper.LogInfo("NewGiftInfo " + value.sVersion + " " + value.sExePath);
                }
                else
                {
                    _sLatestVersion = "0.0.0.0";
                }
            }
            catch (Exception e)
            {
                _sLatestVersion = "0.0.0.0";
                LogHelper.LogError(e.Message ?? "");
            }
        }
        /// <summary>
        /// Deletes old sibling version folders once per mutex name, in the background, so that only
        /// the folder of the current executable and recent folders remain.
        /// </summary>
        private void CheckClearLastVersion()
        {
            try
            {
                if (_disableUpdata) return;

                bool bCreateNew = false;
                // Only the helper that creates the name goes on to the cleanup. When createdNew is
                // false, this helper does not own the mutex and returns.
                _mutex = new System.Threading.Mutex(true, @"UnityGiftUpdate{0D079742-D683-414A-F3D8-B732FD3FED89}", out bCreateNew);
                if (!bCreateNew)
                {
                    return;
                }
                // Runs on a pool thread after 10 seconds, so the constructor returns at once.
                // sUnityExePath is read as it stands at that later time.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Thread.Sleep(10000);
                    try
                    {
                        if (string.IsNullOrEmpty(BelvaTra.FXService.Instance.sUnityExePath))
                        {
                            return;
                        }
                        // Example: for X\1.2.0\PcGift.exe, currPath is X\1.2.0 and its parent X
                        // holds the version folders that are scanned.
                        string currPath = Path.GetDirectoryName(BelvaTra.FXService.Instance.sUnityExePath);
                        DirectoryInfo dirInfo = Directory.GetParent(currPath);
                        if (dirInfo == null || !dirInfo.Exists)
                        {
                            return;
                        }
                        DirectoryInfo[] directoryInfos = dirInfo.GetDirectories();
                        if (directoryInfos == null || directoryInfos.Length == 0)
                        {
                            return;
                        }
                        var dtime = DateTime.Now;
                        foreach (DirectoryInfo childDir in directoryInfos)
                        {
                            // The current folder is skipped even without a cfg file, and the
                            // comparison ignores case.
                            if (string.Compare(childDir.FullName, currPath, true) != 0)
                            {
                                string cfg = Path.Combine(childDir.FullName, "cfg");
                                TimeSpan ts = dtime - childDir.CreationTime;//用现在的时间去减去创建时间  
                                // TimeSpan.Days counts whole days, so a 47-hour-old folder with
                                // cfg (Days 1) is kept. A 49-hour-old folder (Days 2), or any
                                // folder without cfg, is deleted with everything in it.
                                if (!File.Exists(cfg) || ts.Days >= 2)
                                {
                                    Directory.Delete(childDir.FullName, true);
                                    LogHelper.LogInfo("CheckClearPlayer 删除目录:" + childDir.FullName);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("CheckClearPlayer " + e.Message);
                    }
                });

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("[xwb] " + e.Message);
            }
        }
        /// <summary>
        /// Blocks the calling thread for 2.5 seconds before it checks. The reply is handled by
        /// OnGetMobileUpdateInfoAction, which is attached to OnCallRsp before the request is sent.
        /// </summary>
        public void CheckUpdate()
        {
            try
            {
                if (_disableUpdata) return;

                System.Threading.Thread.Sleep(2500);

                long freeSize = Zenterix.Update.Player.PlayerUpdateHelper.Instance.GetSystemDiskFreeSize();
                // The value is compared with 500 exactly as GetSystemDiskFreeSize returns it; the
                // log text names the unit MB.
                if (freeSize < 500)
                {
                    string strSize = string.Format("磁盘剩余空间不足，还剩下{0}MB", freeSize);
                    LogHelper.LogInfo(strSize);
                    strSize = "[xwb] " + strSize;
                    System.Diagnostics.Trace.WriteLine(strSize);
                    return;
                }

                string sNewVersion = _sLatestVersion;

                ZENTERIX.GetMobileUpdateInfoReq req = new ZENTERIX.GetMobileUpdateInfoReq();
				ZENTERIX.UserId tId = BelvaTra.FXService.Instance.UserId();
                // A fresh UserId copies only the guid and uid from the current user, so its UA can
                // carry the gift product instead of the app's own.
                req.tId = new ZENTERIX.UserId();
                req.tId.sZenteRixUA = string.Format("pc_kiwiu3d_firewordgift&{0}&official", sNewVersion);
                req.sSystemMobileInfo = "";
                req.sMd5 = "";
                req.tId.sGuid = tId.sGuid;
                req.tId.lUid = tId.lUid;
                req.mpDynamicScript = new System.Collections.Generic.Dictionary<string, string>();
                req.mpDynamicScript.Add("rely_artifacts_key", "pc_exe");
				string version = BelvaTra.FXService.Instance.ExeVersion;
                req.mpDynamicScript.Add("rely_artifacts_version", version);
                req.mpDynamicScript.Add("local_mid", BelvaTra.Management.Utils.GetMachineId());
                // Each key added to mpDynamicScript has a matching entry with the same key in
                // mpVariableType.
                req.mpVariableType = new System.Collections.Generic.Dictionary<string, int>();
                req.mpVariableType.Add("rely_artifacts_key", 2);
                req.mpVariableType.Add("rely_artifacts_version", 4);
                req.mpVariableType.Add("local_mid", 2);

                BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq();
                tafReq.reqPack = Wup.WupHelper.MakeupPacket(req, "mobileui", "getMobileUpdateInfo");
                tafReq.OnCallRsp += OnGetMobileUpdateInfoAction;
                BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("[xwb] " + e.Message);
                LogHelper.LogError("CheckUpdate " + e.Message);
            }
        }

        /// <summary>
        /// Unpacks the update reply and starts a download only when the server names a new version
        /// and iIsUpdate is above zero. iIsUpdateType and iRuleId are logged, and iRuleId is passed
        /// on to the download request.
        /// </summary>
        private void OnGetMobileUpdateInfoAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (null == obj || null == obj.rspPack)
                {
                    System.Diagnostics.Trace.WriteLine("[xwb] OnGetMobileUpdateInfoAction pack is null!");
                    return;
                }
                ZENTERIX.GetMobileUpdateInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(obj.rspPack);
                if (null == rsp)
                {
                    System.Diagnostics.Trace.WriteLine("[xwb] OnGetMobileUpdateInfoAction rsp is null!");
                    return;
                }
                string sNewVersion = rsp.sNewVersion;
                string sUrl = rsp.sAppUrl;
                string sMd5 = rsp.sFileMd5;
                int iRuleId = rsp.iRuleId;
                int iIsUpdate = rsp.iIsUpdate;
                int iIsUpdateType = rsp.iIsUpdateType;
                string print = string.Format("unityGift get rsp NewVersion={0}, sAppUrl={1}, md5={2}, rule id:{3}, is update:{4}, type:{5}, is ignore:{6}",//end
                    sNewVersion, sUrl, sMd5, iRuleId, iIsUpdate, iIsUpdateType, false);
                LogHelper.LogInfo(print);
                print = "[xsy] " + print;
                System.Diagnostics.Trace.WriteLine(print);
                if (!string.IsNullOrEmpty(sNewVersion) && iIsUpdate > 0
                    )
                {
                    // The download request is posted before the begin metric, so a metric failure
                    // cannot stop the download.
                    ReqDownloadVersion(sNewVersion, sUrl, sMd5, iRuleId);
                    DownBegQuality(sNewVersion);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("[xsy] " + e.Message);
                LogHelper.LogError("异常 " + e.Message);
            }
        }
        
        /// <summary>
        /// Builds the download request from the reply plus the current user's identity and posts it
        /// on the UpdateVM bus; any exception is logged and not rethrown.
        /// </summary>
        private void ReqDownloadVersion(string sNewVersion, string sUrl, string sMd5, int iRuleId)
        {
            try
            {
                UpdateUnityGiftReq msg = new UpdateUnityGiftReq();
                msg.sVersion = sNewVersion;
                msg.sDownloadUrl = sUrl;
                msg.sMd5 = sMd5;
                msg.iRuleId = iRuleId;
                // Sends 1 when bDevEnv is true and 0 otherwise.
                msg.iIsTestEnv = BelvaTra.FXService.Instance.bDevEnv ? 1 : 0;
                ZENTERIX.UserId userId = BelvaTra.FXService.Instance.UserId();
                msg.lUid = userId.lUid;
                msg.sGuid = userId.sGuid;
                msg.sZenterixUA = userId.sZenteRixUA;
                // The same product prefix as the UA in CheckUpdate, but without the version and
                // channel parts.
                msg.sProductUA = "pc_kiwiu3d_firewordgift";
                UpdateVM.Instance.PostBusMsg(msg);
                LogHelper.LogInfo("Download UnityGift: sVersion=" + msg.sVersion + ", sDownloadUrl=" + msg.sDownloadUrl + "  sFileMd5=" + msg.sMd5);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("[xsy] " + e.Message);
                LogHelper.LogError("异常 " + e.Message);
            }
        }
        
        /// <summary>
        /// Takes the installed directory from the response and makes it the current player. It has
        /// no try/catch, so file errors reach the caller. If the directory or PcGift.exe is
        /// missing, it does nothing: no config write and no finish metric.
        /// </summary>
        public void UpdateSetting(UpdateUnityGiftRsp rsp)
        {
            // A null sUnityPath gives "\PcGift.exe", which the IsNullOrEmpty check below rejects.
            string exePath = rsp.sUnityPath + "\\PcGift.exe";
            if (!string.IsNullOrEmpty(rsp.sUnityPath) && Directory.Exists(rsp.sUnityPath) && File.Exists(exePath))
            {
            
                UnityGiftConfig newValue = new UnityGiftConfig
                {
                    sVersion = rsp.sVersion,
                    sExePath = exePath
                };
           
                UpdateVM.Instance.PostBusMsg(newValue);
            
                LogHelper.LogInfo("NewGiftInfo " + rsp.sVersion + " " + exePath);
              
                BelvaTra.FXService.Instance.sUnityExePath = exePath;
                // Relies on _sUnityGiftConfig, which Init sets only when updating was not
                // disabled.
                string newConfigPath = Path.GetDirectoryName(_sUnityGiftConfig);
                if(!Directory.Exists(newConfigPath))
                {
                    Directory.CreateDirectory(newConfigPath);
                }
                JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true };
                String newJson = JsonSerializer.Serialize(newValue, options);
                // CreateText overwrites the old file, which then holds the same two fields Init
                // reads on the next start.
                using (StreamWriter sw = File.CreateText(_sUnityGiftConfig))
                {                
                    sw.Write(newJson);
                    sw.Flush();
                }
                
                DownFinishQuality(rsp.sVersion);
            }
        }

        /// <summary>
        /// Reads an integer from section DebugOption of the fixed debug file. It returns 0 when the
        /// call throws.
        /// </summary>
        public uint GetDebugValue(string optionName, int defVal = 0)
        {
            try
            {
                return Win32.GetPrivateProfileInt("DebugOption", optionName, defVal, "C:\\huyatest1111.test");
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("exception=>{0}", e));
            }
            return 0;
        }

        /// <summary>
        /// Reads a string from section DebugOption of the fixed debug file. Values longer than
        /// bufLen are cut to fit the buffer, and an exception gives an empty string.
        /// </summary>
        public string GetDebugString(string optionName, int bufLen = 2048, string defVal = "")
        {
            try
            {
                StringBuilder strValue = new StringBuilder(bufLen);
                Win32.GetPrivateProfileString("DebugOption", optionName, defVal, strValue, bufLen, "C:\\huyatest1111.test");
                return strValue.ToString();
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("exception=>{0}", e));
            }
            return "";
        }
        
        /// <summary>
        /// Reports the download-begin step. Every exception is swallowed so that metrics never
        /// interrupt the update flow.
        /// </summary>
        public void DownBegQuality(string sNewVersion)
        {
            try
            {
                Metric.Report(new System.Collections.Generic.List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("function", "UnityGifts"),
                        new Tuple<string, string>("step", "download_begin"),
                        new Tuple<string, string>("target_version", sNewVersion),
                        new Tuple<string, string>("type",  BelvaTra.Net.NetService.Instance.getNetType()),
                        new Tuple<string, string>("app_version",  BelvaTra.FXService.Instance.ExeVersion ?? ""),
                        new Tuple<string, string>("system_version",  _sLatestVersion)

                    }, null, BrasaVia.sCommonMetricName, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports the download-end step with the same tags as DownBegQuality. system_version still
        /// holds the startup version, because UpdateSetting does not change _sLatestVersion.
        /// </summary>
        public void DownFinishQuality(string sNewVersion)
        {
            try
            {
                Metric.Report(new System.Collections.Generic.List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("function", "UnityGifts"),
                        new Tuple<string, string>("step", "download_end"),
                        new Tuple<string, string>("target_version", sNewVersion),
                        new Tuple<string, string>("type",  BelvaTra.Net.NetService.Instance.getNetType()),
                        new Tuple<string, string>("app_version", BelvaTra.FXService.Instance.ExeVersion ?? ""),
                        new Tuple<string, string>("system_version",  _sLatestVersion)

                    }, null, BrasaVia.sCommonMetricName, false);
            }
            catch
            {
            }
        }
    }
}
