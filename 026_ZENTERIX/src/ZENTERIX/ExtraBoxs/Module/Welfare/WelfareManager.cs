/*
 * Loads a separate welfare plug-in DLL when it is first needed, then forwards UI creation and
 * live-start events to it. The DLL path is resolved as follows: in debug mode, a fixed build
 * folder outside the app; otherwise the package path from FileHelper; failing that, the app base
 * directory. Both public methods start the load on TaskService.OneTask when no plug-in is held
 * yet. The loaded plug-in is kept under a lock, and each load also hands it an advertising plug-in
 * under "WelfareProxy". If loading fails, both methods return silently; the error has already been
 * logged.
 */
using Zenterix.ExtraBoxs.Module.Welfare.Helper;
using VelreNex.WelriVo;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.Welfare
{
    public class WelfareManager
    {
        /// <summary>
        /// Once this holds a non-empty path, path resolution is skipped. Setting it before the
        /// first load therefore decides which DLL is loaded.
        /// </summary>
        public string WelfareCenterPath { get; set; } = "";

        private const string WelfareCenterDllName = "CalroLia.dll";
        private static readonly Lazy<WelfareManager> Lazy = new Lazy<WelfareManager>(() => new WelfareManager());
        /// <summary>
        /// Selects the debug path in GetWelfareCenterDll. IsDebug exposes it read-only.
        /// </summary>
        private bool _isDebug;
        private IModulePlugin _welfarePlugin;

        /// <summary>
        /// Guards the null check and the assignment of _welfarePlugin, so only one LoadPlugin
        /// result is stored.
        /// </summary>
        private readonly object _pluginLock = new object();

        public static WelfareManager Instance => Lazy.Value;

        public bool IsDebug => _isDebug;
        
        /// <summary>
        /// Returns "" if an exception is thrown. When FileHelper returns "", the fallback is
        /// "&lt;BaseDirectory&gt;\CalroLia.dll"; the existence of that file is not checked here.
        /// </summary>
        private string GetWelfareCenterDll()
        {
            string plugin = "";
            try
            {
                if (_isDebug)
                {
                    plugin = GetDebugWelfareDll();
                }
                else
                {
                    string path = FileHelper.Instance.GetPackageDllPath(WelfareCenterDllName);
                    if (string.IsNullOrEmpty(path))
                    {
                        if (AppDomain.CurrentDomain.BaseDirectory != null)
                        {
                            plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WelfareCenterDllName);
                        }
                    }
                    else
                    {
                        plugin = path;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return plugin;
        }

        private string GetDebugWelfareDll()
        {
            string plugin = "";
            if (AppDomain.CurrentDomain.BaseDirectory != null)
            {       
                //这边引用的是一个上层目录外的目录，具体业务不一样可以自行修改此处，
                //因为无穷尽的文件夹改动有时候会导致出问题，所以这边强制写死成这个目录作为测试目录
                string welfareCenterDllDir = AppDomain.CurrentDomain.BaseDirectory;
                // BaseDirectory normally ends with a separator, so the first call only strips that
                // separator. For example, "D:\a\b\c\d\" becomes "D:\a\b\c\d", then "D:\a\b\c",
                // then "D:\a\b", then "D:\a". The path finally becomes
                // "D:\a\ZenterixWATest\bin\x86\Debug\netcoreapp3.1\CalroLia.dll".
                welfareCenterDllDir = Path.GetDirectoryName(welfareCenterDllDir);
                welfareCenterDllDir = Path.GetDirectoryName(welfareCenterDllDir);
                welfareCenterDllDir = Path.GetDirectoryName(welfareCenterDllDir);
                welfareCenterDllDir = Path.GetDirectoryName(welfareCenterDllDir);
                welfareCenterDllDir = Path.Combine(welfareCenterDllDir, "ZenterixWATest", 
                                                   "bin", "x86", "Debug", "netcoreapp3.1", 
                                                   WelfareCenterDllName);
                plugin = welfareCenterDllDir;
            }
            return plugin;
        }
        private void LoadWelfareModule()
        {
            try
            {
                // The path is resolved once and then reused on later calls.
                if(string.IsNullOrEmpty(WelfareCenterPath))
                {
                    WelfareCenterPath = GetWelfareCenterDll();
                }
                if(string.IsNullOrEmpty(WelfareCenterPath))
                {
                    LogHelper.LogError("CalroLia.dll load error! dll path is empty.");
                    return;
                }
                lock (_pluginLock)
                {
                    // The "WelfareProxy" step below runs on every call while a plug-in is held,
                    // even when it was loaded earlier.
                    if (_welfarePlugin == null) _welfarePlugin = PluginService.Instance.LoadPlugin(WelfareCenterPath);
                }
                // The ad module answers the video box's TreasureBoxVideoReq.
                _welfarePlugin?.SetBusData(new Dictionary<string, object>
                {
                    { "WelfareProxy", PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll") }
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message ?? "");
            }
        }

        /// <summary>
        /// 加载宝箱福利册独立模块
        /// </summary>
        public async void LoadTreasureBoxView(Grid gr)
        {
            try
            {
                // The null check is outside the lock, so two callers can both start a load; the
                // load checks again inside the lock and keeps the first result.
                if (_welfarePlugin == null)
                {
                    // On the TaskService.OneTask scheduler, loading keeps the file and plug-in
                    // work off the caller. After the await, the method resumes on the caller's
                    // synchronization context, if there is one, before touching gr.
                    await Task.Factory.StartNew(LoadWelfareModule, CancellationToken.None,
                                                TaskCreationOptions.None, TaskService.OneTask);
                }

                if (_welfarePlugin == null) return;
                // The value is null, so the request is carried by the key alone.
                var cfg = new Dictionary<string, object>
                {
                    { "HYWelfareWndEntrance", null }
                };
                // Passes gr.Children as the parent collection. The returned element is ignored.
                _welfarePlugin.CreateElement(gr.Children, cfg);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message ?? "");
            }
        }

        public async void OnBeginLivingToWelfareModule(BeginLiving beginLiving)
        {
            try
            {
                if (_welfarePlugin == null)
                {
                    await Task.Factory.StartNew(LoadWelfareModule, CancellationToken.None,
                                                TaskCreationOptions.None, TaskService.OneTask);
                }

                if (_welfarePlugin == null) return;
                // Keys the event by the type's namespace-qualified name, the same naming that
                // AllRegisters uses.
                var dic = new Dictionary<string, object>
                {
                    { typeof(BeginLiving).ToString(), beginLiving }
                };
                // The data goes to the plug-in before the button is updated, so if this call
                // throws, the treasure-box button state stays unchanged.
                _welfarePlugin.SetBusData(dic);
                // The plug-in's box entrance stands in the button panel while it serves a room.
                MoreButton.ViewModel.ExtraBtnsMgrModel.Instance.ShowExtraButton((int)MoreButton.ExtraBtnsType.kExtraTreasureBox, beginLiving.bEnter, "宝箱");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message ?? "");
            }
        }
    }
}
