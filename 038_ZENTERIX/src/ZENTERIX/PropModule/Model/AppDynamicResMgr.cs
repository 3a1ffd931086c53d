/*
 * Keeps a downloadable resource pack for the app: Setting.json under AppBasePath\AppRes records
 * the MD5 of the active pack, and GetAPPResPath returns the folder AppRes\<md5>. The singleton's
 * constructor loads that setting and starts a background clean-up that moves away and deletes
 * every other pack folder. CheckUpdate sends a config request, and its callback compares the
 * server's MD5 with the active one. On a change, the callback posts a download request carrying a
 * task id. The download reply must then be fed to OnRecvSecDownloadRsp; if its task id matches and
 * it succeeded, the new MD5 is written to Setting.json and reloaded. Every step swallows its own
 * exceptions.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Linq;

namespace Zenterix.PropModule.Model
{
    /// <summary>
    /// 动态下载应用程序内部使用的资源
    /// </summary>
    public class AppDynamicResMgr
    {
        /// <summary>
        /// 资源包版本文件, 文件存放在FXService的AppBasePath目录下的AppRes\Setting.json
        /// 资源包解压后的目录为 AppRes\资源包MD5
        /// </summary>
        private static readonly string kLocalConfigFolder = "AppRes";
        private static readonly string kLocalConfigFileName = "Setting.json";

        /// <summary>
        /// Once created, this is held for the life of the instance, so the named mutex stays open
        /// and processes started later find it already exists. A non-null value also tells
        /// CheckClearRes that this instance has already tried a clean-up.
        /// </summary>
        private System.Threading.Mutex mutexClearRes = null;
        /// <summary>
        /// The name is shared across processes, and only the process that creates it first runs the
        /// clean-up.
        /// </summary>
        private const string sMutexName = "huyapc-clean-app-res-mutex-name-{09C278EE-7933-4919-986E-7F1CDE84C489}";

        internal class SettingInfo
        {
            /// <summary>
            /// These property names must match the Setting.json keys exactly, because
            /// System.Text.Json matches names case-sensitively by default.
            /// </summary>
            public string PackMd5 { get; set; } = "";
            public string ModifyTime { get; set; } = "";
        }

        #region 变量
        //当前配置文件中的资源包MD5
        private string sPackMd5 = "";
        //配置文件目录: AppBasePath\AppRes
        private string sBaseConfigDir = "";
        //当前应用程序资源目录: AppBasePath\AppRes\资源包MD5
        private string sAppResDir = "";
        //当前正在更新的任务ID
        private string sTaskId = "";
        //当前更行任务的资源包MD5
        private string sUpdatePackMd5 = "";
        #endregion

        /// <summary>
        /// 采用lazy方式创建单例
        /// </summary>
        private static readonly Lazy<AppDynamicResMgr> lazyInstance
            = new Lazy<AppDynamicResMgr>(() => new AppDynamicResMgr());

        /// <summary>
        /// 单例对象
        /// </summary>
        public static AppDynamicResMgr Instance => lazyInstance.Value;

        /// <summary>
        /// 构造
        /// </summary>
        public AppDynamicResMgr()
        {
            //初始化配置文件目录
            sBaseConfigDir = Path.Combine(BelvaTra.FXService.Instance.AppBasePath, kLocalConfigFolder);
            //加载配置文件
            LoadConfig();

            //清理应用过期的资源文件夹
            CheckClearRes();
        }

        /// <summary>
        /// 获取应用资源文件夹
        /// </summary>
        /// <returns></returns>
        public string GetAPPResPath()
        {
            // The result is empty until a Setting.json with a pack MD5 has been loaded, so callers
            // must handle an empty path.
            return this.sAppResDir;
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        private void LoadConfig()
        {
            // For example, base C:\App\AppRes and MD5 ab12 give C:\App\AppRes\ab12. If PackMd5 is
            // null in the JSON, Path.Combine throws and the catch leaves sPackMd5 null while the
            // old folder stays.
            try
            {
                //读取配置文件
                var jsonO = ReadLocalConfig();
                // A null result (missing or unreadable Setting.json) keeps the previous MD5 and
                // folder unchanged.
                if (jsonO == null)
                {
                    return;
                }

                //获取当前应用程序资源包的MD5
                this.sPackMd5 = jsonO.PackMd5;

                //combine path
                this.sAppResDir = Path.Combine(this.sBaseConfigDir, this.sPackMd5);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 读取本地配置文件
        /// </summary>
        private SettingInfo? ReadLocalConfig()
        {
            try
            {
                string filePath = Path.Combine(this.sBaseConfigDir, kLocalConfigFileName);

                // Null is returned when the file is absent, when reading or parsing throws, or
                // when the file holds the JSON literal null.
                if (File.Exists(filePath))
                {
                    string jsonStr = "";
                    using (var reader = new StreamReader(filePath))
                    {
                        jsonStr = reader.ReadToEnd();
                    }

                    return System.Text.Json.JsonSerializer.Deserialize<SettingInfo>(jsonStr);
                }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="setting"></param>
        private void SaveLocalConfig(SettingInfo setting)
        {
            // Any failure is swallowed, so a following LoadConfig simply re-reads the old setting.
            try
            {
                string strJson = System.Text.Json.JsonSerializer.Serialize<SettingInfo>(setting);
                if (string.IsNullOrEmpty(strJson))
                {
                    return;
                }

                // AppRes is created on the first save, and File.CreateText below then overwrites
                // any existing Setting.json completely.
                if(!Directory.Exists(this.sBaseConfigDir))
                {
                    Directory.CreateDirectory(this.sBaseConfigDir);
                }

                //modify and save
                using (StreamWriter sw = File.CreateText(Path.Combine(this.sBaseConfigDir, kLocalConfigFileName)))
                {
                    sw.Write(strJson);
                    sw.Flush();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 检查最新资源
        /// </summary>
        public void CheckUpdate()
        {
            try
            {
                // 获取应用程序资源MD5
                ZENTERIX.GetConfigReq obj = new ZENTERIX.GetConfigReq();
                obj.tId = BelvaTra.FXService.Instance.UserId(true);
                obj.mpVariable = new Dictionary<string, string>();
                // The request asks the server for the AppConfig variable, and the reply is
                // expected in mpConfig under the key AppConfigJson.
                obj.mpVariable.Add("AppConfig", "1");

                BelvaTra.Net.TafReq req = new BelvaTra.Net.TafReq();
                req.reqPack = Wup.WupHelper.MakeupPacket(obj, "mobileui", "getConfig");
                // The reply is handled in OnReqAppConfigFinish, not here.
                req.OnCallRsp = OnReqAppConfigFinish;

                BelvaTra.Net.NetService.Instance.Req(req);
            }
            catch
            {

            }
        }
        #region 检查资源版本
        /// <summary>
        /// 检查资源
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqAppConfigFinish(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // Both the transport flag and the server return code must be zero to continue.
                if(obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogHelper.LogInfo("req app config error!");
                    return;
                }

                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetConfigRsp>(obj.rspPack);
                if(rsp.mpConfig == null || !rsp.mpConfig.ContainsKey("AppConfigJson"))
                {
                    LogHelper.LogInfo("rsp not contain app config!");
                    return;
                }

                //反序列化json
                var jsonAppConfig = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(rsp.mpConfig["AppConfigJson"]);

                //get AppRes
                string sAppRes = "";
                // Values deserialize as JsonElement, whose ToString gives the raw text for an
                // object and the plain text for a string. AppRes therefore works whether it is
                // sent as a nested object or as a JSON string.
                if (jsonAppConfig.ContainsKey("AppRes"))
                {
                    sAppRes = jsonAppConfig["AppRes"].ToString();
                }

                if (string.IsNullOrEmpty(sAppRes))
                {
                    LogHelper.LogInfo("config not contain app res info!");
                    return;
                }

                //反序列化json
                var jsonAppRes = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(sAppRes);

                string sPackMd5 = "";
                string sPackUrl = "";

                if (jsonAppRes.ContainsKey("url"))
                {
                    // The URL arrives percent-encoded and is decoded before use.
                    sPackUrl = HttpUtility.UrlDecode(jsonAppRes["url"].ToString());
                }

                if (jsonAppRes.ContainsKey("MD5"))
                {
                    sPackMd5 = jsonAppRes["MD5"].ToString();
                }

                if (string.IsNullOrEmpty(sPackUrl) || string.IsNullOrEmpty(sPackMd5))
                {
                    LogHelper.LogInfo(string.Format("server config info error! url:{0}, md5:{1}", sPackUrl, sPackMd5));
                    return;
                }

                //检查资源包有没有变化
                bool bChange = sPackMd5.ToLower() != this.sPackMd5.ToLower();
                LogHelper.LogInfo(string.Format("recv app res info, change:{0}, old md5:{1}, new md5:{2}", bChange, this.sPackMd5, sPackMd5));
                // MD5s are compared ignoring case, so AB12 and ab12 count as the same pack. The
                // comparison is against the active pack, not a pending download, so a repeat check
                // before the download finishes starts another download and replaces sTaskId.
                if (bChange)
                {
                    //记录任务ID供下载回包后回调回来
                    this.sTaskId = "AppResDownloadTask_" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");
                    //记录待下载资源包的MD
                    this.sUpdatePackMd5 = sPackMd5;
                    //文件存放路径
                    string sPackSavePath = Path.Combine(this.sBaseConfigDir, sPackMd5);

                    //调用下载插件应用资源包
                    BelvaTra.MsgBus.MsgService.PostMsg(new VelreNex.NORRORIA.SecPack.SecDownloadReq()
                    {
                        sTaskGuid = this.sTaskId,
                        sFileType = "zip",
                        sSavePath = sPackSavePath,
                        sDownloadUrl = sPackUrl,
                        sFileMd5 = sPackMd5,
                        sBusinessName = "propAndEffect",     //目前只有道具插件和特效插件下载
                        lUid = BelvaTra.FXService.Instance.UserId(false).lUid,
                        sGuid = BelvaTra.FXService.Instance.UserId(false).sGuid,
                        sZenterixUA = BelvaTra.FXService.Instance.UserId(false).sZenteRixUA,
                    });

                    LogHelper.LogInfo(string.Format("start download app res, url:{0}", sPackUrl));
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 接收下载回包
        internal void OnRecvSecDownloadRsp(List<byte> data)
        {
            try
            {
                // Without a pending download, the reply is not for this class.
                if(string.IsNullOrEmpty(sTaskId))
                {
                    return;
                }

                var reqRsp = Wup.WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.SecDownloadRsp>(data.ToArray());
                // Only the reply for the latest task id is accepted, and replies to replaced tasks
                // are dropped.
                if(string.IsNullOrEmpty(reqRsp.sTaskGuid) || reqRsp.sTaskGuid != this.sTaskId)
                {
                    return;
                }

                //清理任务ID
                this.sTaskId = "";

                bool bSucceed = reqRsp.iSucceed == 0; //0:下载成功
                LogHelper.LogInfo(string.Format("recv download rsp, code:{0}", reqRsp.iSucceed));
                // sTaskId was already cleared, so a failed download is not retried until the next
                // CheckUpdate.
                if (!bSucceed)
                {
                    return;
                }

                //首先更新配置
                SettingInfo newConfig = new SettingInfo() { PackMd5 = this.sUpdatePackMd5, ModifyTime = DateTime.Now.ToString("yyyy-MM-dd-HH-mm") };
                // The setting is saved before the reload so that GetAPPResPath switches to the new
                // folder. The previous pack folder stays on disk until CheckClearRes runs again.
                this.SaveLocalConfig(newConfig);
                //更新本地配置信息
                this.LoadConfig();
            }
            catch
            {

            }
        }
        #endregion

        #region 清理过期资源
        /// <summary>
        /// 删除过期文件
        /// </summary>
        /// <returns></returns>
        internal void CheckClearRes()
        {
            try
            {
                // Without an active MD5, no folder name would match it and every pack folder would
                // be moved, so nothing is cleaned.
                if(string.IsNullOrEmpty(sPackMd5))
                {
                    return;
                }

                //加锁
                if(this.mutexClearRes != null)
                {
                    return;
                }

                bool bNew = false;
                // Because initiallyOwned is false, the mutex is never locked. bNew alone decides,
                // so only the process that first creates the name cleans up.
                this.mutexClearRes = new Mutex(false, sMutexName, out bNew);
                if (!bNew)
                {
                    return;
                }

                //异步
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        //存放过期资源的文件夹
                        string sDirExpire = Path.Combine(BelvaTra.FXService.Instance.AppResCache, "ExpiredAppRes");

                        //遍历配置目录, 不处理各文件夹下的子文件夹
                        if (Directory.Exists(this.sBaseConfigDir))
                        {
                            // Only direct subfolders of AppRes are examined, and files such as
                            // Setting.json stay where they are.
                            DirectoryInfo diSource = new DirectoryInfo(this.sBaseConfigDir);
                            DirectoryInfo[] subDirs = diSource.GetDirectories();
                            // Folder names are compared with sPackMd5 case-sensitively, unlike the
                            // case-insensitive update check.
                            if (subDirs != null && subDirs.Count() > 0)
                            {
                                //遍历处理
                                foreach (var subDir in subDirs)
                                {
                                    //忽略当前使用的资源
                                    if (subDir.Name == this.sPackMd5)
                                    {
                                        continue;
                                    }

                                    //创建目标文件夹
                                    if (!Directory.Exists(sDirExpire))
                                    {
                                        Directory.CreateDirectory(sDirExpire);
                                    }

                                    //挪动
                                    try
                                    {
                                        // A failed move, for example on a folder in use, leaves
                                        // that folder in place without stopping the loop.
                                        Directory.Move(subDir.FullName, Path.Combine(sDirExpire, subDir.Name));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        //删除失效资源目录
                        if (Directory.Exists(sDirExpire))
                        {
                            // This deletes everything moved in this run, together with any
                            // ExpiredAppRes left from an earlier run. A failure here is swallowed
                            // by the outer catch.
                            Directory.Delete(sDirExpire, true);
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }
        #endregion
    }
}
