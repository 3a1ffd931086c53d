// Stand-in for the native video player control (HYPlayer.HYMPlayerView and its callback
// interface), which ElleRia wraps around the player SDK that is not in the code. There is no
// player here: the control accepts every call and keeps its state, and the SDK's callbacks are
// never raised, so a caller waits for a stream that does not start.
using System.Windows.Controls;
using System.Windows.Media;

namespace HYMPlayerView
{
    /// <summary>
    /// The player's notices, as the SDK raises them on its own thread.
    /// </summary>
    public interface IHYMPlayerViewEventCallback
    {
        void onPlayEventNoticeCallback(int playEvent);
        void onStreamStateNotify(int state, int code);
        void onPipeBrokenNotify();
        void onPlayerIsSupportH265Notify(int iSwitch);
        void onPlayVideoAreaInfo(int w, int h);
        void onVodPlayStateChange(int state);
        void onVodPlayError(int errorCode, int statusCode);
        void onVodPlayBufferingChange(int persent);
        void onVodPlayTotalTime(int totalTime);
        void onVodPlayPlayedTimeChange(int playedTime);
        void onPipeConnectedNotify();
    }
}

namespace HYPlayer
{
    public class HYMPlayerView : UserControl
    {
        private global::HYMPlayerView.IHYMPlayerViewEventCallback _callback;
        private readonly Image _image = new Image();

        public HYMPlayerView()
        {
            Content = _image;
        }

        public bool IsPlaying { get; private set; }
        public bool IsPaused { get; private set; }
        public bool IsRenderPaused { get; private set; }
        public bool IsLoop { get; private set; }
        public int Volume { get; private set; }
        public int PositionMs { get; private set; }
        public byte[] StartArgs { get; private set; }

        public void setIHYMPlayerViewEventCallback(global::HYMPlayerView.IHYMPlayerViewEventCallback callback)
        {
            _callback = callback;
        }

        /// <summary>
        /// startArgs is the Jce form of the SDK's QuaneRex.StartArgs.
        /// </summary>
        public void StartPlay(byte[] startArgs)
        {
            StartArgs = startArgs;
            IsPlaying = true;
            IsPaused = false;
            PositionMs = 0;
        }

        public void StopPlay()
        {
            IsPlaying = false;
            IsPaused = false;
        }

        public void PausePlay()
        {
            IsPaused = IsPlaying;
        }

        public void ResumePlay()
        {
            IsPaused = false;
        }

        public void SeekTo(int positionMs)
        {
            PositionMs = positionMs;
        }

        public void SetVolume(int volume)
        {
            Volume = volume;
        }

        public void SetImageStretch(Stretch stretch)
        {
            _image.Stretch = stretch;
        }

        public void SetVodLoopPlay(bool loop)
        {
            IsLoop = loop;
        }

        public void PauseRender()
        {
            IsRenderPaused = true;
        }

        public void ResumeRender()
        {
            IsRenderPaused = false;
        }

        public void CleanImage()
        {
            _image.Source = null;
        }

        public void Clean()
        {
            StopPlay();
            CleanImage();
            StartArgs = null;
        }
    }
}
