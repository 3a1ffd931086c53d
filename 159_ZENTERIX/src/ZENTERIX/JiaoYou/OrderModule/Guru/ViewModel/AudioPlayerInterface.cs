/*
 * Launches an external audio player program found in the running program's folder, with one
 * playback at a time, and tells subscribers when playback starts and stops. A double-checked lock
 * creates the single shared instance. play kills any running player on a pool thread, starts a new
 * one with Base64-encoded start arguments, then waits for it to exit. stop kills the player by
 * context. The shared _process and lContext tie stop calls to the latest play.
 */
using System;
using System.Windows.Forms;
using System.Threading;
namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    public class AudioPlayerInterface
    {
        private static AudioPlayerInterface ins = null;

        private static System.Diagnostics.Process _process = null;
        private static  object objlock = new object();
        private long lContext;
        private string _sFilePath = "";
        private static  object objLockInstance = new object();
        private object objLockPalyStateAct = new object();
        private AudioPlayerInterface()
        {
            try
            {
                var sFilePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                var pos = sFilePath.LastIndexOf('\\');
                var sTemp = sFilePath.Substring(0, pos);
                // The program's directory is kept and the player name appended, e.g.
                // C:\App\Main.exe gives C:\App\ZenterixAudioPlayer.exe; on failure the path stays
                // empty.
                _sFilePath = sTemp.Substring(0, pos) + "\\ZenterixAudioPlayer.exe";
            }
            catch { }
        }

        public static AudioPlayerInterface Instance()
        {
            if (ins == null)
            {
                lock (objLockInstance)
                {
                    if (ins == null)
                        ins = new AudioPlayerInterface();
                }
            }
            return ins;
        }
        /// <summary>
        /// Subscribers receive (context, bIsStop): false when a player has started, true when
        /// playback ends or is stopped.
        /// </summary>
        private System.Action<long, bool> actPlayState { get; set; }
        private void setPlayerState(long context, bool bIsStop)
        {
            try
            {
                lock (objLockPalyStateAct)
                {
                    // Callbacks run while the lock is held, so adding or removing a subscriber
                    // waits for them; their exceptions are swallowed.
                    if (null != actPlayState) actPlayState(context, bIsStop);
                }
            }
            catch { }
        }

        public void AddPlayStateAction(System.Action<long, bool> action)
        {
            try
            {
                lock (objLockPalyStateAct)
                { 
                    actPlayState += action ; 
                }
            }
            catch { }
        }

        public void RemovePalyStateAction(System.Action<long, bool> action)
        {
            try
            {
                lock (objLockPalyStateAct)
                {
                    actPlayState -= action;
                }
            }
            catch { }
        }

        /// <summary>
        /// The default 0xFFFFFFFF works as a wildcard: the running player is killed whatever its
        /// context, and the stop notice carries the current lContext.
        /// </summary>
        public void stop(long context = 0xFFFFFFFF)
        {
            try
            {
                // A specific context kills the player only if it matches the latest play, but its
                // stop notice is sent either way.
                if (context == lContext || context == 0xFFFFFFFF)
                {
                    if (_process != null && !_process.HasExited)
                        _process.Kill();
                }

                if (context != 0xFFFFFFFF)
                {
                    setPlayerState(context, true);
                }
                else
                {
                    setPlayerState(lContext, true);
                }
            }
            catch { }
        }
        public void play(string url, long context, int lEndTime = 0)
        {
            // play returns at once, and its notices are raised on the pool thread.
            System.Threading.ThreadPool.QueueUserWorkItem((obj)=>
            { 
                System.Diagnostics.Process proc = null;
                lock (objlock)
                {
                    
                    try
                    {
                        // Killing the old player and starting the new one both happen under
                        // objlock, so concurrent play calls replace each other one at a time.
                        if (_process != null && !_process.HasExited)
                            _process.Kill();
                        lContext = context;
                        var args = new QuaviLix.StartArgs();
                        args.iHyAudioClientType = 0;
                        args.iVolume = 100;
                        args.sUrl = url;
                        string arg = ConvertToBase64(args);
                        _process = System.Diagnostics.Process.Start(_sFilePath, arg);
                        proc = _process;
                    }

                    catch(Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
                if (proc != null && !proc.HasExited)
                {
                    setPlayerState(context, false);
                    // With lEndTime 0 the wait is 0xFFFFFFF ms (about 74.5 hours) and the player
                    // is not killed here; e.g. lEndTime 5000 kills it after five seconds.
                    if (!proc.WaitForExit(lEndTime == 0 ? (int)0xFFFFFFF : lEndTime) && lEndTime != 0 && !proc.HasExited)
                    {
                        proc.Kill();
                    }
                }
                // Sent even when the launch failed, so each play still ends with a stop notice.
                setPlayerState(context, true);
            }); 
        }

        /// <summary>
        /// Uses reflection to call the object's WriteTo on a JceOutputStream and Base64-encodes the
        /// bytes; any exception returns null.
        /// </summary>
        public static string ConvertToBase64<T>(T rsp)
        {
            string sResult = null;
            try
            {
                var writeTo = rsp.GetType().GetMethod("WriteTo");
                var os = new Wup.Jce.JceOutputStream();
                if (writeTo != null)
                    writeTo.Invoke(rsp, new object[] { os });
                sResult = System.Convert.ToBase64String(os.toByteArray());
            }
            catch { }
            return sResult;
        }
    }
}
