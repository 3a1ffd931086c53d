using System;
using System.Collections.Generic;
using Zenterix.PlayerModel.VideoFunc;

namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// The page's player: 168's ProcessManager starts the player program and speaks to it over its two pipes.
    /// </summary>
    public class SEIListerManager
    {
        internal readonly ProcessManager processMgr = new ProcessManager();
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
            processMgr.hClientWnd = new IntPtr(handle);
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
            processMgr.DoBegin(volume, streamInfo, decoderMode);
            LogHelper.LogInfo($"play pid={streamInfo?.lPid}, decoder={decoderMode}, hard={hardDecode}");
        }

        public void UpdateReplayUrl(string url)
        {
            lock (_lock)
            {
                if (curStreamInfo != null)
                    curStreamInfo.sVodUri = url;
            }
            processMgr.UpdateReplayUrl(url);
        }

        public void SeekVod(int ms)
        {
            processMgr.SeekVod(ms);
        }

        public void NoticePause()
        {
            bPaused = true;
            processMgr.Pause();
        }

        public void NoticeStop()
        {
            lock (_lock)
            {
                curStreamInfo = null;
            }
            processMgr.Stop();
        }

        public void NoticeRightClick(int x, int y)
        {
            LogHelper.LogInfo($"right click at {x},{y}");
        }

        public void NoticeVolume(int volume, string streamName = "")
        {
            iVolume = volume;
            sVolumeStream = streamName ?? "";
            // The player's VolumeNotice names no stream: only the room's own sound is sent.
            if (sVolumeStream.Length == 0)
                processMgr.Volume(volume);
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
            processMgr.NoticeWindowMessage(5);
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
