using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.MultiViewWatch;
using VelreNex.NORRORIA.SecPack;

namespace Zenterix.AngleLive.ViewModel
{
    /// <summary>
    /// The plug-in's shared state: the player download shown by the entry, the render mode the
    /// player starts with, and the room whose chat and live groups follow the main view.
    /// </summary>
    public class AngleLiveVM : ViewModelBase
    {
        static readonly Lazy<AngleLiveVM> _instance = new Lazy<AngleLiveVM>(() => new AngleLiveVM());
        public static AngleLiveVM Instance => _instance.Value;

        private MsgBusImpl msgBusImpl_ = new MsgBusImpl();
        private bool bInited_ = false;

        /// <summary>D3D9 (1) unless changed, the player's own default render mode.</summary>
        public RenderStrategy eVideoRenderMode { get; set; } = RenderStrategy.D3D9;

        /// <summary>Streams at or above this bitrate need a login; 0 sets no limit.</summary>
        public int iMaxRateWithoutLogin { get; set; } = 0;

        public int iDownloadProgressValue
        {
            get { return iDownloadProgressValue_; }
            set { Set("iDownloadProgressValue", ref iDownloadProgressValue_, value); }
        }
        int iDownloadProgressValue_ = 0;

        public string sDownloadProgressText
        {
            get { return sDownloadProgressText_; }
            set { Set("sDownloadProgressText", ref sDownloadProgressText_, value); }
        }
        string sDownloadProgressText_ = "";

        /// <summary>The anchor whose chat and live groups are registered; 0 when none.</summary>
        public long lRegPid { get; private set; } = 0;

        /// <summary>
        /// The first call joins the bus for the player download answers and starts the player,
        /// downloading it first when it is not installed.
        /// </summary>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            if (bInited_)
            {
                return;
            }
            bInited_ = true;

            msgBusImpl_.vRegisters = new List<string>
            {
                typeof(HYDownloadTaskFinished).ToString(),
                typeof(HYDownloadTaskFailed).ToString(),
                typeof(SecDownloadRsp).ToString(),
                typeof(HYDownloadTaskProgressUpdate).ToString(),
                typeof(SecDownloadProgress).ToString(),
            };
            msgBusImpl_.InvokeBusRecv = OnBusRecv;
            MsgService.Register(msgBusImpl_);

            if (string.IsNullOrEmpty(PlayerHelper.Instance.sPlayerPath))
            {
                PlayerHelper.Instance.DownloadPlayer();
            }
            else
            {
                Communicator.Instance.Init();
            }
        }

        private void OnBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(HYDownloadTaskFinished).ToString())
                    PlayerHelper.Instance.OnRecvSecDownloadFinishedRsp(data);
                else if (uri == typeof(HYDownloadTaskFailed).ToString())
                    PlayerHelper.Instance.OnRecvSecDownloadFailedRsp(data);
                else if (uri == typeof(SecDownloadRsp).ToString())
                    PlayerHelper.Instance.OnRecvSecDownloadRsp2(data);
                else if (uri == typeof(HYDownloadTaskProgressUpdate).ToString())
                    PlayerHelper.Instance.OnRecvSecDownloadProgress(data);
                else if (uri == typeof(SecDownloadProgress).ToString())
                    PlayerHelper.Instance.OnRecvSecDownloadProgress2(data);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void DoOnPlayerDownloadFinish(bool bSuccess)
        {
            if (bSuccess)
            {
                Communicator.Instance.Init();
            }
        }

        public void DoRegChatAndLiveGroup(long lPid, bool bReg, string sNick = "")
        {
            NetService.Instance.RegChatGroup(lPid, bReg);
            if (bReg)
            {
                lRegPid = lPid;
            }
            else if (lRegPid == lPid)
            {
                lRegPid = 0;
            }
            LogHelper.LogInfo($"RegChatAndLiveGroup pid:{lPid}, nick:{sNick}, reg:{bReg}");
        }
    }
}
