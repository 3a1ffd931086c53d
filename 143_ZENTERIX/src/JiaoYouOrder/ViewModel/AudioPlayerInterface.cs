/*
 * Launches an external audio player process for one playback context at a time and reports play
 * and stop states on the message bus. play hands the work to a thread-pool item that, under a
 * shared lock, kills any running player, records the context and starts the executable with a
 * Base64 argument. stop kills that process when the context matches. Each queued play ends with a
 * stopped event for its context.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Newtonsoft.Json;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    public class AudioPlayerInterface
    {
        /// <summary>
        /// Lazily created singleton returned by Instance, since the constructor is private.
        /// </summary>
        static AudioPlayerInterface ins = null;
        private long lContext = 0;
        static Process _process = null;
        /// <summary>
        /// Serializes the kill-and-start step in play, so two queued plays cannot both start a
        /// player at once.
        /// </summary>
        static Object objlock = new object();
        private string _sFilePath = "";

        private AudioPlayerInterface() {
            // Builds the player path from the running executable's folder: for example,
            // C:\App\Host.exe gives C:\App\Teammate\ZenterixAudioPlayer.exe.
            String fp = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            int lastIndex = fp.LastIndexOf('\\');
            String sPrePath = fp.Substring(0 ,lastIndex);
            sPrePath = sPrePath.Substring(0, lastIndex);
            _sFilePath = sPrePath + "\\Teammate\\ZenterixAudioPlayer.exe";
        }

        ~AudioPlayerInterface() { }

        public static AudioPlayerInterface Instance()
        {
            if (ins == null)
            {
                ins = new AudioPlayerInterface();
            }
            return ins;
        }

        private void setPlayerState(long context, bool bIsStop) {
            Impl.SendMessage(new CmdAudioPlayerStateEvent { lContext = context, bIsStop = bIsStop });
        }

        /// <summary>
        /// 0xffffffff means any context and always kills the current player; any other value kills
        /// it only when it equals the last started context. A stopped event is sent either way.
        /// </summary>
        public void stop(long context = 0xffffffff)
        {
            if (context == lContext || context == 0xffffffff) {
                if (_process != null && !_process.HasExited)
                {
                    _process.Kill();
                }
            }

            if (context != 0xffffffff)
            {
                setPlayerState(context, true);
            }
            else {
                setPlayerState(lContext, true);
            }
        }

        /// <summary>
        /// Serializes the object by calling its WriteTo method through reflection. With no such
        /// method the empty stream is encoded, and any exception yields null.
        /// </summary>
        public static String ConvertToBase64<T>(T rsp) {
            String ret = null;
            try
            {
                var method = rsp.GetType().GetMethod("WriteTo");

                Wup.Jce.JceOutputStream jos = new Wup.Jce.JceOutputStream();

                if (method != null)
                    method.Invoke(rsp, new object[] { jos });

                ret = System.Convert.ToBase64String(jos.toByteArray());
            }
            catch
            {
            }

            return ret;
        }
        
        public void play(string url,long context, int lEndTime = 0)
        {
            ThreadPool.QueueUserWorkItem(obj =>
            {
                Process proc = null;
                lock (objlock)
                {
                    try
                    {
                        if (_process != null && !_process.HasExited)
                        {
                            _process.Kill();
                        }
                        // Recorded before the start so that stop can match this context.
                        lContext = context;
                        String sArg2 = ConvertToBase64<QuaviLix.StartArgs>(new QuaviLix.StartArgs { iHyAudioClientType = 0, iVolume = 100, sUrl = url });
                        
                        _process = Process.Start(_sFilePath, sArg2);
                        proc = _process;
                    }
                    catch (Exception e)
                    {
                         Console.WriteLine(e);
                    }
                }

                // Runs outside the lock, so a later play can kill this process while this item is
                // still waiting on it.
                if (proc != null && !proc.HasExited)
                {
                    setPlayerState(context, false);
                    // A zero lEndTime waits 268435455 ms and never kills the player; a value of
                    // 5000 kills it if it is still running after five seconds.
                    if (!proc.WaitForExit(lEndTime == 0 ? 268435455 : lEndTime) && lEndTime != 0 && !proc.HasExited)
                    {
                        proc.Kill();
                    }
                }
                // Also reached when the start failed or a later play killed this process, so every
                // queued play ends with one stopped event.
                setPlayerState(context, true);
            });
        }
    }
}
