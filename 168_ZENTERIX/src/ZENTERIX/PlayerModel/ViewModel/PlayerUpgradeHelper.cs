/*
 * Wraps an update manager for an external player component. It derives a "Player" directory two
 * levels above the entry assembly, builds settings and a component description, and offers two
 * actions: launching the component with arguments, and running an update check. During the check
 * the update manager is given ReqNewVersion, which sends a network request and stores the
 * manager's callback on it. OnReqPlayerUpdateInfoAction then reads the new version, URL and MD5
 * from the response and hands them back through that callback. Every method swallows its own
 * exceptions; StartPlayer reports failure as false.
 */
using BelvaTra.Update;
using BelvaTra.Update.Setting;
using BelvaTra.Update.Component;
using System;
using BelvaTra.Update.Task;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using BelvaTra.Net;
using BelvaTra.Log;
using BelvaTra.Report;

namespace Zenterix.PlayerModel.ViewModel
{
    /// <summary>
    /// Update settings for the player: an empty host, a 10-second timeout stored in milliseconds,
    /// no interval between checks, and at most two kept history versions.
    /// </summary>
    public class PlayerUpdateSettings : PropertyUpdateSettings
    {
        public PlayerUpdateSettings()
        {
            UpdateHost = "";
            // TimeSpan.FromSeconds(10).TotalMilliseconds is 10000.0, cast to the int 10000.
            UpdateTimeout = (int)TimeSpan.FromSeconds(10).TotalMilliseconds;
            UpdateInterval = TimeSpan.FromMilliseconds(0);
            HistoryVersionLimit = 2;
        }
    }


    public class PlayerUpgradeHelper
    {
        /// <summary>
        /// Instance returns one shared object built on first access by Lazy's default thread-safe
        /// initialisation; the constructor is still public, so other instances can also be created.
        /// </summary>
        public static PlayerUpgradeHelper Instance => lazy.Value;
        private static readonly Lazy<PlayerUpgradeHelper> lazy = new Lazy<PlayerUpgradeHelper>(() => new PlayerUpgradeHelper());
        private UpdateManager updateMgr;
        private PlayerUpdateSettings setting;
        private CommonComponent updateComponent;

        /// <summary>
        /// Any failure in DoInit is swallowed here, so the fields can stay null; later methods
        /// catch the resulting exceptions themselves.
        /// </summary>
        public PlayerUpgradeHelper()
        {
            try
            {
                DoInit();
            }
            catch
            {

            }
          
        }
        
        private void DoInit()
        {
            try
            {
                var exeRoot = Assembly.GetEntryAssembly()?.Location;

                if(exeRoot != null)
                {
                    // Cutting at the last backslash twice removes the file name and then one
                    // folder, e.g. C:\app\bin\main.exe becomes C:\app\bin and then C:\app. With no
                    // backslash, LastIndexOf gives -1 and Substring throws into the catch.
                    var index = exeRoot.LastIndexOf('\\');
                    exeRoot = exeRoot.Substring(0, index);
                    index = exeRoot.LastIndexOf('\\');
                    exeRoot = exeRoot.Substring(0, index);
                }
              
                setting = new PlayerUpdateSettings();
                updateComponent = new CommonComponent();
                updateComponent.ComponentName = "ZenterixPCPlayer";
                // The component's default folder is the "Player" subfolder of the directory two
                // levels above the executable.
                updateComponent.DefaultDir = Path.Combine(exeRoot, "Player");
                updateComponent.MainFileName = "huyaplayerModule.exe";

                updateMgr = new UpdateManager();
                // The settings object is passed to Initialize, so the timeout and history limit
                // set above apply to this manager.
                updateMgr.Initialize(setting);
            }
            catch
            {
               
            }
           
        }


        /// <summary>
        /// Puts the component and the process arguments into an invoke task and runs it. The result
        /// is true when the task has no error object or its error is marked NoError, and false when
        /// any step throws.
        /// </summary>
        public bool StartPlayer(string sStartupArgs)
        {
            try
            {
                var startTask = new ComponentInvokeTask();
                startTask.PutContent(updateComponent);
                startTask.PutContent(new BelvaTra.Update.Model.ProcessInvokeArgs() { Arguments = sStartupArgs });
                startTask.StartExecuteTask();

                var err = startTask.GetError();
                return err == null || err.NoError == true;
            }
            catch
            {

            }
            return false;
        }


        public void StartCheckUpgrade()
        {
            try
            {
                // ReqNewVersion becomes the delegate the update task uses to ask for the latest
                // version.
                var task = updateMgr.CreateComponentUpdateTask(updateComponent, ReqNewVersion);
                updateMgr.StartUpdate(task);

                var groupTask = task as StepGroupTask;
                // State stays 0 unless the task is a StepGroupTask whose error carries an
                // UpdateErrorType in ExtraDetail.
                ComponentUpdateTask.UpdateErrorType state = 0;
                if (groupTask != null && groupTask.GetError() != null)
                {
                    var data = groupTask.GetError().ExtraDetail;
                    if(data is ComponentUpdateTask.UpdateErrorType type)
                    {
                        state = type;
                    }
                }
                // A report is sent only when the component reports an update, with the state's
                // integer value as a string under the "state" key.
                if (updateComponent.hasUpdate == true)
                {
                    QuotaReportProxy.RealTimeMultipleReport(new RealTimeQuotaReportMultipleItem()
                    {
                        sReportType = "quality", sReportModule = "playerUpdate",
                        DimsKeyValue = new Dictionary<string, string> { { "state", ((int)state).ToString() } }
                    });
                }
            }
            catch
            {

            }
      
        }

        void ReqNewVersion(string sCurVersion, Action<string, string, string> actCallback)
        {
            try
            {
                var InfoReq = new ZENTERIX.GetMobileUpdateInfoReq();
                var userId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);

                InfoReq.tId = new ZENTERIX.UserId();
                // The current component version is embedded in the UA string between the two
                // ampersand-separated fields.
                InfoReq.tId.sZenteRixUA = $"pc_hysdkpcplayer_player&{sCurVersion}&official";
                InfoReq.sSystemMobileInfo = "";
                InfoReq.sMd5 = "";

                InfoReq.tId.sGuid = userId.sGuid;
                InfoReq.tId.lUid = userId.lUid;


                //dynamic key 带入 包下载 服务器的筛选 条件
                var mpDynamicScript = new Dictionary<string, string>();
                InfoReq.mpDynamicScript = mpDynamicScript;
                InfoReq.mpDynamicScript.Add("rely_artifacts_key", "pc_exe");

                var sAppVersion = Zenterix.MsgBus.CenterInfo.Instance.sAppVersion;
                InfoReq.mpDynamicScript.Add("rely_artifacts_version", sAppVersion);

                // The variable-type map uses the same two keys as the dynamic map, so each dynamic
                // value has a matching type entry.
                var mpVariableType = new Dictionary<string, int>();
                InfoReq.mpVariableType = mpVariableType;
                InfoReq.mpVariableType.Add("rely_artifacts_key", 2);
                InfoReq.mpVariableType.Add("rely_artifacts_version", 4);

                
                var req = new TafReq();
                req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetMobileUpdateInfoReq>(InfoReq, "mobileui", "getMobileUpdateInfo");
                req.ActOnCall += OnReqPlayerUpdateInfoAction;
                // The callback travels on the request's TempObj; the response handler expects it
                // as its obj argument and casts it back.
                req.TempObj = actCallback;

                NetImpl.Req(req);

                var sLog = $"req is sended , cur version={sCurVersion}, client version={sAppVersion}";
                Logging.Impl.Info(sLog);
            }
            catch
            {

            }
            
        }

        /// <summary>
        /// Returns the contents of version.config next to the entry assembly, decoded as UTF-8,
        /// read with one Read of the file's full length. A missing file or any exception falls back
        /// to the application version.
        /// </summary>
        string GetTestClientVersion()
        {
            var buf = new byte[0];

            try
            {
                var exeRoot = Assembly.GetEntryAssembly()?.Location;
                var index = exeRoot.LastIndexOf('\\');
                var path = Path.Combine(exeRoot.Substring(0, index), "version.config");
                if (File.Exists(path))
                {
                    var info = new FileInfo(path);
                    var len = info.Length;
                    var fs = new FileStream(path, FileMode.Open);
                    buf = new byte[len];
                    fs.Read(buf, 0, (int)len);
                    fs.Close();

                    return System.Text.Encoding.UTF8.GetString(buf);
                }
            }
            catch
            {

            }
            return Zenterix.MsgBus.CenterInfo.Instance.sAppVersion;
        }

        /// <summary>
        /// Values default to empty strings, so a null packet or response still calls the callback,
        /// with empty version, URL and MD5. If obj is not the expected callback type, the method
        /// logs an error and returns without calling anything.
        /// </summary>
        void OnReqPlayerUpdateInfoAction(Wup.UniPacket pack, int reqid, int ret, object obj)//代理函数逻辑
        {
            try
            {
                var NewVersion = "";
                var url = "";
                var md5 = "";

                if (pack == null)
                {
                    Logging.Impl.Error("pack is null");
                }
                else
                {
                    var Rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMobileUpdateInfoRsp>(pack);
                    if (Rsp == null)
                    {
                        Logging.Impl.Error("rsp is null");
                    }
                    else
                    {
                        NewVersion = Rsp.sNewVersion;
                        url = Rsp.sAppUrl;
                        md5 = Rsp.sFileMd5;
                    }
                }

                var sLog = $"get rsp NewVersion={NewVersion}, sAppUrl={url}, md5={md5}";
                Logging.Impl.Info(sLog);

                var callback = obj as Action<string, string, string>;
                if (callback == null)
                {
                    Logging.Impl.Error("call back action is null!");
                    return;
                }


                //检查是否有新版本，通知update模块检查更新的时候下载
                callback(NewVersion, url, md5);
            }
            catch
            {

            }
        }
    }
}
