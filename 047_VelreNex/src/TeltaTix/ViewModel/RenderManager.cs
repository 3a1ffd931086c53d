/*
 * Keeps one media render per AdvType name, created on first request, and shuts the process down
 * once all of them stay idle. The first access to Instance builds the singleton through Lazy,
 * which also initializes MmfManager. After StartCheckKill, a one-second timer counts consecutive
 * idle ticks. Fifteen in a row dispose every render and MmfManager, then shut the application down
 * on the UI thread.
 */
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;

namespace TeltaTix.ViewModel
{
    internal class RenderManager
    {
        private System.Timers.Timer _killTimer;
        private const int killMaxCount = 15;
        private int _killCount = 0;
        internal static RenderManager Instance
        {
            get
            {
                return lazeVM.Value;
            }
        }

        Dictionary<string, TeltaTix.RenderCtrl.MediaRenderBase> RenderDict = new Dictionary<string, TeltaTix.RenderCtrl.MediaRenderBase>();

        internal RenderManager()
        {
            // The timer starts disabled; only StartCheckKill starts it.
            _killTimer = new System.Timers.Timer(1000);
            _killTimer.Elapsed += _killTimer_Elapsed;

            // 启动Mmf
            MmfManager.Instance.Init();
        }
        /// <summary>
        /// Elapsed runs on a thread-pool thread. Any tick where a render is still busy resets the
        /// count, so exiting needs 15 idle ticks in a row, about 15 seconds.
        /// </summary>
        private async void _killTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (CheckFinish())
                {
                    _killCount++;
                    if (_killCount >= killMaxCount)
                    {
                        _killTimer.Stop();
                        _killTimer.Enabled = false;
                        Dispose();
                        LogUtils.Log("MediaPlayerMmf", "清理数据，准备退出");
                        // Environment.Exit after Shutdown ends the process regardless of any
                        // threads still running.
                        await Task.Delay(50);
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            LogUtils.Log("MediaPlayerMmf", "没有广告播放了，程序退出中");
                            System.Windows.Application.Current.Shutdown();
                            Environment.Exit(0);
                        });
                    }
                }
                else
                {
                    _killCount = 0;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", ex.ToString());
            }
        }
        /// <summary>
        /// Every name maps to a MediaPlayerRender. A null name throws ArgumentNullException, which
        /// the callers in BussinessProxy catch and log.
        /// </summary>
        public TeltaTix.RenderCtrl.MediaRenderBase GetRenderByName(string name)
        {
            if (!RenderDict.ContainsKey(name))
            {
                RenderDict.Add(name, new RenderCtrl.MediaPlayerRender());
            }
            return RenderDict[name];
        }
        public void StartCheckKill()
        {
            _killCount = 0;
            _killTimer.Stop();
            _killTimer.Start();
        }

        /// <summary>
        /// With no renders at all this returns true, so an empty dictionary also counts as idle.
        /// </summary>
        private bool CheckFinish()
        {
            foreach (var item in RenderDict)
            {
                if (item.Value.GetPlayState()) return false;
            }
            return true;
        }
        private void Dispose()
        {
            try
            {
                foreach (var item in RenderDict)
                {
                    item.Value.Dispose();
                }
                MmfManager.Instance.Dispose();
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", ex.ToString());
            }
        }

        /// <summary>
        /// Reads an integer from the DebugOption section of a local profile file, passing -9999 as
        /// the default; an exception yields 0.
        /// </summary>
        private uint GetDebugValue(string optionName)
        {
            try
            {
                return Win32.GetPrivateProfileInt("DebugOption", optionName, -9999, "C:\\huyatest1111.test");
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", string.Format("exception=>{0}", ex));
            }

            return 0;
        }

        /// <summary>
        /// Reads up to 1024 characters from the same section; a missing key or any exception yields
        /// an empty string.
        /// </summary>
        public string GetDebugString(string optionName)
        {
            try
            {
                System.Text.StringBuilder text = new System.Text.StringBuilder(1024);
                Win32.GetPrivateProfileString("DebugOption", optionName, "", text, 1024, "C:\\huyatest1111.test");

                return text.ToString();
            }
            catch { }

            return "";
        }

        /// <summary>
        /// Lazy uses its default thread-safe mode, so concurrent first accesses build only one
        /// instance.
        /// </summary>
        private static readonly Lazy<RenderManager> lazeVM = new Lazy<RenderManager>(() => new RenderManager());
    }
}
