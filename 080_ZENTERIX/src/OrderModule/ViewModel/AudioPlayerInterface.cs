/*
 * Drives an external audio player program from this process. play serializes the player settings
 * to Base64, starts the program with that as its argument, and waits for it on a thread-pool
 * thread. Registered listeners are told (context, isStopped) when playback starts and stops. One
 * player process at a time is tracked in a shared static field, and starting a new one kills the
 * previous one. stop kills that process when its context matches the last played one or is the
 * default.
 */
using BelvaTra;
using QuaviLix;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Wup.Jce;

namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// 独立播放器播放语音器调用接口类
    /// </summary>
    public class AudioPlayerInterface
    {
        private static AudioPlayerInterface ins = null;

        /// <summary>
        /// The most recently started player process, shared by every play and stop call; play
        /// replaces it while holding objlock.
        /// </summary>
        private static Process _process = null;
        private static object objlock = new object();
        private static object objLockInstance = new object();
        /// <summary>
        /// Context of the latest play call; stop compares its argument against it before killing
        /// the process.
        /// </summary>
        private long lContext = 0;
        private string _sFilePath = "";

        private object objLockPalyStateAct = new object();

        private AudioPlayerInterface()
        {
            try
            {
                
                // The player program is looked up beside the current process's executable; if this
                // throws, the path stays empty and play's Process.Start fails inside its catch.
                var procModule = Process.GetCurrentProcess().MainModule;
                if (procModule != null)
                {
                    var dir = Path.GetDirectoryName(procModule.FileName);
                    this._sFilePath = Path.Combine(dir, "ZenterixAudioPlayer.exe");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public static AudioPlayerInterface Instance()
        {
            if (ins == null)
                lock (objLockInstance)
                {
                    // Second check inside the lock stops two threads that both passed the outer
                    // check from creating two instances.
                    if (ins == null)
                    {
                        ins = new AudioPlayerInterface();
                    }
                }

            return ins;
        }

        private System.Action<long, bool> actPlayState { get; set; } = null;

        private void setPlayerState(long context, bool bIsStop)
        {
            try
            {
                lock (objLockPalyStateAct)
                {
                    actPlayState?.Invoke(context, bIsStop);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 添加状态改变监听方法
        /// </summary>
        /// <param name="action"></param>
        public void AddPlayStateAction(System.Action<long, bool> action)
        {
            try
            {
                lock (objLockPalyStateAct)
                {
                    // Delegate combination: adding the same action twice makes it run twice per
                    // notification, and each removal drops one occurrence.
                    actPlayState = actPlayState + action;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 移除状态改变监听方法
        /// </summary>
        /// <param name="action"></param>
        public void RemovePalyStateAction(System.Action<long, bool> action)
        {
            try
            {
                lock (objLockPalyStateAct)
                {
                    actPlayState = actPlayState - action;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public void stop(long context = 0xffffffff)
        {
            try
            {
                // The default 0xffffffff kills whatever is playing; a specific context such as 5
                // while lContext is 7 kills nothing, yet listeners still receive (5, true).
                if (context == lContext || 0xffffffff == context)
                {
                    if (_process != null && !_process.HasExited)
                    {
                        _process.Kill();
                    }
                }

                if (context != 0xffffffff)
                {
                    setPlayerState(context, true);
                }
                else
                {
                    // The default context is replaced by lContext so listeners see which playback
                    // was stopped.
                    setPlayerState(lContext, true);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 播放文件
        /// </summary>
        /// <param name="url"></param>
        public void play(string url, long context, int lEndTime = 0)
        {
            // Runs on a pool thread so the caller is not blocked while the player runs.
            System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
            {
                Process proc = null;
                lock (objlock)
                {
                    try
                    {
                        // Killing before starting, inside the lock, keeps one tracked player
                        // process at a time.
                        if (_process != null && !_process.HasExited)
                        {
                            _process.Kill();
                        }
                        this.lContext = context;
                        var base64 = ConvertToBase64(new StartArgs
                        {
                            iHyAudioClientType = (int)HyAudioClientType.ENUM_CLIENT_DOWN,
                            iVolume = 100,
                            sUrl = url
                        });
                        _process = Process.Start(_sFilePath, base64);
                        proc = _process;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }

                // Uses the process this call started, even if a later play call has since
                // replaced _process.
                if (proc != null && !proc.HasExited)
                {
                    setPlayerState(context, false);
                    // With lEndTime 0 the wait is 268435455 ms and the process is never killed
                    // here; with lEndTime 3000 a player still running after 3000 ms is killed.
                    if (!proc.WaitForExit(lEndTime == 0 ? 268435455 : lEndTime) && lEndTime != 0 && !proc.HasExited)
                    {
                        proc.Kill();
                    }
                }
                // Reported as stopped even if the process failed to start.
                setPlayerState(context, true);
            });
        }

        /// <summary>
        /// Calls a public WriteTo method, found by reflection, on the object to fill a
        /// JceOutputStream, then Base64-encodes the bytes; without WriteTo the empty stream is
        /// encoded, and on any exception null is returned.
        /// </summary>
        public static string ConvertToBase64<T>(T rsp)
        {
            string base64 = null;
            try
            {
                MethodInfo methodInfo = rsp.GetType().GetMethod("WriteTo");
                var _Os = new JceOutputStream();
                if (methodInfo == null)
                {
                }
                else
                {
                    methodInfo.Invoke(rsp, new object[] { _Os });
                }

                base64 = System.Convert.ToBase64String(_Os.toByteArray());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return base64;
        }
    }
}
