/*
 * Receives the player view's callback notifications and turns them into .NET events, passing most
 * values straight to subscribers. It also keeps a little state. The last total time and played
 * time are stored so that every progress event carries both. The last render area size is kept,
 * and flags are set by the pipe connect, pipe broken and H265 support notifications.
 */
using TeldaVio.MediaPlay;
using static TeldaVio.VALRIZAPlayerView;
using System;
using System.Windows;

namespace TeldaVio.MediaPlay
{
    public class HyPlayerKitEvent : IHYMPlayerViewEventCallback
    {
        public Size sVideoArea;
        public bool bProcessExits;
        public bool bSupportH264;
        private int _duration;
        private int _progress;
        public bool pipeContect;
        public event Action<int> PlayEventNotice;
        public event Action<int> PlayStateNotice;
        public event Action<int> PlayPlayBufferingNotice;
        public event Action<int, int> PlayErrorNotice;
        public event Action<int, int> PlayProgressNotice;
        public event Action<int, int> PlayVideoAreaNotice;

        public void onPlayEventNoticeCallback(int playEvent)
        {
            //播放事件
            PlayEventNotice?.Invoke(playEvent);
        }
        public void onStreamStateNotify(int state, int code)
        {

        }
        /// <summary>
        /// A broken pipe clears both flags, while onPipeConnectedNotify sets only pipeContect back,
        /// so bProcessExits stays false after a reconnect.
        /// </summary>
        public void onPipeBrokenNotify()
        {
            pipeContect = false;
            bProcessExits = false;
        }
        public void onPlayerIsSupportH265Notify(int iSwitch)
        {
            // Only the exact value 1 sets the flag; any other value, such as 0 or 2, clears it.
            bSupportH264 = iSwitch == 1;
        }
        public void onPlayVideoAreaInfo(int w, int h)
        {
            //渲染的区域
            sVideoArea.Width = w;
            sVideoArea.Height = h;
            PlayVideoAreaNotice?.Invoke(w, h);
        }
        public void onVodPlayStateChange(int state)
        {
            //播放状态
            PlayStateNotice?.Invoke(state);
        }
        public void onVodPlayError(int errorCode, int statusCode)
        {
            PlayErrorNotice?.Invoke(errorCode, statusCode);
        }
        public void onVodPlayBufferingChange(int persent)
        {
            PlayPlayBufferingNotice?.Invoke(persent);
        }
        public void onVodPlayTotalTime(int totalTime)
        {
            //当前音频或者视频的总时长
            _duration = totalTime;
            // Until a played time arrives, _progress is still 0, so the first event here is (0,
            // totalTime).
            PlayProgressNotice?.Invoke(_progress, _duration);
        }
        public void onVodPlayPlayedTimeChange(int playedTime)
        {
            _progress = playedTime;
            // Reuses the stored total, which is 0 if onVodPlayTotalTime has not been called yet.
            PlayProgressNotice?.Invoke(_progress, _duration);
        }
        public void onPipeConnectedNotify()
        {
            pipeContect = true;
        }
    }
}
