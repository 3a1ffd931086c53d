using System;
using QuaneRex;
using Wup;
using Zenterix.VideoManagerWindow.Pipe;

namespace Zenterix.VideoManagerWindow.PlayerEntry.ViewModel
{
    /// <summary>
    /// Talks to the video player over the part's named pipe: each notice goes out as the
    /// PipeProtocol that LogHelper builds. The player process itself stands in no part, so none is
    /// started here.
    /// </summary>
    public class PlayerExeMgr
    {
        // The uri LogHelper gives a wrapped ProcessToClient.
        const int kProcessToClientUri = 0;
        // The window message the player takes for a moved or resized host, as 168's player
        // manager sends it.
        const long kWndChangedMsg = 5;
        // The uri LogHelper gives a SeekVodNotice; the player answers a seek with the same.
        const int kSeekVodUri = 11;

        private PipeServer m_pipeServer = null;
        // The window the player draws in; it would go to the player program when started.
        private IntPtr m_playerHandle = IntPtr.Zero;

        public event EventHandler EventDisConnected;
        public event EventHandler EventPipeConnectedTimeOut;
        public event EventHandler EventVideoBuffer;
        public event EventHandler EventVideoSpeedSupportAbility;
        public Action<int, int> actSeekVodNotice;

        public void SetPlayerHandle(IntPtr handle)
        {
            m_playerHandle = handle;
        }

        public void PlayVideo(int iVolume, StreamInfo info)
        {
            try
            {
                if (m_pipeServer == null)
                {
                    m_pipeServer = new PipeServer();
                    m_pipeServer.EventRecvData += OnPipeRecvData;
                    m_pipeServer.EventReadError += (s, e) => EventDisConnected?.Invoke(this, EventArgs.Empty);
                    m_pipeServer.CreatePipe();
                }
                Send(info);
                NoticeVolume(iVolume);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("PlayVideo " + ex.Message);
            }
        }

        public void NoticeWndMsgSync()
        {
            Send(new WindowNotice() { lMsg = kWndChangedMsg });
        }

        public void NoticePause()
        {
            Send(new PauseNotice());
        }

        public void NoticeStop()
        {
            Send(new StopNotice());
        }

        public void NoticeVolume(int iVol)
        {
            Send(new VolumeNotice() { iValue = iVol });
        }

        public void SeekVod(int iValue)
        {
            Send(new SeekVodNotice() { iSeekTime = iValue });
        }

        public void ClosePipeServer()
        {
            m_pipeServer?.DoClose();
            m_pipeServer = null;
        }

        private void Send(object obj)
        {
            try
            {
                PipeProtocol data = LogHelper.MakeClientToProtocolData(obj);
                if (data != null && m_pipeServer != null)
                {
                    m_pipeServer.WriteByteArray(WupHelper.RespToBytes(data));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("PlayerExeMgr send " + ex.Message);
            }
        }

        private void OnPipeRecvData(object sender, DataBuffer buf)
        {
            try
            {
                byte[] bytes = new byte[buf.DataLen];
                Array.Copy(buf.DataBytes, bytes, buf.DataLen);
                PipeProtocol data = WupHelper.ByteToResp<PipeProtocol>(bytes);
                if (data == null || data.iUri != kProcessToClientUri)
                    return;
                ProcessToClient msg = WupHelper.ByteToResp<ProcessToClient>(System.Convert.FromBase64String(System.Text.Encoding.ASCII.GetString(data.vData.ToArray())));
                if (msg.iUri == kSeekVodUri)
                {
                    SeekVodNotice notice = WupHelper.ByteToResp<SeekVodNotice>(msg.vData.ToArray());
                    actSeekVodNotice?.Invoke(notice.iSeekTime, notice.iTotalTime);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("PlayerExeMgr recv " + ex.Message);
            }
        }
    }
}
