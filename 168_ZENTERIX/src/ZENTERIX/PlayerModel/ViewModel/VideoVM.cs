/*
 * Keeps the live-room player's view state in one lazily created shared model and turns stream
 * notices into playback. HandleLivingStream builds the line list, picks a stream by the quality
 * preset and passes it to PlayingCndUri. PlayingCndUri requests a CDN token and a mask config; the
 * token reply becomes a play URL handed out through PlayMediaAction. The mask reply decides
 * whether a mask broadcast group is registered, and each re-evaluation of barrage or mask state is
 * pushed to the view through BarrageAction. Player and barrage settings are read from the local
 * XML store in the constructor and written back as base64-encoded records, while message-bus
 * handlers and ReplayVM callbacks registered at construction feed room, window and replay events
 * into the same state.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.Setting;
using ZENTERIX;
using Zenterix.ReplayBar.ViewModel;
using Zenterix.PlayerModel.VideoFunc;
using Zenterix.PlayerModel.VideoStream;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using Wup;
using Zenterix.PlayerModel.LocalProtocol;
using Zenterix.PlayerModel.xml;

namespace Zenterix.PlayerModel.ViewModel
{
    using MsgBus = global::MsgBus;
    public class VideoVM : GalaSoft.MvvmLight.ViewModelBase
    {
        private static VideoVM _instance = null;
        private static readonly object LockInstance = new object();

        /// <summary>
        /// Returns the single shared instance and creates it on first use. The second null check
        /// inside the lock stops two threads that both saw null from each constructing a model.
        /// </summary>
        public static VideoVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new VideoVM();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Quality preset read by GetPlayOutStreamByConfig and SearchStreamItem. 0 picks by server
        /// default and user bitrate, 1 caps LiveRate at 1200, and 2 caps the effective rate at
        /// 10000 and falls back to the first item; ChangeVideoQuality only ever stores 0 to 2.
        /// </summary>
        public int iVideoQualityConfig;
        private bool _bFullScreen;
        private bool _showChangeLine;
        private bool _bFullScreenShowUserForbidTip;
        private bool _bLiveRoomReplay;
        private VideoImpl.VideoTypeEnum _eVideoType;

        public System.Action PopupLineStream { get; set; }
        /// <summary>
        /// Receives the start info built in OnCdnTokenAction together with the StreamItem it was
        /// requested for. Nothing in this model plays media itself, so without a subscriber no
        /// stream starts.
        /// </summary>
        public System.Action<Zenterix.PlayerModel.VideoStream.VideoStartInfo, Zenterix.PlayerModel.VideoStream.StreamItem> PlayMediaAction { get; set; }
        /// <summary>
        /// Called from the iVolumeValue setter on every assignment, including the one made while
        /// settings are read in the constructor.
        /// </summary>
        public System.Action<int> VolumeMediaAction { get; set; }
        /// <summary>
        /// Called from the iProgressValue setter each time a progress value is written.
        /// </summary>
        public System.Action<int> SeekVodAction { get; set; }
        /// <summary>
        /// Receives the full barrage state whenever visibility, mask availability or the user's
        /// mask choice is re-evaluated. The last BarrageStruct argument is bHaveBarrageMake
        /// &amp;&amp; bUserBarrageMake everywhere except the room-change handler, which passes
        /// false directly.
        /// </summary>
        public System.Action<Zenterix.PlayerModel.ViewModel.BarrageStruct> BarrageAction { get; set; }
        private Zenterix.MessageBus.CmdNet.TafGlobalCommonRegister _lastBarrageMarkRegInfo { get; set; }   //服务器注册信息
        /// <summary>
        /// These three actions are called from the ReplayVM events hooked up in the constructor.
        /// Each is read at call time, so a handler assigned after construction still receives the
        /// forwarded calls.
        /// </summary>
        public System.Action<string, long, bool > PlayReplayAction { get; set; }
        public System.Action<int, int> SeekReplayAction { get; set; }
        public System.Action<string> UpdateReplayUrlAction { get; set; }

        public bool bFilterEffect
        {
            get => _bFilterEffect;
            set => Set(ref _bFilterEffect, value);
        }
        /// <summary>
        /// The getter reads the shared CenterInfo flag, not _bFullScreen, so the setter mainly
        /// raises the change notification. The Center_FullScreen handler writes the shared flag
        /// first, so the value seen by listeners is already the new one.
        /// </summary>
        public bool bFullScreen
        {
            get => MsgBus.CenterInfo.Instance().bRoomFullScreen;
            set => Set(ref _bFullScreen, value);
        }
        public System.Action<bool> FullScreenModeChangedAction { get; set; }
        public bool bMinVideoMode
        { get { return _bMinVideoMode; } set { Set(ref _bMinVideoMode, value); } }           //小窗口模式

        /// <summary>
        /// Recomputed in HandleLivingStream from the line list; it is false when there are no
        /// lines, or a single line whose item list is null or empty.
        /// </summary>
        public bool CanChangeLine
        {
            get => _canChangeLine;
            set => Set(ref _canChangeLine, value);
        }
        public bool ShowChangeLine
        {
            get => _showChangeLine;
            set => Set(ref _showChangeLine, value);
        }


        /// <summary>
        /// Shown by DoFullScreenSendMsg when sending is refused, with the refusal text, and hidden
        /// again five seconds later by the tip timer.
        /// </summary>
        public bool bFullScreenShowUserForbidTip { get=>_bFullScreenShowUserForbidTip; set=>Set(ref _bFullScreenShowUserForbidTip, value); }
        public string sFullScreenUserForbidTipText { get=>_sFullScreenUserForbidTipText; set=>Set(ref _sFullScreenUserForbidTipText, value); }

        /// <summary>
        /// Set from NotifyNoLivingInfo.bHasReplay when there is no live stream, and cleared on
        /// every room change.
        /// </summary>
        public bool bLiveRoomReplay { get => _bLiveRoomReplay; set => Set(ref _bLiveRoomReplay, value); }
        public VideoImpl.VideoTypeEnum eVideoType { get => _eVideoType; set => Set(ref _eVideoType, value); }
        /// <summary>
        /// Room ids copied from the begin-live notice in HandleLivingStream and passed to the
        /// feedback window; they stay 0 until a notice arrives.
        /// </summary>
        public long lPid
        { get; set; }
        public long lTid
        { get; set; }
        public long lSid
        { get; set; }

        public int iStartLiveTime
        { get; set; } = 0;   //开播时间戳

        /// <summary>
        /// ReadVideoPlayerSettingConfig and ChangeVideoDecoder both keep this in 0..2 and both turn
        /// 1 into 0. After either one completes the value is therefore 0 or 2; the initial 2 holds
        /// only until settings are read.
        /// </summary>
        public int iVideoDecoderMode = 2;  //0极速，1软解，2标准
        /// <summary>
        /// Set by PlayingCndUri before the token request goes out. RePlayVideo plays it again, and
        /// both barrage commands need it non-null before they register a mask group.
        /// </summary>
        public StreamItem curPlayItem { get; set; } = null; //当前播放流
        public string LastVodUrl { get; set; }  //回放

        /// <summary>
        /// Stream name of the last mask-config request. ReqAiBarrageDetect sends no new request
        /// while the name is unchanged, and the room-change handler clears it so the next stream
        /// always gets one.
        /// </summary>
        public string lastStreamName = "";   //上一次请求 = "";   
        public string curAiBarrageMarkGroup = "";   //当前播放流 蒙板广播组
        /// <summary>
        /// Non-empty only while a group needs unregistering. RegisterBarrageMark sets it just
        /// before registering, and UnRegisterBarrageMark clears it after unregistering.
        /// </summary>
        public string curRegisterBarrageMarkGroup = "";     //当前注册的 蒙版广播组
        

        private string _sFullScreenUserForbidTipText = "你已被禁止发言！";  //全屏的聊天框中显示
        private bool _bFilterEffect = true;
        private bool _canChangeLine = true;
        private bool _bPPRVisible = true;
        public bool bPPRVisible       //true=显示正在加载 false=显示无信号
        { get { return _bPPRVisible; } set { Set(ref _bPPRVisible, value); } }

        private string _sVideoDecoderName = "标准";
       
        public string sVideoDecoderName { get { return _sVideoDecoderName; } set { Set(ref _sVideoDecoderName, value); } }   //显示解码器名称

        public int iLastVolumeValue = 100;   //保存上次音量，用于静音按钮

        private int _iVolumeValue = 100;
        /// <summary>
        /// Raises the change notification and then pushes the value to VolumeMediaAction on every
        /// assignment, even when the value did not change.
        /// </summary>
        public int iVolumeValue
        {
            get { return _iVolumeValue; }
            set
            {
                Set(ref _iVolumeValue, value);
                VolumeMediaAction?.Invoke(_iVolumeValue);
            }
        }//视频音量

        /// <summary>
        /// Stores without change notification and forwards each assignment to SeekVodAction, so
        /// every write triggers a seek.
        /// </summary>
        public int iProgressValue
        { 
            set
            {
               _iProgressValue = value;
               SeekVodAction?.Invoke(_iProgressValue);
            }
            get { return _iProgressValue;  }
        } 

        /// <summary>
        /// Taken from a picked item as MultiStreamInfo.iBitRate when above 0, else LiveRate. It is
        /// persisted through SaveVideoPlayerSettingConfig and read back as the user limit of the
        /// auto preset.
        /// </summary>
        private int _iUserBitRate = -1;  //全局手动选择码率id 的码率 -1表示无设置

        private int _iProgressValue;       //视频进度     
        private int _iOldVolumeValue;      

        public int iOldVolumValue
        {
            get { return _iOldVolumeValue;  }
            set { Set(ref _iOldVolumeValue, value); }
        }  //用于静音

       

        //清晰度选择的界面
        private ObservableCollection<LineItem> _vLineItems = new ObservableCollection<LineItem>();
        /// <summary>
        /// Replaced as a whole in HandleLivingStream on the UI thread. UpdatevLineItemsCheckState
        /// and SearchStreamItem walk its nested vStreamItems lists.
        /// </summary>
        public ObservableCollection<LineItem> vLineItems
        {
            get { return _vLineItems; }
            set
            {
                Set(ref _vLineItems, value);
            }
        }

        private StreamItem _playingStreamItem = new StreamItem();

        /// <summary>
        /// The stream last passed to PlayingCndUri, which marks it checked. ChangeVideoQuality uses
        /// its CDN type as the reference when it picks a new item.
        /// </summary>
        public StreamItem PlayingStreamItem
        {
            get { return _playingStreamItem; }
            set
            {
                Set(ref _playingStreamItem, value);
            }
        }


        #region 蒙板两首开关弹幕

        GalaSoft.MvvmLight.Command.RelayCommand<object> _itemStreamCmd = null;
        /// <summary>
        /// Runs when the user picks an item from the line list. The pick becomes the remembered
        /// bitrate, then it is played and reported. For example, an original stream with iBitRate 0
        /// and LiveRate 4000 stores 4000. Arguments that are not a StreamItem are ignored.
        /// </summary>
        public RelayCommand<object> ItemStreamCmd =>
            _itemStreamCmd ??
              (_itemStreamCmd = new RelayCommand<object>((o) =>
              {
                  var item = o as StreamItem;
                  if (item != null)
                  {
                      _iUserBitRate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : (int)item.LiveRate;
                      PlayingCndUri(item);
                      ReportLiveStreamItem(item);
                  }
              }));


        //==============上报相关================
        private void ReportLiveStreamItem(StreamItem stream)
        {
            // Reports a manual quality pick twice: as an event whose key carries a small
            // JSON-style text, and as a metric set serialized to bytes. Full screen wins over the
            // small window, so a full-screen small window reports fullscreenlive. original is 1
            // when iBitRate is 0, and quality then falls back to LiveRate. Any exception drops the
            // report silently.
            try
            {
                string strReport = "";
                string _sRoomType = "ordinarylive";
                if (this.bFullScreen)
                {
                    _sRoomType = "fullscreenlive";
                }
                else if (this.bMinVideoMode)
                {
                    _sRoomType = "smallwindowlive";
                }
                int iQuality = stream.MultiStreamInfo.iBitRate > 0 ? stream.MultiStreamInfo.iBitRate : (int)stream.LiveRate;
                int iOrigin = stream.MultiStreamInfo.iBitRate > 0 ? 0 : 1;

                strReport += "{";
                strReport += "\"roomtype\":\"" + _sRoomType + "\",\r\n";
                strReport += "\"line\":\"" + stream.LineIndex.ToString() + "\",\r\n";
                strReport += "\"quality\":\"" + iQuality.ToString() + "\",\r\n";
                strReport += "\"original\":\"" + iOrigin.ToString() + "\"\r\n";
                strReport += "}";

                string strEventKey = "usr/click/imagedefinition_set/liveroom&prop=" + strReport;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent() { sEventKey = strEventKey });

                
                // 上报画质统计
                Metric rMetric = new Metric();
                rMetric.vDimension = new List<Dimension>();

                Dictionary<string, string> mapTag = new Dictionary<string, string>();
                mapTag.Add("quality", iQuality.ToString());
                mapTag.Add("line", stream.LineIndex.ToString());
                mapTag.Add("original", iOrigin.ToString());

                mapTag.Add("client_version", MsgBus.CenterInfo.Instance().GetAppVersion());
                mapTag.Add("player_version", BelvaTra.Component.Player.PlayerHelper.Instance.GetLatestPlayerVersion());
                mapTag.Add("local_mid", Zenterix.MessageBus.AppInfo.Instance().sDeviceId);
                mapTag.Add("pid", MsgBus.CenterInfo.Instance().lRoomPid.ToString());
                // Only decoder modes 0 and 1 add a player tag; mode 2 sends the metric without
                // one.
                if (iVideoDecoderMode == 0)
                {
                    mapTag.Add("player", "p2p");
                }
                else if (iVideoDecoderMode == 1)
                {
                    mapTag.Add("player", "speed");
                }

               // Each tag becomes one Dimension with the same name and value, added in the
               // dictionary's enumeration order.
               foreach(var kv in mapTag)
                {
                    var d = new Dimension();
                    d.sName = kv.Key;
                    d.sValue = kv.Value;
                    rMetric.vDimension.Add(d);
                }
                rMetric.sMetricName = "pc.hypcexe.livestream.imagedefinition";
                rMetric.eUnit = 15; // 单位
                // Ticks of local time, counted in 100-nanosecond units since the start of year 1.
                rMetric.iTS = DateTime.Now.Ticks;                          // 时间
                rMetric.iSuccess = 0;
                rMetric.iRetCode = 0;
                ZENTERIX.MetricSet rMetricSet = new ZENTERIX.MetricSet();
                rMetricSet.tId = MsgBus.CenterInfo.Instance().UserId(false);
                rMetricSet.vMetric = new List<Metric>();
                rMetricSet.vMetric.Add(rMetric);
                // The metric set is serialized to bytes, and the list is handed to the
                // quality-report call.
                List<byte> newbuffer = Wup.WupHelper.RespToBytes(rMetricSet).ToList();
                if (newbuffer != null)
                {
                    Zenterix.MessageBus.NetImpl.Impl.ReportQuality(newbuffer);
                }
            }
            catch
            {

            }
        }

        private RelayCommand _userMarkCmd = null;
        /// <summary>
        /// Toggles the user's mask choice. It then registers the mask group only when the choice is
        /// now on, barrage is visible, the stream has a mask and an item is playing; in any other
        /// case it unregisters. The view is told the effective mask state either way.
        /// </summary>
        public RelayCommand UserMarkCmd
        {
            get
            {
                return _userMarkCmd ??
                       (_userMarkCmd = new RelayCommand(() =>
                       {
                           try
                           {
                               bUserBarrageMake = !bUserBarrageMake;

                               if (bUserBarrageMake && bBarrageVisible && bHaveBarrageMake && curPlayItem != null)
                               {
                                   RegisterBarrageMark();
                               }
                               else
                               {
                                   UnRegisterBarrageMark();
                               }
                               BarrageAction?.Invoke(new BarrageStruct(bBarrageVisible, iBarrageMode, iBarrageOpacity, iBarrageFont, bHaveBarrageMake && bUserBarrageMake));
                           }
                           catch
                           {
                           }
                       }));
            }
        }

        /// <summary>
        /// Applies the same register-or-unregister rule as UserMarkCmd without toggling anything,
        /// so it follows whatever barrage visibility is current when it runs.
        /// </summary>
        private RelayCommand _barrageCmd = null;
        public RelayCommand BarrageCmd
        {
            get
            {
                return _barrageCmd ??
                       (_barrageCmd = new RelayCommand(() =>
                       {
                           try
                           {
                               if (bUserBarrageMake && bBarrageVisible && bHaveBarrageMake && curPlayItem != null)
                               {
                                   RegisterBarrageMark();
                               }
                               else
                               {
                                   UnRegisterBarrageMark();
                               }
                               BarrageAction?.Invoke(new BarrageStruct(bBarrageVisible, iBarrageMode, iBarrageOpacity, iBarrageFont, bHaveBarrageMake && bUserBarrageMake));
                           }
                           catch
                           {
                           }
                       }));
            }
        }

        /// <summary>
        /// Whether the playing stream has a mask, as set by OnMaskConfigRsp. It is cleared when a
        /// new stream name is requested, on room change and in DoRePlay.
        /// </summary>
        private bool _bHaveBarrageMake = false;
        public bool bHaveBarrageMake { get { return _bHaveBarrageMake; } set { Set(ref _bHaveBarrageMake, value); } }
        /// <summary>
        /// Mirrored from ReplayVM's MouseOnSliderAction.
        /// </summary>
        public bool bMouseOnSlider = false;

        /// <summary>
        /// Defaults to true and is then loaded from the saved barrage settings. After that, the
        /// constructor forces it off when the global mask option is 0.
        /// </summary>
        private bool _bUserBarrageMake = true;   //用户点击打开关闭
        public bool bUserBarrageMake { get { return _bUserBarrageMake; } set { Set(ref _bUserBarrageMake, value); } }
        #endregion

        #region 播放控制

        private bool _bPlaying = false;
        /// <summary>
        /// Each assignment also sets ReplayVM's pause flag to the opposite value.
        /// </summary>
        public bool bPlaying
        {
            get { return _bPlaying; }
            set { Set(ref _bPlaying, value); //刷新进度条状态
                Zenterix.ReplayBar.ViewModel.ReplayVM.Instance().bPause = !(_bPlaying);
            }
        }

        private bool _bHasReplayBar = true;
        /// <summary>
        /// Updated from ReplayVM's HasReplayAction.
        /// </summary>
        public bool bHasReplayBar { get { return _bHasReplayBar; } set { Set(ref _bHasReplayBar, value); } }

        #endregion

        #region 播放器加载时的做一些读取配置
        private Zenterix.PlayerModel.xml.XmlFunc xmlFunc;
        /// <summary>
        /// Chooses which decoder field is read and written: above 0 means VideoDecoderTypeV3,
        /// otherwise VideoDecoderTypeV2. It is fixed at read time, so a save writes the same field
        /// that was read.
        /// </summary>
        private int iReadPlayerRemomberFieldIndex = 0;
        /// <summary>
        /// Order matters here. xmlFunc must exist before the two Read calls. The global
        /// iBarrageMarkOption check comes after ReadBarrageSettingConfig, so it overrides the saved
        /// mask choice. PlayLiveStreamAction is assigned, which replaces any earlier handler, while
        /// the other ReplayVM events are added to.
        /// </summary>
        public VideoVM()
        {
            // The filter is on when either the effect filter or the TV filter is set.
            this.bFilterEffect = MsgBus.CenterInfo.Instance().bFilterVideoEffect || MsgBus.CenterInfo.Instance().bFilterVideoTV;
            InitLocalComm();
            xmlFunc = new xml.XmlFunc();
            // System.Timers timers fire on a thread-pool thread. Each handler stops its own timer
            // first, so each Start gives a single firing.
            _fullScreenShowForbidTipTimer = new Timer();
            _fullScreenShowForbidTipTimer.Interval = 5000;
            _fullScreenShowForbidTipTimer.Elapsed += FullScreenShowForbidTipTimer_Elapsed;

            _miniWinBarrageTimer = new Timer();
            // Delay before barrage is shown again after CheckBarrageForMinWinModel hides it.
            _miniWinBarrageTimer.Interval = 1000; 
            _miniWinBarrageTimer.Elapsed += _miniWinBarrageTimer_Elapsed;


            ReadVideoPlayerSettingConfig();
            ReadBarrageSettingConfig();

            // Option 0 switches the user's mask choice off, whatever value was saved.
            if (Zenterix.MessageBus.Setting.GlobalAppSetting.Instance().iBarrageMarkOption == 0)
            {
                this.bUserBarrageMake = false;
            }

            //设置回调
            ReplayVM.Instance().RealTimeReplayAction += (string url, long startTime, bool bResume) => { this.PlayReplayAction?.Invoke(url, startTime, bResume); };
            // Assigned rather than added to, so this replaces any handler ReplayVM already had for
            // playing the live stream again.
            ReplayVM.Instance().PlayLiveStreamAction = this.RePlayVideo;
            ReplayVM.Instance().RealTimeReplaySeekAction += (int iSeekTime, int iTotalTime) => { this.SeekReplayAction?.Invoke(iSeekTime, iTotalTime); };
            ReplayVM.Instance().UpdateReplayUrlAction += (string url) => { this.UpdateReplayUrlAction?.Invoke(url); };
            ReplayVM.Instance().HasReplayAction += (bool hasRecord) => {
                this.bHasReplayBar = hasRecord;
            };
            ReplayVM.Instance().MouseOnSliderAction += (bool bOnSlider) => {
                this.bMouseOnSlider = bOnSlider;
            };

        }


        /// <summary>
        /// Second half of CheckBarrageForMinWinModel. One second after the last call it shows
        /// barrage again, passing true for visibility directly instead of reading bBarrageVisible.
        /// </summary>
        private void _miniWinBarrageTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
                
            try
            {
                _miniWinBarrageTimer.Stop();
                BarrageAction?.Invoke(new BarrageStruct(true, iBarrageMode, iBarrageOpacity, iBarrageFont, bHaveBarrageMake && bUserBarrageMake));
            }
            catch { }
        }
        
        /// <summary>
        /// Saves both setting groups when the garbage collector finalizes the instance, on the
        /// finalizer thread. Both Save methods are also internal and can be called directly.
        /// </summary>
        ~VideoVM()
        {
            SaveVideoPlayerSettingConfig();

            SaveBarrageSettingConfig();
        }

        /// <summary>
        /// Loaded as iBarrageVisible == 1. Changing it does not register or unregister the mask
        /// group by itself; that happens only when BarrageCmd or UserMarkCmd runs.
        /// </summary>
        bool _bBarrageVisible = false;   //用户点击打开关闭
        public bool bBarrageVisible
        {
            get { return _bBarrageVisible; }
            set
            {
                Set(ref _bBarrageVisible, value);
           }
        }
        /// <summary>
        /// 弹幕的字体大小  0:小 1:中 2:大
        /// </summary>
        private int _iBarrageFont = 1;
        public int iBarrageFont
        {
            get { return _iBarrageFont; }
            set
            {
                Set(ref _iBarrageFont, value);
            }
        }


        /// <summary>
        /// 弹幕的透明度  0:10% 1:30% 2:50% 3:100%
        /// </summary>
        private int _iBarrageOpacity = 0;
        public int iBarrageOpacity
        {
            get { return _iBarrageOpacity; }
            set
            {
                Set(ref _iBarrageOpacity, value);
            }
        }

        /// <summary>
        /// 弹幕的 显示模式  0:全屏 1:半屏 2:1/4屏
        /// </summary>
        private int _iBarrageMode = 1;
        public int iBarrageMode
        {
            get { return _iBarrageMode; }
            set
            {
                Set(ref _iBarrageMode, value);
            }
        }
        #endregion

        #region 模块间

        /// <summary>
        /// Registers handlers for stream-absence, room-change, full-screen, window-size and filter
        /// notices. The outer try covers only the registration calls, not later runs of the
        /// handlers.
        /// </summary>
        private void InitLocalComm()
        {
            try
            {
                //无正在直播流信息-》影响自己页面、
                MsgBus.CenterInfo.Instance().Register(MsgBus.LocalCenterDefine.Center_StreamNone, (obj) =>
                {
                    try
                    {
                        // A payload of another type is ignored; otherwise the view switches to the
                        // no-signal state.
                        var notity = obj as MsgBus.LocalCenter.NotifyNoStream;
                        if (notity == null)
                            return;
                        this.bPPRVisible = false;
                    }
                    catch
                    {
                    }
                });

                //无正在直播流信息-》影响自己页面、
                MsgBus.CenterInfo.Instance().Register(MsgBus.LocalCenterDefine.Center_StreamNone2, (obj) =>
                {
                    try
                    {
                        var notity = obj as MsgBus.LocalCenter.NotifyNoLivingInfo;
                        if (notity == null)
                            return;
                        
                        this.bPPRVisible = false;
                        this.bLiveRoomReplay = notity.bHasReplay;

                    }
                    catch
                    {
                    }
                });

                //房间信息发送改变-》影响自己页面、影响他人 (请求房间基础信息结果)
                MsgBus.CenterInfo.Instance().Register(MsgBus.LocalCenterDefine.Center_EnterRoomChangeInfo, (o) =>
                {
                    // Anchor-side notices are ignored. For viewers, entering shows the loading
                    // state. Any room change clears replay, mask state and lastStreamName,
                    // unregisters the mask group and tells the view there is no mask, so the next
                    // stream always gets a fresh mask request.
                    var notice = o as MsgBus.LocalCenter.NotifyRoomChanged;
                    if(o == null) return;
                    if (notice.bAnchor)
                    return;

                    if(notice.bEnter)
                    {
                        this.bPPRVisible = true;  //显示加载中
                    }
                    this.bLiveRoomReplay = false;

                    this.bHaveBarrageMake = false;

                    this.lastStreamName = "";
                   
                    UnRegisterBarrageMark();
                    BarrageAction?.Invoke(new BarrageStruct(bBarrageVisible, iBarrageMode, iBarrageOpacity, iBarrageFont, false));
                });

                MsgBus.CenterInfo.Instance().Register(MsgBus.LocalCenterDefine.Center_FullScreen, (obj) =>
                {
                    try
                    {
                        var notify = obj as MsgBus.LocalCenter.NotifyFullScreen;
                        // The shared flag is written first because the bFullScreen getter reads
                        // it, so both the notification and FullScreenModeChangedAction see the new
                        // value.
                        MsgBus.CenterInfo.Instance().bRoomFullScreen = notify.bFull;
                        this.bFullScreen = notify.bFull;
                        FullScreenModeChangedAction?.Invoke(this.bFullScreen);
                    }
                    catch
                    {
                    }
                });


                MsgBus.LocalCommImpl.Instance().Register(MsgBus.LocalCommDefine.LocalComm_ShrinkToSmall, (uri, obj) =>
                {
                    try
                    {
                        // The shrink and expand messages only switch bMinVideoMode; the payload is
                        // not read.
                        this.bMinVideoMode = true;
                    }
                    catch
                    {
                    }
                });

                MsgBus.LocalCommImpl.Instance().Register(MsgBus.LocalCommDefine.LocalComm_ExpandToFullScreen, (uri, obj) =>
                {
                    try
                    {
                        this.bMinVideoMode = false;
                    }
                    catch
                    {
                    }
                });

                // The new keyword list replaces the one held by the shared barrage keyword filter.
                Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdSetting.BulletScreenFilterKeywordChange), (obj) => {
                    try
                    {
                        var cmd = obj as Zenterix.MessageBus.CmdSetting.BulletScreenFilterKeywordChange; ;
                        if (cmd == null) return;

                        BulletScreenFilterKeywords.Instance().SetBulletScreenFilterKeywords(cmd.vkeywordList);
                    }
                    catch (Exception)
                    {
                    }
                });


                Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdSetting.FilterOptionNotice), (obj) => {
                    try
                    {
                        var cmd = obj as Zenterix.MessageBus.CmdSetting.FilterOptionNotice;
                        if (cmd == null) return;

                        // Same rule as the constructor: either filter option turns the effect
                        // filter on.
                        this.bFilterEffect = cmd.FilterVideoEffect || cmd.FilterVideoTV;

                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch
            {

            }

        }


        #endregion

        #region 视频配置

        /// <summary>
        /// Loads volume, decoder mode and remembered bitrate from the local store. The server's
        /// remember index wins when it is 0 or more; otherwise the stored index is used. Any
        /// exception leaves the values already read in place.
        /// </summary>
        private void ReadVideoPlayerSettingConfig()
        {
            try
            {
                //读取本地缓存
                xmlFunc.InitializeVideoPlayerSetting();

                //检查一下配置
                var appSetting = Zenterix.MessageBus.Setting.ServerAppSetting.Instance();

                if (appSetting.iPlayerRememberFieldIndex >= 0)
                {
                    iReadPlayerRemomberFieldIndex = appSetting.iPlayerRememberFieldIndex;
                }
                else
                {
                    iReadPlayerRemomberFieldIndex = xmlFunc.videoPlayerSetting.iPlayerRememberFieldIndex;
                }

                this.iVolumeValue = xmlFunc.videoPlayerSetting.videoVolume;
                this.iOldVolumValue = xmlFunc.videoPlayerSetting.oldvideoVolume;

                // Example: with index 0 and V2 holding -1, the oldest field is used; if it holds
                // 1, the value becomes 0 below, and a stored 5 would become 2.
                if (iReadPlayerRemomberFieldIndex > 0)
                {
                    iVideoDecoderMode = xmlFunc.videoPlayerSetting.VideoDecoderTypeV3;
                }
                else
                {
                   
                    iVideoDecoderMode = xmlFunc.videoPlayerSetting.VideoDecoderTypeV2;
                    if (iVideoDecoderMode < 0)
                    {
                        iVideoDecoderMode = xmlFunc.videoPlayerSetting.VideoDecoderType;
                    }
                }
                // Out-of-range modes fall back to 2, and mode 1 is then mapped to 0, so only 0 or
                // 2 leave this method.
                if (iVideoDecoderMode > 2 || iVideoDecoderMode < 0)
                {
                    iVideoDecoderMode = 2;
                }
                if (iVideoDecoderMode == 1)
                {
                    iVideoDecoderMode = 0;
                }

                _iUserBitRate = xmlFunc.videoPlayerSetting.iUserBitRate;

                //0极速 1软解 2标准
                UpdateVideoDecoderName(iVideoDecoderMode);

                // Publishes the decoder mode to the shared room state, as ChangeVideoDecoder also
                // does.
                MsgBus.CenterInfo.Instance().iWatchRoomPlayerIndex = iVideoDecoderMode;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes back into the object loaded at read time, so fields not set here keep their
        /// loaded values. The record is serialized and stored as base64 text. Nothing is saved if
        /// settings were never loaded.
        /// </summary>
        internal void SaveVideoPlayerSettingConfig()
        {
            try
            {
                if (xmlFunc.videoPlayerSetting == null)
                    return;

                var o = new Wup.Jce.JceOutputStream();
                var videoParam = xmlFunc.videoPlayerSetting;
                videoParam.videoVolume = iVolumeValue;
                videoParam.oldvideoVolume = iOldVolumValue;

                // Writes the same decoder field that ReadVideoPlayerSettingConfig chose to read.
                if (iReadPlayerRemomberFieldIndex > 0)
                {
                    videoParam.VideoDecoderTypeV3 = iVideoDecoderMode;
                }
                else
                {
                    videoParam.VideoDecoderTypeV2 = iVideoDecoderMode;
                }

                var appSetting = Zenterix.MessageBus.Setting.ServerAppSetting.Instance();
                // A negative server index leaves the stored remember index untouched.
                if (appSetting.iPlayerRememberFieldIndex >= 0)
                {
                    videoParam.iPlayerRememberFieldIndex = appSetting.iPlayerRememberFieldIndex;
                }

                videoParam.iUserBitRate = _iUserBitRate;
               videoParam.WriteTo(o);

                var dataStr = System.Convert.ToBase64String(o.toByteArray());
                xmlFunc.SaveVideoPlayerSettingToXmlFile(dataStr);
            }
            catch
            {
            }
        }



        /// <summary>
        /// Only an exact 1 counts as on, both for visibility and for the user's mask choice. Mode,
        /// opacity and font are taken as stored, without range checks.
        /// </summary>
        private void ReadBarrageSettingConfig()
        {
            try
            {
                //读取本地缓存
                xmlFunc.InitializeBarrageSetting();
                this.bBarrageVisible = (xmlFunc.BarrageSettingInfoCfg.iBarrageVisible == 1 ? true : false );
                iBarrageMode = xmlFunc.BarrageSettingInfoCfg.iBarrageViewMode;
                iBarrageOpacity = xmlFunc.BarrageSettingInfoCfg.iBarrageTransparentMode;
                iBarrageFont = xmlFunc.BarrageSettingInfoCfg.iFontSizeMode;
                bUserBarrageMake = xmlFunc.BarrageSettingInfoCfg.iUserBarrageMake == 1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a fresh record from the current barrage properties and stores it as base64 text,
        /// replacing the saved one.
        /// </summary>
        internal void SaveBarrageSettingConfig()
        {
            try
            {
                var o = new Wup.Jce.JceOutputStream();
                var record = new LocalBarrageSettingInfo()
                {
                    iBarrageVisible = bBarrageVisible ? 1: 0,
                    iBarrageTransparentMode = iBarrageOpacity,
                    iBarrageViewMode = iBarrageMode,
                    iFontSizeMode = iBarrageFont,
                    iUserBarrageMake = bUserBarrageMake? 1: 0,
                };

                record.WriteTo(o);

                var dataStr = System.Convert.ToBase64String(o.toByteArray());
                xmlFunc.SaveBarrageSttingToXmlFile(dataStr);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Entry point for a begin-live notice. It copies ids and start time, also into ReplayVM,
        /// and lets StreamFunc fill the default stream and line list using the stream-setting
        /// bitrate. It then swaps in the item chosen by the quality preset when one is found,
        /// starts playback and publishes the line list. _iDefaultBitRateFromServer is set before
        /// selection because the auto rule reads it.
        /// </summary>
        internal void HandleLivingStream(ZENTERIX.BeginLiveNotice tNotice, ZENTERIX.StreamSettingNotice tStreamSettingNotice)
        {
            try
            {
                this.lPid = tNotice.lPresenterUid;
                this.lTid = tNotice.lChannelId;
                this.lSid = tNotice.lSubChannelId;

                iStartLiveTime = tNotice.iStartTime;
                ReplayVM.Instance().iStartLiveTime = iStartLiveTime;
                ReplayVM.Instance().sLiveDesc = tNotice.sLiveDesc;

                StreamItem curDefaultStream = new StreamItem();
                ObservableCollection<LineItem> vlines = new ObservableCollection<LineItem>();
                _iDefaultBitRateFromServer = tNotice.iPCDefaultBitRate;
                StreamFunc.GetStreamLine(tNotice,ref curDefaultStream, ref vlines, tStreamSettingNotice.iBitRate);

                var tempOutStream = GetPlayOutStreamByConfig(curDefaultStream, vlines);  //根据用户配置获取对应码率
                if (tempOutStream != null)
                {
                    curDefaultStream = tempOutStream;
                }

                //开始播放
                PlayingCndUri(curDefaultStream);


                // The bound collection is replaced on the UI thread, which can run after playback
                // was already requested. The selection above used the local vlines, not
                // vLineItems.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        //显示码率选择
                        this.vLineItems = vlines;  //必须要在UI线程操作了
                        // Example: a single line with an empty item list gives false, while two
                        // lines give true whatever items they hold.
                        CanChangeLine = !(vLineItems.Count == 0 || (vLineItems.Count == 1 && (vLineItems[0].vStreamItems == null || vLineItems[0].vStreamItems.Count == 0)));
           
                    }
                    catch
                    {
                    }
                });
                System.Diagnostics.Trace.WriteLine(string.Format("服务器默认码率：{0}, 用户手动切换的码率:{1}", _iDefaultBitRateFromServer, _iUserBitRate));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Values outside 0..2 are ignored. The new item is searched in the current line list,
        /// matched on the playing item's CDN type. If none is found, the preset is still stored but
        /// playback does not change. Playing and re-marking the list run on the UI thread.
        /// </summary>
        public void ChangeVideoQuality(int iQualityType)
        {
            try
            {
                if (iQualityType < 0 || iQualityType > 2)
                {
                    return;
                }

                iVideoQualityConfig = iQualityType;

                var tempOutStream = GetPlayOutStreamByConfig(this.PlayingStreamItem, vLineItems);  //根据用户配置获取对应码率
                if (tempOutStream != null)
                {
                    //主线程抛出去
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        this.PlayingStreamItem = tempOutStream;
                        //开始播放
                        PlayingCndUri(this.PlayingStreamItem);
                        UpdatevLineItemsCheckState();
                    });
                }


            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks every item whose sCheckTag equals the playing item's tag, across all lines, and
        /// unmarks the rest. Items that share a tag are all checked.
        /// </summary>
        private void UpdatevLineItemsCheckState()
        {
            if (vLineItems == null || vLineItems.Count <= 0 || PlayingStreamItem == null)
                return;

            foreach (var lineItem in vLineItems)
            {
                foreach (var item in lineItem.vStreamItems)
                {
                    item.bItemChecked = (PlayingStreamItem.sCheckTag == item.sCheckTag);
                }
            }
        }

        private int _iDefaultBitRateFromServer = 0;  //服务器返回的码率

        /// <summary>
        /// Predicate the quality presets pass to SearchStreamItem to accept or reject an item.
        /// </summary>
        delegate bool FuncCheckLineItem(StreamItem i);

        /// <summary>
        /// Looks only at the first line whose sCdnType matches the current stream's, because every
        /// path inside that branch breaks. The first item there that passes the predicate wins; if
        /// none does, preset 2 takes the first item and the other presets take the last. Returns
        /// null when no line matches or the matching line has no items.
        /// </summary>
        private StreamItem SearchStreamItem(StreamItem curOutStream, ObservableCollection<LineItem> vlines,  FuncCheckLineItem pCheckLineItem)
        {
            StreamItem rOutStream = null;
            foreach (var item in vlines)
            {
                if (item.sCdnType == curOutStream.StreamInfo.sCdnType)
                {
                    foreach (var subItem in item.vStreamItems)
                    {
                        if (pCheckLineItem(subItem))
                        {
                            rOutStream = subItem;
                            break;
                        }
                    }
                    if (rOutStream != null || item.vStreamItems.Count <= 0)
                        break;
                    //不存在码率则按照标准方式选取
                    if (iVideoQualityConfig == 2)
                    {
                        rOutStream = item.vStreamItems[0];
                        break;
                    }
                    rOutStream = item.vStreamItems[item.vStreamItems.Count - 1];
                    break;
                }
            }

            return rOutStream;

        }
        /// <summary>
        /// Returns null for an empty line list, an incomplete current stream, a preset outside 0..2
        /// or an exception. Callers then keep the stream they already have.
        /// </summary>
        private StreamItem GetPlayOutStreamByConfig(StreamItem curOutStream, ObservableCollection<LineItem> vlines)
        {
            StreamItem rOutStream = null;
            if (vlines.Count <= 0)
                return rOutStream;

            if (curOutStream == null || curOutStream.MultiStreamInfo == null || curOutStream.StreamInfo == null)
                return rOutStream;

            try
            {
                switch (iVideoQualityConfig)
                {
                    case 0:				//auto
                        {
                            // The effective rate is iBitRate when above 0, else LiveRate. With no
                            // server default and no user pick, any item matches, so the first one
                            // wins. A server default of 2000 with no pick needs exactly 2000. A
                            // user pick of 4000 with no default takes the first item at or below
                            // 4000. With both set, say 2000 and 4000, the first item at or below
                            // 2000 wins.
                            FuncCheckLineItem f1 = new FuncCheckLineItem((item) =>
                            {
                                bool bFind = false;
                                int curRateLine = (item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : (int)item.LiveRate);

                                if (_iDefaultBitRateFromServer == 0 && _iUserBitRate == -1)
                                    return true;

                                if (_iDefaultBitRateFromServer != 0 && _iUserBitRate == -1)
                                {
                                    return curRateLine == _iDefaultBitRateFromServer || false;
                                }
                                else if (_iDefaultBitRateFromServer == 0 && _iUserBitRate != -1)
                                {
                                    return curRateLine <= _iUserBitRate || false;
                                }
                                else if (_iDefaultBitRateFromServer != 0 && _iUserBitRate != -1)
                                {
                                    return (curRateLine <= _iDefaultBitRateFromServer) && curRateLine <= _iUserBitRate || false;
                                }
                                return bFind;
                            }); 
                            rOutStream = SearchStreamItem(curOutStream, vlines, f1);
                        }
                        break;
                    case 1:
                        {
                            // Both branches of the conditional yield LiveRate, so this preset
                            // compares item.LiveRate with 1200.
                            FuncCheckLineItem f1 = new FuncCheckLineItem((item) => { return (item.MultiStreamInfo.iBitRate > 0 ? (int)item.LiveRate : (int)item.LiveRate) <= 1200; });
                            rOutStream = SearchStreamItem(curOutStream, vlines, f1);
                        }
                        break;
                    case 2:
                        {
                            // Uses the effective rate, iBitRate when above 0 and LiveRate
                            // otherwise.
                            FuncCheckLineItem f2 = new FuncCheckLineItem((item) => { return (item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : (int)item.LiveRate) <= 10000; });  //超高画质是小于10m
                            rOutStream = SearchStreamItem(curOutStream, vlines, f2);
                        }
                        break;
                } 
            }
            catch
            {
            }
            
            return rOutStream;
        }
        /// <summary>
        /// Handed to ReplayVM as PlayLiveStreamAction. It plays the last played item again, which
        /// also requests a new token and a mask config when the stream name changed.
        /// </summary>
        internal void RePlayVideo()
        {
            //play
            if (this.curPlayItem != null)
            {
                PlayingCndUri(this.curPlayItem);
            }
        }

        /// <summary>
        /// Only unregisters the mask group; curPlayItem and bPlaying are left as they are.
        /// </summary>
        public void OnStop()
        {
            UnRegisterBarrageMark();
        }

        //播放
        private void PlayingCndUri(StreamItem item)
        {
            // Skips items that lack stream or multi-stream info. Otherwise it marks playback on,
            // records the bitrate in ReplayVM and sends the token request with the item as
            // TempObj, so OnCdnTokenAction receives it back as obj. It then asks for the mask
            // config and makes the item the checked PlayingStreamItem. Playback itself starts only
            // when the token reply arrives.
            try
            {
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                    return;

                curPlayItem = item;
                bPlaying = true;
                //记录码率
                Zenterix.ReplayBar.ViewModel.ReplayVM.Instance().iBitRate = curPlayItem.MultiStreamInfo.iBitRate;

                int iBitRate = item.MultiStreamInfo.iBitRate;
                string sStreamName = item.StreamInfo.sStreamName;
                string sFlvUrl = item.StreamInfo.sFlvUrl;
                long curUid = item.StreamInfo.lPresenterUid;

                var req1 = new ZENTERIX.GetCdnTokenReq();
                int iBitRate2 = item.MultiStreamInfo.iBitRate;

                req1.stream_name = item.StreamInfo.sStreamName;
                req1.cdn_type = item.StreamInfo.sCdnType;

                var req = new Zenterix.MessageBus.CmdNet.TafReq();
                req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetCdnTokenReq>(req1, "liveui", "getCdnTokenInfo");
                req.TempObj = item;
                req.act2 = OnCdnTokenAction;

                // When the network layer's timeout flag is set, the request is sent in
                // timeout-action mode; the mask request below does the same.
                if (Zenterix.MessageBus.NetImpl.Impl.bNetReqTimeoutFlag == true)
                {
                    req.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.REQ_MODE_TIMEOUT_ACT;
                }

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);

                //获取蒙板信息
                ReqAiBarrageDetect(curUid, item.StreamInfo.sStreamName);


                PlayingStreamItem = item;
                PlayingStreamItem.bItemChecked = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// An empty stream name sends nothing. A request goes out only when the name differs from
        /// lastStreamName. The name is stored before the reply, so playing another item with the
        /// same stream name keeps the current mask state.
        /// </summary>
        private void ReqAiBarrageDetect(long pid, string streamName)
        {
            if (streamName == "")
                return;

            if (lastStreamName != streamName)
            {
                // Mask availability stays false until OnMaskConfigRsp reports it for this stream.
                bHaveBarrageMake = false;

                ZENTERIX.GetMaskConfigReq req1 = new GetMaskConfigReq();
                req1.uid = pid;
                req1.streamName = streamName;
                lastStreamName = streamName;

                var req = new Zenterix.MessageBus.CmdNet.TafReq();
                req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetMaskConfigReq>(req1, "mediaui", "getMaskConfig");
                req.act2 = this.OnMaskConfigRsp;
                if (Zenterix.MessageBus.NetImpl.Impl.bNetReqTimeoutFlag == true)
                {
                    req.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.REQ_MODE_TIMEOUT_ACT;
                }
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
                Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(String.Format("GetMaskConfigReq 获取弹幕AI防遮挡蒙板配置 :pid={0},streamName={1}", pid, req1.streamName), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
            }
        }

        //取消逆行注册
        public bool UnRegisterBarrageMark()
        {
            // Unregisters and clears the recorded group when one is set. With none set it sends
            // nothing and still returns true; it returns false only when an exception is thrown.
            try
            {
                if (!string.IsNullOrEmpty(this.curRegisterBarrageMarkGroup))
                {
                    Zenterix.MessageBus.NetImpl.Impl.WsRegGlobalGroup(this.curRegisterBarrageMarkGroup, false);
                    string sLog = string.Format("{0}  register:false", curRegisterBarrageMarkGroup);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(sLog, false));
                    curRegisterBarrageMarkGroup = "";
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        //进行注册
        public bool RegisterBarrageMark()
        {
            // Acts only when the group from the latest mask reply differs from the registered one.
            // The old group is unregistered first, so this model keeps at most one group
            // registered; an equal group is not registered again.
            try
            {
                if (this.curRegisterBarrageMarkGroup != this.curAiBarrageMarkGroup)
                {
                    UnRegisterBarrageMark();
                    this.curRegisterBarrageMarkGroup = this.curAiBarrageMarkGroup;
                    Zenterix.MessageBus.NetImpl.Impl.WsRegGlobalGroup(this.curRegisterBarrageMarkGroup, true);
                    string sLog = string.Format("{0}  register:true", curRegisterBarrageMarkGroup);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(sLog, false));
                }
                return true;

            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// A successful reply (ret 0) updates mask availability and the group. The group is
        /// registered only if barrage is visible and the user wants the mask, and the view is told
        /// the effective mask state. Failed or undecodable replies are only logged, so
        /// bHaveBarrageMake keeps the false value set when the request went out.
        /// </summary>
        private void OnMaskConfigRsp(UniPacket pack, object obj)
        {

            try
            {
                ZENTERIX.GetMaskConfigRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMaskConfigRsp>(pack);
                if(rsp != null && rsp.ret == 0)
                {
                    bHaveBarrageMake = rsp.hasMask;
                    curAiBarrageMarkGroup = rsp.broadcastGroup;

                    if (this.bBarrageVisible && bHaveBarrageMake && bUserBarrageMake)
                    {
                        RegisterBarrageMark();
                    }
                    BarrageAction?.Invoke(new BarrageStruct(bBarrageVisible, iBarrageMode, iBarrageOpacity, iBarrageFont, bHaveBarrageMake && bUserBarrageMake));


                    Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(String.Format("OnMaskConfigRsp 弹幕AI防遮挡蒙板配置返回[hasMask={0}, broadcastGroup={1}]", rsp.hasMask, rsp.broadcastGroup), false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
                }
                else
                {
                    Zenterix.MessageBus.CmdLog.TafLog cmdLog = new Zenterix.MessageBus.CmdLog.TafLog(String.Format("OnMaskConfigRsp 弹幕AI防遮挡蒙板配置返回为空 null"), false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmdLog);
                }
                
            }
            catch
            {
                
            }

        }


        /// <summary>
        /// Drops the mask for the current stream. The view receives false for the mask flag because
        /// bHaveBarrageMake is cleared first. lastStreamName is kept, so playing the same stream
        /// name again sends no new mask request.
        /// </summary>
        public void DoRePlay()
        {
            bHaveBarrageMake = false;
            UnRegisterBarrageMark();
            BarrageAction?.Invoke(new BarrageStruct(bBarrageVisible, iBarrageMode, iBarrageOpacity, iBarrageFont, bHaveBarrageMake && bUserBarrageMake));
        }


        /// <summary>
        /// Builds the play URL from the token reply and the StreamItem passed back as obj. With
        /// base B, name N and code C, iBitRate 0 gives B/N.flv?C with rate 0, and iBitRate 2000
        /// gives B/N.flv?C&amp;ratio=2000 with rate 2000. is_h265 is always sent as false. A null
        /// reply or an obj that is not a StreamItem ends without playing.
        /// </summary>
        private void OnCdnTokenAction(Wup.UniPacket pack, object obj)
        {
            try
            {
                ZENTERIX.GetCdnTokenRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(pack);

                var stream = obj as StreamItem;

                if (rsp == null || stream == null) return;
               
                int rate = 0; bool is_h265 = false;
                string playUrl = "";
                if (stream.MultiStreamInfo.iBitRate == 0)
                {
                    playUrl = string.Format("{0}/{1}.flv?{2}", stream.StreamInfo.sFlvUrl, stream.StreamInfo.sStreamName, rsp.flv_anti_code);
                }
                else
                {
                    rate = stream.MultiStreamInfo.iBitRate;
                    playUrl = string.Format("{0}/{1}.flv?{2}&ratio={3}", stream.StreamInfo.sFlvUrl, stream.StreamInfo.sStreamName, rsp.flv_anti_code, stream.MultiStreamInfo.iBitRate);
                }

                Zenterix.PlayerModel.VideoStream.VideoStartInfo startInfo = new VideoStartInfo();
                startInfo.flv_url = playUrl;
                startInfo.is_h265 = is_h265;
                startInfo.rate = rate;
                startInfo.rsp_flv_anticode = rsp.flv_anti_code;

                PlayMediaAction?.Invoke(startInfo, stream);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The forbid-tip timer runs for 5 seconds and the mini-window barrage timer for 1 second;
        /// both are set up in the constructor and stopped by their own handlers.
        /// </summary>
        Timer _fullScreenShowForbidTipTimer;
        Timer _miniWinBarrageTimer;

        /// <summary>
        /// Hides the full-screen forbid tip once its five seconds have passed.
        /// </summary>
        void FullScreenShowForbidTipTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                _fullScreenShowForbidTipTimer.Stop();
                this.bFullScreenShowUserForbidTip = false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Indices other than 0, 1 and 2 leave the current name unchanged.
        /// </summary>
        private void UpdateVideoDecoderName(int index)
        {
            if(index == 0)
            {
                sVideoDecoderName = "极速";
            }
            else if(index == 1)
            {
                sVideoDecoderName = "软解(不支持)";
            }
            else if(index == 2)
            {
                sVideoDecoderName = "标准";
            }
        }

        private bool _bMinVideoMode = false;//小屏模式

        #endregion

        #region 切换解码器

        /// <summary>
        /// Out-of-range types are ignored, and 1 becomes 0, so only 0 and 2 are stored. Picking the
        /// current mode returns early, so no replay happens. Otherwise the name and the shared
        /// player index are updated, and the video is played again through VideoImpl only when
        /// bPlayVideo is true.
        /// </summary>
        public void ChangeVideoDecoder(int iDecoderType, bool bPlayVideo)
        {
            try
            {
                if (iDecoderType < 0 || iDecoderType > 2)//安全防护
                {
                    return;
                }

                if (iDecoderType == 1)
                {
                    iDecoderType = 0;//安全防护2
                }

                if (this.iVideoDecoderMode == iDecoderType)
                {
                    return;
                }

                this.iVideoDecoderMode = iDecoderType;

                //0极速，1软解，2标准
                UpdateVideoDecoderName(this.iVideoDecoderMode);
               
                MsgBus.CenterInfo.Instance().iWatchRoomPlayerIndex = this.iVideoDecoderMode;

                var banswitch = bPlayVideo;
                if (banswitch)
                {
                    VideoImpl.ReplayVideo();
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region 意见反馈

        GalaSoft.MvvmLight.Command.RelayCommand _feedbackCmd = null;
        /// <summary>
        /// Opens the feedback window with the current room ids and then posts a click report.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand FeedbackCmd =>
            _feedbackCmd ??
              (_feedbackCmd = new RelayCommand(() =>
              {
                  try
                  {
                      var feed = new Zenterix.MessageBus.CmdWin.ShowFeedBackWnd() { lPid = this.lPid, lTid = this.lTid, lSid = this.lSid };
                      Zenterix.MessageBus.CommImpl.Impl.PostMessage(feed);
                      Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LiveRoom/Feedback", sEventDes = "点击/观众端/直播间/反馈" });
                  }
                  catch (Exception)
                  {
                  }

              }));
        #endregion

        #region 全屏聊天

        /// <summary>
        /// When the user is not logged in, it opens the login window and returns false. Empty or
        /// whitespace-only text returns false without any check. Otherwise two speak checks run in
        /// order, and the trimmed text is sent only if both pass. The return value tells whether
        /// the text was sent.
        /// </summary>
        public bool DoFullScreenSendMsg(string sMsgContent)
        {
            if (!MsgBus.CenterInfo.Instance().bLogined)
            {
                var cmd = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd() {  };
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmd);
                return false;
            }

            var sNewValue = sMsgContent.Trim();
            if (sNewValue.Length <= 0)
            {
                return false;
            }
            var rSendFlag = true;
            try
            {
                bool bCanSpeak = false;
                string sForbidText = "";
                Zenterix.MessageBus.CmdRoomMgr.IsUserCanSpeakReq getUserInChatRoomReq1 = new Zenterix.MessageBus.CmdRoomMgr.IsUserCanSpeakReq();
                // bCanSpeak starts false and is read right after Request returns. The check passes
                // only if the callback has set it true by then; otherwise sending counts as
                // refused.
                getUserInChatRoomReq1.act = args =>
                {
                    bCanSpeak = args.bCanSpeak;
                    sForbidText = args.sForbidTipText;
                };
                Zenterix.MessageBus.CommImpl.Impl.Request(getUserInChatRoomReq1);

                if (!bCanSpeak)
                {
                    rSendFlag = false;
                }

                // The frequency check runs only after the first check passed, and its callback
                // overwrites both bCanSpeak and the refusal text.
                if (rSendFlag)
                {
                    //检查自身是否已经被禁言（若能说话，则可以走下去）
                    Zenterix.MessageBus.CmdSpeak.IsCanSpeakOfFrequentlyReq getUserInChatRoomReq = new Zenterix.MessageBus.CmdSpeak.IsCanSpeakOfFrequentlyReq();
                    getUserInChatRoomReq.act = args =>
                    {
                        bCanSpeak = args.bCanSpeak;
                        sForbidText = args.sForbidTipText;
                    };
                    Zenterix.MessageBus.CommImpl.Impl.Request(getUserInChatRoomReq);

                    if (!bCanSpeak)
                    {
                        rSendFlag = false;
                    }
                }



                if (rSendFlag)
                {
                    //发送聊天
                    {
                        //request
                        Zenterix.MessageBus.CmdSpeak.SpeakConent req = new Zenterix.MessageBus.CmdSpeak.SpeakConent();
                        req.sContent = sNewValue;
                        Zenterix.MessageBus.CommImpl.Impl.Request(req);
                    }

                }
                else
                {
                    // Shows the refusal text. Stopping and starting the timer resets the
                    // countdown, so the tip stays for five seconds after the latest refusal.
                    bFullScreenShowUserForbidTip = true;
                    sFullScreenUserForbidTipText = sForbidText;

                    if (_fullScreenShowForbidTipTimer.Enabled)
                    {
                        _fullScreenShowForbidTipTimer.Stop();
                    }

                    _fullScreenShowForbidTipTimer.Start();
                }

            }
            catch
            {
            }
            // If an exception is thrown during the checks, the method returns whatever rSendFlag
            // held at that point.
            return rSendFlag;
        }
        #endregion

        #region 小窗口 弹幕优化
        /// <summary>
        /// Hides barrage at once, blocks the calling thread for 200 ms, then restarts the
        /// one-second timer whose handler shows barrage again. Repeated calls keep pushing the
        /// reshow back. Nothing happens when barrage is hidden or the decoder mode is 1.
        /// </summary>
        public void CheckBarrageForMinWinModel()
        {
            if (!bBarrageVisible || iVideoDecoderMode == 1) // 软解不支持
                return;

            try
            {

                BarrageAction?.Invoke(new BarrageStruct(false, iBarrageMode, iBarrageOpacity, iBarrageFont, bHaveBarrageMake && bUserBarrageMake));

                System.Threading.Thread.Sleep(200);


                if (_miniWinBarrageTimer.Enabled)
                {
                    _miniWinBarrageTimer.Stop();
                }

                _miniWinBarrageTimer.Start();
            }
            catch
            {
            }

           
        }

        #endregion
    }
}
