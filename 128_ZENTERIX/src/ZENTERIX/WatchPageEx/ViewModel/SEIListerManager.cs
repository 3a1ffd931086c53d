// Stand-in for the page's player process manager: the player program and its pipe (the
// QuaneRex protocol) are not here, so nothing is played. It keeps what the page told the player
// (window, stream, volume, speed, pause, SEI ports) and logs each notice.
using System.Collections.Generic;

namespace Zenterix.WatchPageEx.ViewModel
{
    public class SEIListerManager
    {
        private readonly object _lock = new object();
        private readonly HashSet<int> _seiPorts = new HashSet<int>();

        public long lPlayerHandle { get; private set; }
        public QuaneRex.StreamInfo curStreamInfo { get; private set; }
        public int iVolume { get; private set; }
        public string sVolumeStream { get; private set; } = "";
        public int iVodSpeed { get; private set; } = 100;
        public bool bPaused { get; private set; }

        public void SetPlayerHandle(long handle)
        {
            lPlayerHandle = handle;
            LogHelper.LogInfo($"player handle={handle}");
        }

        public void PlayVideo(int volume, QuaneRex.StreamInfo streamInfo, int decoderMode, bool hardDecode)
        {
            lock (_lock)
            {
                curStreamInfo = streamInfo;
                iVolume = volume;
                bPaused = false;
            }
            LogHelper.LogInfo($"play pid={streamInfo?.lPid}, decoder={decoderMode}, hard={hardDecode}");
        }

        public void UpdateReplayUrl(string url)
        {
            lock (_lock)
            {
                if (curStreamInfo != null)
                    curStreamInfo.sVodUri = url;
            }
        }

        public void SeekVod(int ms)
        {
            LogHelper.LogInfo($"seek vod to {ms}ms");
        }

        public void NoticePause()
        {
            bPaused = true;
        }

        public void NoticeStop()
        {
            lock (_lock)
            {
                curStreamInfo = null;
            }
        }

        public void NoticeRightClick(int x, int y)
        {
            LogHelper.LogInfo($"right click at {x},{y}");
        }

        public void NoticeVolume(int volume, string streamName = "")
        {
            iVolume = volume;
            sVolumeStream = streamName ?? "";
        }

        public void NoticeVodSpeed(int speed)
        {
            iVodSpeed = speed;
        }

        public void NoticeChangeRenderModeCfg()
        {
            LogHelper.LogInfo("render mode changed");
        }

        public void NoticeWndMsg()
        {
        }

        public void ListenSeiPort(int port, bool listen)
        {
            lock (_lock)
            {
                if (listen)
                    _seiPorts.Add(port);
                else
                    _seiPorts.Remove(port);
            }
        }
    }
}
