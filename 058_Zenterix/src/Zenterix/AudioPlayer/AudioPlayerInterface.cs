/*
 * Wraps the native easyaudioplayer.dll through P/Invoke in a singleton that plays a single URL
 * stream and then ends the whole process. The static instance calls the native Init once, when it
 * is first created. play creates a native player, sets its volume, hooks up logging, opens the URL
 * and starts playback. It then queues a thread-pool loop that polls for the end of the stream.
 * stop halts and shuts down the stream and then kills the current process. Completion and any
 * failure to open or play therefore all end the program.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Zenterix.AudioPlayer
{
    public class AudioPlayerInterface
    {
        /// <summary>
        /// The instance is built eagerly, so the constructor, and with it the native Init, runs
        /// once when the class is first used.
        /// </summary>
        private static AudioPlayerInterface ins = new AudioPlayerInterface();
        /// <summary>
        /// Holds the id of the current native player, with 0 meaning none. play resets it, stop
        /// clears it, and the polling loop treats 0 as a signal to quit.
        /// </summary>
        private ulong _lPlayerId;
        public delegate void EasyAudioPlayer_LogCallback(IntPtr utf8_text, int utf8_text_len, IntPtr user_data);

        // 初始化
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_Init();

        // 反初始化
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void EasyAudioPlayer_Uninit();

        // 设置日志回调
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void EasyAudioPlayer_SetLogCallback(EasyAudioPlayer_LogCallback log_callback,
            IntPtr user_data);

        // 创建播放器
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_Create(ref ulong player_id);

        // 释放播放器
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern void EasyAudioPlayer_Release(ulong player_id);

        // 从URL打开
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_OpenStreamFromURL(ulong player_id, char[] utf8_url, int utf8_url_len,
            // character[] UTF-8格式的URL字符串
            long timeout_ms, ref ulong duration);

        //从本地文件打开, 仅支持wav格式的文件
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_OpenStreamFromFile(ulong player_id, char[] utf8_filename,
            int utf8_filename_len,
            // character[] UTF-8格式的文件名
            long timeout_ms, ref ulong duration);

        //关闭音频流
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_Shutdown(ulong player_id);

        // 播放控制
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_Play(ulong player_id,
            ulong start_position); // ms为单位 设置播放起始位置, 若设置为0表示从起始位置播放

        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_Pause(ulong player_id);

        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_Continue(ulong player_id);

        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_Stop(ulong player_id);

        // 播放状态
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_IsError(ulong player_id);

        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_IsFinish(ulong player_id);

        // 播放进度
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_GetCurrentPosition(ulong player_id, ref ulong current_position);

        //调节播放器音量
        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_GetStreamVolume(ulong player_id, ref double volume); // 打开的时候传0~1的值

        [DllImport("easyaudioplayer.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool EasyAudioPlayer_SetStreamVolume(ulong player_id, double volume); // 打开的时候传0~1的值

        private void init()
        {
            EasyAudioPlayer_Init();
        }

        private void unInit()
        {
            EasyAudioPlayer_Uninit();
        }

        private AudioPlayerInterface()
        {
            init();
        }

        ~AudioPlayerInterface()
        {
        }

        public static AudioPlayerInterface Instance()
        {
            return ins;
        }

        /// <summary>
        /// The default uint.MaxValue (4294967295) means whichever player is current. A non-matching
        /// id skips the native stop and shutdown but still clears _lPlayerId. The process is killed
        /// in every case, even when no player exists.
        /// </summary>
        public void stop(ulong id = uint.MaxValue)
        {
            if (_lPlayerId != 0)
            {
                if (id == _lPlayerId || id == uint.MaxValue)
                {
                    // 停止播放
                    EasyAudioPlayer_Stop(_lPlayerId);
                    // 关闭流
                    EasyAudioPlayer_Shutdown(_lPlayerId);
                }

                _lPlayerId = 0;
            }

            // Killing the process ends execution here. After a failed open or play, the return in
            // play is never reached.
            Process.GetCurrentProcess().Kill();
        }

        public ulong play(string url, int iVolume)
        {
            ulong duration = 0;
            //将url转换为单字符流
            var utf8_url = Encoding.Default.GetChars(Encoding.UTF8.GetBytes(url.ToCharArray()));
            // Cleared before Create, so a failed Create leaves 0 as the return value.
            _lPlayerId = 0;
            if (EasyAudioPlayer_Create(ref _lPlayerId))
            {
                // Scales a percentage into the 0–1 range: for example, 75 becomes 0.75.
                EasyAudioPlayer_SetStreamVolume(_lPlayerId, iVolume / 100f);
                // Passing the static field keeps the delegate referenced for as long as the class
                // is loaded, while native code holds it.
                EasyAudioPlayer_SetLogCallback(lpCallBack, IntPtr.Zero);
                // The stream must open within 1500 ms. Otherwise the player is stopped, which ends
                // the process.
                if (EasyAudioPlayer_OpenStreamFromURL(_lPlayerId, utf8_url, utf8_url.Length, 1500, ref duration))
                {
                    if (EasyAudioPlayer_Play(_lPlayerId, 0))
                    {
                        // The id is passed as state, so the loop tests the player it started even
                        // if _lPlayerId changes. The loop exits once the native side reports that
                        // the stream has finished, or once _lPlayerId has been cleared.
                        ThreadPool.QueueUserWorkItem(obj =>
                        {
                            while (true)
                            {
                                //非常规退出或者完成status 播放完成
                                if (EasyAudioPlayer_IsFinish((ulong) obj) || _lPlayerId == 0)
                                {
                                    stop((ulong) obj);
                                    break;
                                }

                                // Polls about every 5 ms.
                                Thread.Sleep(5);
                            }
                        }, _lPlayerId);
                    }
                    else
                    {
                        stop(_lPlayerId);
                    }
                }
                else
                {
                    stop(_lPlayerId);
                }
            }

            // Returns 0 when Create fails.
            return _lPlayerId;
        }

        /// <summary>
        /// Reads the native text as an ANSI string up to its terminating null. The length argument
        /// is not used.
        /// </summary>
        public static void CallBackFunction(IntPtr utf8_text, int utf8_text_len, IntPtr user_data)
        {
            LogHelper.LogInfo(Marshal.PtrToStringAnsi(utf8_text));
        }

        private static EasyAudioPlayer_LogCallback lpCallBack = CallBackFunction;
    }
}
