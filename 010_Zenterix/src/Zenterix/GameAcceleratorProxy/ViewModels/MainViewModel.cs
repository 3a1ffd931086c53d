/*
 * Listens on the message bus and drives both the visibility of the game accelerator entry and the
 * launching of tools. Server config messages decide whether the entry is shown. Link and open-tool
 * messages are routed to OpenAccelerator, to the DeltaForce, LoLHextech or Wzwxq launchers, or to
 * a registry lookup that finds and starts an installed game. The constructor registers the bus
 * handler, so no message is handled before an instance exists. The cached DynamicConfig is
 * replaced only by a config that passes every check.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;
using BelvaTra;
using BelvaTra.MsgBus;
using Zenterix.GameAcceleratorProxy.Helpers;
using BelvaTra.UI;
using VelreNex.GameAccelerator;
using VelreNex.WelriVo;
using BelvaTra.Tools;
using Zenterix.GameAcceleratorProxy.LoLHextech;
using Zenterix.GameAcceleratorProxy.Models;
using Zenterix.GameAcceleratorProxy.DeltaForce;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using Zenterix.GameAcceleratorProxy.Wzwxq;

namespace Zenterix.GameAcceleratorProxy.ViewModels
{
    partial class MainViewModel : ViewModelBase
    {
        public static MainViewModel Instance;

        /// <summary>
        /// Bus endpoint whose InvokeBusRecv event feeds this class's handler.
        /// </summary>
        private readonly  MsgBusImpl _busImpl;

        /// <summary>
        /// Scoped to "GameAccelerator"; OpenAccelerator uses it to detect, clean, launch and
        /// install the client.
        /// </summary>
        private readonly  PluginHelper _pluginHelper;

        /// <summary>
        /// Starts with the defaults so OpenAccelerator can read NaipingDesc and NaipingIcon even
        /// before any server config arrives.
        /// </summary>
        private DynamicConfig _dynamicConfig = new();

        /// <summary>
        /// Set for the duration of OpenAccelerator so a second call made meanwhile returns early.
        /// </summary>
        private readonly AtomicBool _isOpening = new(false);
        
        /// <summary>
        /// The entry stays hidden until a config passes every gate in HandleServerConfig.
        /// </summary>
        private Visibility _entryVisibility=Visibility.Collapsed;

        public MainViewModel()
        {
            _busImpl = new();
            // The handler is subscribed before registration so any message delivered right after
            // registering already has a receiver.
            _busImpl.InvokeBusRecv += this.InvokeBusRecv!;
            MsgService.Register(_busImpl);
            
            _pluginHelper = new PluginHelper("GameAccelerator");
        }

        /// <summary>
        /// Dispatches by comparing uri to the full type name of each message class and decodes data
        /// into that type with WupHelper. Unknown uris are ignored. A null decode throws, and that
        /// or any handler exception is only logged.
        /// </summary>
        private void InvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(AppServerCfg).ToString())
                {
                    var rsp = Wup.WupHelper.ByteToResp<AppServerCfg>(data.ToArray());

                    if (rsp == null)
                        throw new("AppServerCfg rsp is null");
                    
                    HandleServerConfig(rsp.dictAllCfg);
                }
                else if (uri == typeof(ZalneLin).ToString())
                {
                    var msg = Wup.WupHelper.ByteToResp<ZalneLin>(data.ToArray());
                    if (msg == null)
                        throw new("ZalneLin rsp is null");
                    
                    HandleTelmeTo(msg.Url);
                }
                else if (uri == typeof(OpenNewGameTool).ToString())
                {
                    var msg = Wup.WupHelper.ByteToResp<OpenNewGameTool>(data.ToArray());
                    if (msg == null)
                        throw new("ZalneLin rsp is null");
                    
                    OpenGameTool(msg);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        
        /// <summary>
        /// Takes the GameAcceleratorDynamicCfgJson entry and applies three gates in order: parse,
        /// the Show flag, then CheckConditions. Each failed gate hides the entry. A missing key
        /// returns without touching visibility, so the previous state stays. Invalid JSON throws
        /// from Deserialize into the catch, which also leaves visibility and the cached config
        /// unchanged.
        /// </summary>
        private void HandleServerConfig(Dictionary<string, string> dictCfg)
        {
            try
            {
                if (dictCfg == null)
                    throw new("AppServerCfg rsp.dictAllCfg is null");
                
                if (dictCfg.TryGetValue("GameAcceleratorDynamicCfgJson", out var dynamicCfgJson) == false)
                {
                    LogHelper.LogError("no GameAcceleratorSwitch");
                    return;
                }
                    
                LogHelper.LogInfo("Have GameAcceleratorDynamicCfgJson");

                var dynamicCfg = JsonSerializer.Deserialize<DynamicConfig>(dynamicCfgJson);

                if (dynamicCfg == null)
                {
                    LogHelper.LogError("GameAcceleratorDynamicCfgJson deserialize failed");
                    NotifyShowGameAcceleratorEntry(false);
                    return;
                }

                //外层开关
                if (dynamicCfg.Show == false)
                {
                    LogHelper.LogError("GameAcceleratorDynamicCfgJson Show is false");
                    NotifyShowGameAcceleratorEntry(false);
                    return;
                }

                //运行条件
                if (!CheckConditions())
                {
                    LogHelper.LogError("GameAccelerator can not use");
                    NotifyShowGameAcceleratorEntry(false);
                    return;
                }
                
                //缓存
                _dynamicConfig = dynamicCfg;
                //显示按钮
                NotifyShowGameAcceleratorEntry(true);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// If the client is already installed, this clears the old plugin and launches the client.
        /// Otherwise it installs the client, first asking for confirmation in UpdateWindow when an
        /// earlier open time is recorded. sParam is forwarded unchanged to the launch or the
        /// install.
        /// </summary>
        public void OpenAccelerator(string sParam)
        {
            if (_isOpening.Value)
            {
                LogHelper.LogInfo("[OpenAccelerator] Already Opening");
                return;
            }
            
            LogHelper.LogInfo("[OpenAccelerator] Start");

            // dispatcher.Invoke is synchronous, so the flag stays set until DoOpen finishes, and
            // the finally clears it even if dispatching throws.
            _isOpening.Value = true;

            try
            {
                void DoOpen()
                {
                    try
                    {
                        //在线播放器存在时。 删除旧插件。  拉起大厅。  下载安装大厅。
                        if (_pluginHelper.NaipingInstalled())
                        {
                            _pluginHelper.ClearOldPlugin();
                            _pluginHelper.LaunchNaiping(sParam);
                        }
                        else
                        {
                            //非首次下载。弹出新包更新确认界面。
                            if (_pluginHelper.GetLastOpenGameAcceleratorDatetime() != null)
                            {
                                var update = new UpdateWindow
                                {
                                    Owner = FXService.Instance.GetTopWnd()
                                };
                                update.ShowUpdateWnd(_dynamicConfig.NaipingDesc, _dynamicConfig.NaipingIcon);
                                // Closing the dialog or choosing anything other than Update
                                // returns before installing.
                                if (update.UpdateResult != UpdateWindow.Result.Update) return;
                            }

                            _pluginHelper.InstallNaiping(sParam);
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("[OpenAccelerator] Exception" + e.Message);
                    }
                }

                // DoOpen may show a window, so it must run on the dispatcher thread. CheckAccess
                // chooses between calling it directly and marshalling it.
                var dispatcher = Application.Current.Dispatcher;
                if (dispatcher.CheckAccess())
                    DoOpen();
                else
                    dispatcher.Invoke(DoOpen);
            }
            finally
            {
                _isOpening.Value = false;
            }
        }

        /// <summary>
        /// Returns true only on a 64-bit OS whose major version is 10 or higher. Each failed check
        /// throws a message that the catch logs, so the caller just sees false.
        /// </summary>
        private static bool CheckConditions()
        {
            try
            {
                //架构
                if (!Environment.Is64BitOperatingSystem)
                    throw new Exception("[游戏加速器无法使用] 不是 64 位操作系统");
                
                //OS
                var major = 0;
                var minor = 0;
                var build = 0;
                BelvaTra.Management.Utils.GetNtVersionNumbers(ref major, ref minor, ref build);
                //Windows RtlGetNtVersionNumbers 函数返回值第 3 个字节表示构建号(BuildType)，不代表真实构建号; 掩掉
                //https://answers.microsoft.com/en-us/windows/forum/all/there-are-so-many-windows-version-numbers/fa17c666-b1ab-4df9-8947-8d60f1bda802
                build &= 0xFFFF;
                
                LogHelper.LogInfo($"当前操作系统版本: {major}.{minor}.{build}");
                
                //大于等于 Win10
                if (major < 10)
                    throw new Exception("[游戏加速器无法使用] 操作系统版本低于 Win10");

                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                return false;
            }
        }

        public Visibility EntryVisibility
        {
            get => _entryVisibility;
            // SetProperty raises change notification, so the bound entry updates when
            // NotifyShowGameAcceleratorEntry runs.
            set=> SetProperty(ref _entryVisibility, value);
        }

        void NotifyShowGameAcceleratorEntry(bool show)
        {
            EntryVisibility = show ? Visibility.Visible : Visibility.Collapsed;
        }
        // 处理加速器按钮点击事件
        // gameboosterx://www.blitz.gg/lol/tierlist/hextech?telmeto=gamebooster&openmethod=outside&context=%7b%22type%22%3a1%7d
        void HandleTelmeTo(string url)
        {
            try
            {
                // Only the query string is read. telmeto selects the target, and ParseQueryString
                // URL-decodes context before it is forwarded. A relative or malformed url makes
                // new Uri throw, and that is logged. An unknown telmeto does nothing.
                var queryParam = System.Web.HttpUtility.ParseQueryString(new Uri(url).Query);
                var telmeTo = queryParam["telmeto"];
                if (telmeTo == "gamebooster")
                {
                    var sParam = queryParam["context"];
                    OpenAccelerator(sParam);
                }
                else if (telmeTo == "deltaforcemap")
                {
                    DeltaForce.Launcher.Start(context:queryParam["context"]);
                }
                else if( telmeTo == "lolhextech")
                {
                    Zenterix.GameAcceleratorProxy.LoLHextech.Launcher.Start(context:queryParam["context"]);
                }else if(telmeTo == "opengametool")
                {
                    var typeStr = queryParam["type"];
                    int type = -1;
                    // TryParse sets type to 0 when the text is missing or not a number, so a link
                    // without a type passes the check below and is handled as type 0.
                    int.TryParse(typeStr, out type);
                    if (type != 0)
                    {
                        return; //现阶段只有打开 无需理会类型
                    }

                    // Builds the same message the bus would deliver, with openType 0, so the link
                    // takes the OpenGameToolByStart path using tool_id and path from the query.
                    var msg = new VelreNex.GameAccelerator.OpenNewGameTool();
                    msg.openType = type;
                    msg.gameToolInfo = new VelreNex.GameAccelerator.OpenGameTool();
                    msg.gameToolInfo.context = queryParam["context"];
                    msg.gameToolInfo.id = queryParam["tool_id"];
                    msg.gameToolInfo.path = queryParam["path"];

                    OpenGameTool(msg);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OpenGameTool(OpenNewGameTool msg)
        {
            // Without gameToolInfo there is nothing to open; the log shows openType because the id
            // lives inside the missing object.
            if(msg.gameToolInfo==null)
            {
                LogHelper.LogError($"OpenGameTool msg.gameToolInfo is null, id:{msg.openType}");
                return;
            }
            LogHelper.LogInfo($"recv open game tool, id:{msg.openType}");
            // openType 0 routes by a tool name held in path, and 3 resolves an exe through the
            // registry. Any other value is logged as received and then ignored.
            if (msg.openType==0) //直接命令行
            {
                OpenGameToolByStart(msg.gameToolInfo);
            }
            if (msg.openType==3) //读注册表
            {
                OpenGameToolByReg(msg.gameToolInfo);
            }
            return;
        }

        private void OpenGameToolByStart(OpenGameTool msg)
        {
            try
            {
                // path is lowercased so tool names match regardless of case. An unknown name
                // starts nothing but still logs finish. A null path throws here and is caught.
                var lowName = msg.path.ToLower();
                if (lowName=="gamebooster")
                {
                    OpenAccelerator(msg.context);
                }else if(lowName=="deltaforcemap")
                {
                    DeltaForce.Launcher.Start(context:msg.context);
                }else if(lowName=="lolhextech")
                {
                    LoLHextech.Launcher.Start(context:msg.context);
                }
                else if (lowName == "wzwxq")
                {
                    Wzwxq.Launcher.Start(context: msg.context);
                }

                LogHelper.LogInfo($"OpenGameToolByStart finish, id:{msg.id}, path:{msg.path}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Looks up the exe path in one registry view. It opens the hive, opens the subkey
        /// read-only, and reads the named value or the default value. It then strips surrounding
        /// whitespace and quotes, appends sExeName if set, and requires the file to exist. Every
        /// miss returns null instead of throwing, so the caller can retry with another view.
        /// </summary>
        private string? QueryRegKeyByView(RegistryView regView, GameRegInfo reg)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(reg.sRegPath))
                    return null;

                using var baseKey = RegistryKey.OpenBaseKey(reg.eRegTopNode, regView);
                using var subKey = baseKey.OpenSubKey(reg.sRegPath, writable: false);
                if (subKey == null)
                    return null;

                object? value;
                if (string.IsNullOrWhiteSpace(reg.sRegKey))
                    value = subKey.GetValue(string.Empty);
                else
                    value = subKey.GetValue(reg.sRegKey);

                if (value == null)
                    return null;

                // Trims run in this order: whitespace, then double quotes, then single quotes. A
                // stored value of "C:\Games\X" with its quotes and a trailing space becomes
                // C:\Games\X.
                var strValue = value.ToString()?.Trim().Trim('"').Trim('\'');
                if (string.IsNullOrWhiteSpace(strValue))
                    return null;

                // 如果配置了 exe 名，则拼接成完整路径
                if (!string.IsNullOrWhiteSpace(reg.sExeName))
                    strValue = Path.Combine(strValue, reg.sExeName);

                if (!File.Exists(strValue))
                    return null;

                return strValue!;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"[DetectInfo] query {regView} error: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// context holds a GameRegInfo as JSON. The 64-bit registry view is tried before the 32-bit
        /// one, since an install may be recorded under either. If no existing exe is found, or it
        /// fails to start, msg.path is shell-started as a fallback. Invalid JSON throws into the
        /// catch, so in that case the fallback is skipped.
        /// </summary>
        private void OpenGameToolByReg(OpenGameTool msg)
        {
            try
            {
                string? exePath = null;
                if (!string.IsNullOrWhiteSpace(msg.context))
                {
                    var reg = JsonSerializer.Deserialize<GameRegInfo>(msg.context);

                    if (reg != null)
                    {
                        exePath = QueryRegKeyByView(RegistryView.Registry64, reg);
                        if (string.IsNullOrWhiteSpace(exePath))
                            exePath = QueryRegKeyByView(RegistryView.Registry32, reg);
                    }
                }

                // started remains false when no registry path was found, which is what lets the
                // msg.path fallback run.
                var started = false;
                if (!string.IsNullOrWhiteSpace(exePath))
                    started = StartExe(exePath);
                
                if (!started && !string.IsNullOrWhiteSpace(msg.path))
                {
                    var psi = new ProcessStartInfo
                    {
                        FileName = msg.path,
                        UseShellExecute = true
                    };
                    Process.Start(psi);
                }

                LogHelper.LogInfo($"OpenGameTool finish, id:{msg.id}, path:{msg.path}, context:{msg.context}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"OpenGameTool error: {ex}");
            }
        }

        /// <summary>
        /// Normalizes the path to an absolute form and checks that it exists again. It then starts
        /// the exe through the shell with the exe's own folder as the working directory, so files
        /// it opens by relative path resolve there. It returns false on any failure so the caller
        /// falls back to msg.path.
        /// </summary>
        private bool StartExe(string exePath)
        {
            try
            {
                exePath = Path.GetFullPath(exePath);
                if (!File.Exists(exePath))
                {
                    LogHelper.LogError("Executable not found: " + exePath);
                    return false;
                }

                var workDir = Path.GetDirectoryName(exePath);

                var psi = new ProcessStartInfo
                {
                    FileName = exePath,
                    WorkingDirectory = workDir ?? string.Empty,
                    UseShellExecute = true
                };

                Process.Start(psi);
                LogHelper.LogInfo("Start exe success: " + exePath);
                
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Start exe failed, path:" + exePath + ", error:" + ex.Message);
                return false;
            }
        }
    }
}
