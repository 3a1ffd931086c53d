extern alias teldavio;
using System;
using System.Collections.Generic;
using QuaneRex;
using Wup;
using BelvaTra;
using Zenterix.VideoPage.Pipe;
using StopNotice = teldavio::QuaneRex.StopNotice;
using BarrageCtrlMsg = teldavio::QuaneRex.BarrageCtrlMsg;
using SeekVodNotice = teldavio::QuaneRex.SeekVodNotice;

namespace Zenterix.VideoPage
{
    /// <summary>
    /// Talks to the video player over the page's named pipe: each notice goes out wrapped in a
    /// ProcessToClient under its uri, then in a PipeProtocol. The player process itself stands in
    /// no part, so none is started here.
    /// </summary>
    public class PlayerExeMgr
    {
        // The envelope uris of the pipe: a wrapped ProcessToClient, and a forwarded push.
        const int kProcessToClientUri = 0;
        const int kTafPushUri = 4;
        // The window message the player takes for a moved or resized host.
        const long kWndChangedMsg = 5;
        // The player answers a seek with a SeekVodNotice under the same uri.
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

        // The player takes a pause as a StopNotice with iRet 1 and a stop with iRet 2, as 168's
        // player manager sends them.
        public void NoticePause()
        {
            Send(new StopNotice() { iRet = 1 });
        }

        public void NoticeStop()
        {
            Send(new StopNotice() { iRet = 2 });
        }

        public void NoticeVolume(int iVol)
        {
            Send(new VolumeNotice() { iValue = iVol });
        }

        public void SeekVod(int iValue)
        {
            Send(new SeekVodNotice() { iSeekTime = iValue });
        }

        public void NoticeVodSpeed(int iSpeed)
        {
            Send(new ChangeVodSpeedInfo() { iSpeed = iSpeed });
        }

        public void SendUserInfoToPlayer()
        {
            Send(new UserInfo() { lUid = FXService.Instance.bLogined ? FXService.Instance.lUid : FXService.Instance.lAnonymousUid });
        }

        /// <summary>
        /// The page's barrage settings as the player takes them: shown or not, its area (mode),
        /// opacity and font size.
        /// </summary>
        public void DoSetBarrageCfg(bool bShow, int iMode, int iOpacity, int iFont)
        {
            Send(new BarrageCtrlMsg() { bIsOpen = bShow, iPos = iMode, iOpacity = iOpacity, iFontSize = iFont });
        }

        // Forwards a push the page received (e.g. a barrage) to the player unchanged.
        public void NoticeTafPush(long lUri, List<byte> vData)
        {
            Write(MakePipeProtocol(kTafPushUri, WupHelper.RespToBytes(new TafPush() { iUri = lUri, vData = vData }), 0));
        }

        public void ClosePipeServer()
        {
            m_pipeServer?.DoClose();
            m_pipeServer = null;
        }

        /// <summary>
        /// The uri under which the player knows each notice; null for a type it does not take.
        /// </summary>
        internal static PipeProtocol MakeClientToProtocolData(object obj)
        {
            int iUri;
            if (obj is WindowNotice) iUri = 1;
            else if (obj is StreamInfo) iUri = 2;
            else if (obj is StopNotice) iUri = 3;
            else if (obj is VolumeNotice) iUri = 5;
            else if (obj is BarrageCtrlMsg) iUri = 7;
            else if (obj is UserInfo) iUri = 10;
            else if (obj is SeekVodNotice) iUri = kSeekVodUri;
            else if (obj is ChangeVodSpeedInfo) iUri = 20;
            else return null;

            ProcessToClient msg = new ProcessToClient();
            msg.iUri = iUri;
            msg.vData = new List<byte>(WupHelper.RespToBytes((Wup.Jce.JceStruct)obj));
            return MakePipeProtocol(kProcessToClientUri, WupHelper.RespToBytes(msg), 1);
        }

        // The payload goes base64 encoded, as ASCII bytes.
        private static PipeProtocol MakePipeProtocol(int iUri, byte[] data, int iFirst)
        {
            return new PipeProtocol()
            {
                iUri = iUri,
                vData = new List<byte>(System.Text.Encoding.ASCII.GetBytes(Convert.ToBase64String(data))),
                iFirst = iFirst
            };
        }

        private void Send(object obj)
        {
            try
            {
                Write(MakeClientToProtocolData(obj));
            }
            catch (Exception ex)
            {
                LogHelper.LogError("PlayerExeMgr send " + ex.Message);
            }
        }

        private void Write(PipeProtocol data)
        {
            if (data != null && m_pipeServer != null)
            {
                m_pipeServer.WriteByteArray(WupHelper.RespToBytes(data));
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
                ProcessToClient msg = WupHelper.ByteToResp<ProcessToClient>(Convert.FromBase64String(System.Text.Encoding.ASCII.GetString(data.vData.ToArray())));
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
