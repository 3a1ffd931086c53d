extern alias order;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using Wup;
using Zenterix.MessageBus;
using Zenterix.PlayerModel;
using Zenterix.PlayerModel.ViewModel;
using Zenterix.VideoPlayer.Model;

namespace Zenterix.VideoPlayer.ViewModel
{
    /// <summary>
    /// The player plug-in's state: the room the page enters, the vod bar's play, progress, volume
    /// and speed. Playing goes through 168's player (VideoImpl).
    /// </summary>
    public class PlayerVM : ViewModelBase
    {
        private static readonly Lazy<PlayerVM> LazyInstance = new Lazy<PlayerVM>(() => new PlayerVM());
        public static PlayerVM Instance => LazyInstance.Value;

        public Action ActClosePopups;
        public Action<bool> actShowVolumeToastPopup;
        public Action<int, int> actSeedVod;

        public long lVideoWindowHandle { get; private set; }
        public List<string> vP2PGroup { get; private set; } = new List<string>();
        public bool bEnterRoom { get; set; }
        public int iRoomWndModel { get; set; }
        public long lPid { get; set; }
        public VelreNex.WelriVo.VideoType eVideoType { get; set; }
        public string sVodContext { get; set; } = "";

        private int _iGameId;
        private int _iRoomId;

        // The speeds are not in the code, and 168's player takes no speed: the menu stays empty.
        public ObservableCollection<PlaySpeedItem> lstPlaySpeedItems { get; } = new ObservableCollection<PlaySpeedItem>();

        private bool _bVideoPlay;
        public bool bVideoPlay { get { return _bVideoPlay; } set { Set("bVideoPlay", ref _bVideoPlay, value); } }

        private string _sProgressTime = "00:00:00";
        public string sProgressTime { get { return _sProgressTime; } set { Set("sProgressTime", ref _sProgressTime, value); } }

        private string _sTotalTime = "00:00:00";
        public string sTotalTime { get { return _sTotalTime; } set { Set("sTotalTime", ref _sTotalTime, value); } }

        private double _dProgressValue;
        public double dProgressValue { get { return _dProgressValue; } set { Set("dProgressValue", ref _dProgressValue, value); } }

        private int _iVolume = 100;
        public int iVolume { get { return _iVolume; } set { Set("iVolume", ref _iVolume, value); } }

        public int iOldVolume { get; set; }
        public bool bVolBtnHover { get; set; }
        public bool bVolPopupHover { get; set; }

        private readonly Zenterix.LivesPage.PlayerBusImpl _playerBus = new Zenterix.LivesPage.PlayerBusImpl();

        private PlayerVM()
        {
            _playerBus.InvokeBusRecv = OnBusRecv;
            MsgService.Register(_playerBus);
            // The player posts the vod position in seconds; the vod bar reads milliseconds.
            CommImpl.Impl.Register(typeof(WndSeekVodNotice), obj =>
            {
                if (obj is WndSeekVodNotice seek)
                {
                    actSeedVod?.Invoke(seek.iSeekTime * 1000, seek.iTotalTime * 1000);
                }
            });
        }

        /// <summary>
        /// The player's bus end. The room and the vods come from the page through SetBusData; of the
        /// rest only the volume change has a target in the player.
        /// </summary>
        private void OnBusRecv(Wup.Jce.JceStruct jce, IMsgBus sender)
        {
            if (jce?.GetType().ToString() == typeof(ChangeVolume).ToString())
            {
                var change = WupHelper.JceToResp<ChangeVolume>(jce);
                // As 168's tool bar changes it: by the offset, within 0-100.
                iVolume = change.Changed > 0 ? Math.Min(iVolume + change.Changed, 100) : Math.Max(iVolume + change.Changed, 0);
                NoticeVolume(iVolume);
            }
        }

        public int GetGameId() => _iGameId;

        public int GetRoomId() => _iRoomId;

        /// <summary>
        /// The keys the watch page (183's PlayerVM) hands the plug-in.
        /// </summary>
        public void SetBusData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
            {
                return;
            }
            foreach (var kv in cfg)
            {
                try
                {
                    switch (kv.Key)
                    {
                        case "VideoWindowHandle":
                            lVideoWindowHandle = Convert.ToInt64(kv.Value);
                            break;
                        case "EventMiniModelChange":
                            ActClosePopups?.Invoke();
                            NotifyUIUpdatePos();
                            break;
                        case "EnterP2PGroup":
                            // The player's P2P group messages have no struct in the code (168's RegP2PGroup only logs).
                            vP2PGroup = kv.Value as List<string> ?? new List<string>();
                            LogHelper.LogInfo("EnterP2PGroup: " + string.Join(",", vP2PGroup));
                            break;
                        case "ToolWndRightClick":
                            // The tool window lies over the barrage and hands it its right clicks;
                            // the barrage's menu is not in the code.
                            LogHelper.LogInfo("ToolWndRightClick " + kv.Value);
                            break;
                        case "OfflineAdvToClient":
                            Module.OfflineAdv.OfflineAdvViewModel.Instance.DoOfflineAdvToClient(kv.Value as Dictionary<string, object>);
                            break;
                        default:
                            if (kv.Key == typeof(VelreNex.WelriVo.BeginLiving).ToString())
                            {
                                DoBeginLiving(WupHelper.JceToResp<VelreNex.WelriVo.BeginLiving>(kv.Value as Wup.Jce.JceStruct));
                            }
                            else if (kv.Key == typeof(order::VelreNex.WelriVo.HistoryVideoInfo).ToString())
                            {
                                DoPlayHistoryVideo(WupHelper.JceToResp<order::VelreNex.WelriVo.HistoryVideoInfo>(kv.Value as Wup.Jce.JceStruct));
                            }
                            else if (kv.Key == typeof(order::VelreNex.WelriVo.PlayMatchVod).ToString())
                            {
                                DoPlayMatchVod(WupHelper.JceToResp<order::VelreNex.WelriVo.PlayMatchVod>(kv.Value as Wup.Jce.JceStruct));
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(kv.Key + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Entering a room plays its live stream from the living info the page fetched (bytes);
        /// leaving stops the player.
        /// </summary>
        internal void DoBeginLiving(VelreNex.WelriVo.BeginLiving beginLiving)
        {
            if (beginLiving == null)
            {
                return;
            }
            bEnterRoom = beginLiving.bEnter;
            if (!beginLiving.bEnter)
            {
                bVideoPlay = false;
                BarrageViewModel.Instance().OutRoom?.Invoke();
                VideoImpl.StopVideo();
                return;
            }
            lPid = beginLiving.lPid;
            BarrageViewModel.Instance().changePidHint?.Invoke(lPid);
            BarrageViewModel.Instance().EnterRoom?.Invoke();
            _iGameId = beginLiving.iGameId;
            _iRoomId = beginLiving.iRoomId;
            eVideoType = VelreNex.WelriVo.VideoType.Live;
            if (beginLiving.bytes == null || beginLiving.bytes.Length == 0)
            {
                return;
            }
            var rsp = WupHelper.ByteToResp<ZENTERIX.GetLivingInfoRsp>(beginLiving.bytes);
            if (rsp != null && rsp.bIsLiving != 0)
            {
                bVideoPlay = true;
                VideoImpl.DoLivingStream(rsp.tNotice, rsp.tStreamSettingNotice);
            }
        }

        internal void DoPlayHistoryVideo(order::VelreNex.WelriVo.HistoryVideoInfo info)
        {
            if (info == null || string.IsNullOrEmpty(info.sVodUrl))
            {
                return;
            }
            lPid = info.lUid;
            eVideoType = VelreNex.WelriVo.VideoType.Vod;
            sVodContext = info.sContext;
            bVideoPlay = true;
            VideoImpl.VideoType = VideoImpl.VideoTypeEnum.Vod;
            VideoImpl.PlayVod("", info.sVodUrl);
            if (info.iStartTime > 0)
            {
                SeekMatchVod(info.iStartTime * 1000);
            }
        }

        /// <summary>
        /// The match vod is named by its id only; the request for its address stands in no file,
        /// so the player keeps its state and the vod is logged.
        /// </summary>
        internal void DoPlayMatchVod(order::VelreNex.WelriVo.PlayMatchVod msg)
        {
            if (msg?.tVodInfo == null)
            {
                return;
            }
            eVideoType = VelreNex.WelriVo.VideoType.Vod;
            sVodContext = msg.sContext;
            LogHelper.LogInfo($"PlayMatchVod lVid={msg.tVodInfo.lVid} sPaymentId={msg.tVodInfo.sPaymentId}");
        }

        /// <summary>
        /// The replay bar redraws its points for the player's new place and size.
        /// </summary>
        public void NotifyUIUpdatePos()
        {
            Zenterix.ReplayBar.ViewModel.ReplayVM.Instance().NotifyUIUpdatePos();
        }

        public void SetPlayNowSpeedItem(PlaySpeedItem speed)
        {
            foreach (var item in lstPlaySpeedItems)
            {
                item.bItemChecked = item == speed;
            }
        }

        public void DoRefreshStream(int iType)
        {
            VideoImpl.ReplayVideo();
        }

        public void NoticePause()
        {
            VideoImpl.PauseVideo();
        }

        public void SeekMatchVod(int iSeekTime)
        {
            VideoImpl.VideoInstance().SeekVod(iSeekTime);
        }

        public void NoticeVolume(int iValue)
        {
            VideoVM.Instance().iVolumeValue = iValue;
        }
    }
}
