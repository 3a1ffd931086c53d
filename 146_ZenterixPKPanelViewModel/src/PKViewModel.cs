/*
 * Drives the team PK panel of a viewer's room through one shared view model. Panel state is pulled
 * when a live room is entered or when the panel first becomes visible, and it also arrives as
 * pushed notices. Every message is decoded into MultiPKPanelInfo and passed to
 * HandlePKStatusChange, which drops non-group modes, resets on the null status, and otherwise
 * recomputes teams, stage title, side, score bar, score texts and countdown on the UI thread.
 * Between notices a System.Timers.Timer counts the round down locally, and lazily loaded frame
 * lists plus three events let the view play the result, MVP and battle-report animations.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.Converter.Utility;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Zenterix.PKPanel.Model;
using Zenterix.PKPanel.UI;
using MsgBus;
using LocalCenter = global::MsgBus.LocalCenter;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Wup;


/*
指定game时的返回协议
[WS2DMS_LIVE]:main=solteren; sub=getLivingInfo; ret=0; iLiveSourceType=0; iIsSupportMultiPK=1; sActivityTitle=;
收到:event_MsgbusDeliver msgName:[PKPanelInfoNotice] msgType:[NoticeMessage] msgBizInfo:main=revenueui;sub=NoticePKTeamInfo;size=1084;cmd=16908293;time(ms)=68,content:[task=NoticePKTeamInfo;iPKStatus=3;iPKResult=-1;iRemainSeconds=1;iDoubleRemainSeconds=1;tLeftTeam=class ZENTERIX.PKTeamInfo{lTeamScore=132;vMemberInfo=[class ZENTERIX.PKUserInfo{sAvatarUrl=;sNickName=;iSpecialState=1;lScore=128;} class ZENTERIX.PKUserInfo{sAvatarUrl=;sNickName=;lScore=4;}];sTeamName=测试组;iScoreLevel=2;}

tRightTeam=class ZENTERIX.PKTeamInfo{lTeamScore=47;vMemberInfo=[class ZENTERIX.PKUserInfo{sAvatarUrl=;sNickName=;lScore=4;} class ZENTERIX.PKUserInfo{sAvatarUrl=;sNickName=;lScore=40;}];sTeamName=测试组2;iScoreLevel=3;};tInfo); size[1210]}
 */
namespace Zenterix.PKPanel.ViewModel
{
    /// <summary>
    /// Obtained only through Instance(); the private constructor is the one place the room-change
    /// and no-living handlers are registered with CenterInfo.
    /// </summary>
    public class PKViewModel : ViewModelBase
    {
        // The bus and the net hub are singletons; these name them as the calls below do.
        static CommImpl CommImpl => Zenterix.MessageBus.CommImpl.Impl;
        static NetImpl NetImpl => Zenterix.MessageBus.NetImpl.Impl;

        #region 图片加载
        /// <summary>
        /// Shared by both team setters to fetch member avatars at 113x113. The completion callback
        /// receives the target PKAnchorInfo back as its state object and assigns imgSource on it.
        /// </summary>
        private static readonly ImageLoadWorker ImageLoader = new ImageLoadWorker();
        #endregion

        #region 成员变量

        /// <summary>
        /// Created lazily under LockInstance by Instance().
        /// </summary>
        private static PKViewModel _instance = null;
        private static object LockInstance = new object();

        /// <summary>
        /// Raised by SetCountDownText when an End status arrives through a push notice, after the
        /// MVP has been chosen, so the view can play the result animation.
        /// </summary>
        public event Action ShowResultEvent;// PK结果展示
        /// <summary>
        /// Receives the bEnd flag from SetResultPanelStatus. It fires only when the requested
        /// show/end pair differs from the last pair recorded.
        /// </summary>
        public event Action<bool> SetResultEvent;// 控制PK结果展示

        /// <summary>
        /// Raised by the countdown timer when a round other than the fourth reaches zero under
        /// status Huge or TempZu. Because it comes from the timer, handlers run on the timer's
        /// thread and not on the UI thread.
        /// </summary>
        public event Action ShowBattleReportEvent;// PK结果展示
        /// <summary>
        /// Optional; every use is null-conditional. It is given the seconds value during the last
        /// ten seconds, and 0 to clear the number animation.
        /// </summary>
        public NumAnimationControl numAnimationCtrl;

        /// <summary>
        /// Holds the last message accepted by HandlePKStatusChange. The Set* helpers read status,
        /// round, remaining seconds and team scores from it, so it has to be assigned before they
        /// run.
        /// </summary>
        public ZENTERIX.MultiPKPanelInfo tMultiPKPanelInfo
        {
            get
            {
                return _tMultiPKPanelInfo;
            }
            set
            {
                Set("tMultiPKPanelInfo", ref _tMultiPKPanelInfo, value);
            }
        }

        // 主播队伍信息
        public ObservableCollection<PKAnchorInfo> vPKRedTeamInfo
        {
            get
            {
                return _vPKRedTeamInfo;
            }
            // The collection is replaced only when the member count changes. Otherwise
            // SetRedTeamInfo edits the existing PKAnchorInfo items in place, so bindings to those
            // items stay valid.
            set
            {
                Set("vPKRedTeamInfo", ref _vPKRedTeamInfo, value);
            }
        }

        // 主播队伍信息
        public ObservableCollection<PKAnchorInfo> vPKBlueTeamInfo
        {
            get
            {
                return _vPKBlueTeamInfo;
            }
            // Same replace-or-edit rule as the red list, applied by SetBlueTeamInfo.
            set
            {
                Set("vPKBlueTeamInfo", ref _vPKBlueTeamInfo, value);
            }
        }

        //红队加buff的主播
        public PKAnchorInfo tRedBuffAnchor
        {
            get
            {
                return _tRedBuffAnchor;
            }
            // Set by the countdown timer to the last red member whose eBuffState is 1 when a round
            // ends. If no member has the buff, the previous anchor is kept.
            set
            {
                Set("tRedBuffAnchor", ref _tRedBuffAnchor, value);
            }
        }

        //蓝队加Buff的主播
        public PKAnchorInfo tBlueBuffAnchor
        {
            get
            {
                return _tBlueBuffAnchor;
            }
            // Blue counterpart of tRedBuffAnchor, chosen the same way.
            set
            {
                Set("tBlueBuffAnchor", ref _tBlueBuffAnchor, value);
            }
        }

        // 队伍胜场次数
        public string sTeamRedScoreText
        {
            // Shows the ready label during WaitingReady, the team's lTeamScore once a session is
            // under way, and is empty otherwise; see SetPKScoreText.
            get
            {
                return _sTeamRedScoreText;
            }
            set
            {
                Set("sTeamRedScoreText", ref _sTeamRedScoreText, value);
            }
        }

        public string sTeamBlueScoreText
        {
            get
            {
                return _sTeamBlueScoreText;
            }
            set
            {
                Set("sTeamBlueScoreText", ref _sTeamBlueScoreText, value);
            }
        }

        public TeamRedPKResult eTeamRedPKResult
        {
            get
            {
                // SetCountDownText and SetResultPanelStatus cast iPKResult directly into this
                // enum, so it can hold values other than -1, 0 and 1. GetResultImageList falls
                // back to the draw frames for any such value.
                return _eTeamRedPKResult;
            }
            set
            {
                Set("eTeamRedPKResult", ref _eTeamRedPKResult, value);
            }
        }

        // PK倒计时
        public string sPKCountDown
        {
            get
            {
                // Written as mm:ss by the timer thread on every tick, and set to fixed texts by
                // SetCountDownText and ResetPKData on the UI thread.
                return _sPKCountDown;
            }
            set
            {
                Set("sPKCountDown", ref _sPKCountDown, value);
            }
        }

        // 阶段播报
        public string sStageHeader
        {
            get
            {
                return _sStageHeader;
            }
            set
            {
                Set("sStageHeader", ref _sStageHeader, value);
            }
        }

        //向上为红队,  向下为蓝队
        public bool bLeftMySide
        {
            get
            {
                // SetSideText sets this to true when the current room's pid belongs to the red
                // (left) team.
                return _bLeftMySide;
            }
            set
            {
                Set("bLeftMySide", ref _bLeftMySide, value);
            }
        }

        // 设置百分比需要判断，避免有时候会越界
        public int iLeftPercent
        {
            get
            {
                return _iLeftPercent;
            }
            set
            {
                // With ratio 12.0 the particle follows the clamped percent. Examples: 15 gives 67,
                // 50 gives 12*35+67 = 487, and 85 gives 12*70+67 = 907. A raw value of 100 is
                // stored as 85, and a raw value of 3 is stored as 15.
                value = value < _minPercent ? _minPercent : value;
                value = value > _maxPercent ? _maxPercent : value;
                Set("iLeftPercent", ref _iLeftPercent, value);
                iParticleX = (int)(ratio * (iLeftPercent - _minPercent)) + iParticleMinX;
            }
        }
        // MVP主播专属元素
        public PKAnchorInfo tMvpAnchor
        {
            get
            {
                // GetMvpAnchor() assigns this only for a red win or loss. A draw leaves the
                // previous MVP unchanged.
                return _tMvpAnchor;
            }
            set
            {
                Set("tMvpAnchor", ref _tMvpAnchor, value);
            }
        }
        // 结果面板是否展示
        public bool bShowResultPanel
        {
            get
            {
                // Only SetResultPanelStatus sets this, and only to true while the status is End.
                // While it is true, SetCountDownText skips its result branch.
                return _bShowResultPanel;
            }
            set
            {
                Set("bShowResultPanel", ref _bShowResultPanel, value);
            }
        }
        // 粒子动画索引
        public int iParticleAnimIndex
        {
            get
            {
                // A value of -1 means the particle animation is parked. While the countdown runs,
                // the timer advances it modulo iParticleAnimMax, giving 0 to 44.
                return _iParticleAnimIndex;
            }
            set
            {
                Set("iParticleAnimIndex", ref _iParticleAnimIndex, value);
            }
        }
        // 粒子动画x坐标
        public int iParticleX
        {
            get
            {
                // In this class it is written only by the iLeftPercent setter.
                return _iParticleX;
            }
            set
            {
                Set("iParticleX", ref _iParticleX, value);
            }
        }
        // header是否展示
        public bool bHeaderShow
        {
            get
            {
                // True for rounds one to four and for the End status; false otherwise, as set by
                // SetStageTitle.
                return _bHeaderShow;
            }
            set
            {
                Set("bHeaderShow", ref _bHeaderShow, value);
            }
        }
        #endregion

        #region 成员函数
        #region 获得实例对象
        public static PKViewModel Instance()
        {
            // The outer test skips the lock once the instance exists. The inner test stops two
            // threads that both saw null from creating two instances and registering the handlers
            // twice.
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new PKViewModel();
                    }
                }
            }
            return _instance;
        }
        #endregion
        #endregion

        /// <summary>
        /// Mirrors tMultiPKPanelInfo.iPKStatus for binding. It is written only on the UI thread.
        /// </summary>
        private int _iPKStatus;
        public int iPKStatus
        {
            get
            {
                return _iPKStatus;
            }
            set
            {
                Set("iPKStatus", ref _iPKStatus, value);
            }
        }

        /// <summary>
        /// Default team names. They are restored by ResetPKData and used when a team arrives
        /// without a name.
        /// </summary>
        private string _sRedTeamName = "红队";
        public string sRedTeamName
        {
            get
            {
                return _sRedTeamName;
            }
            set
            {
                Set("sRedTeamName", ref _sRedTeamName, value);
            }
        }

        private string _sBlueTeamName = "蓝队";
        public string sBlueTeamName
        {
            get
            {
                return _sBlueTeamName;
            }
            set
            {
                Set("sBlueTeamName", ref _sBlueTeamName, value);
            }
        }

        /// <summary>
        /// Copied from lScoreLevel and cast to int by the team setters; reset to 0 by ResetPKData.
        /// </summary>
        private int _lRedScoreLevel;
        public int lRedScoreLevel
        {
            get
            {
                return _lRedScoreLevel;
            }
            set
            {
                Set("lRedScoreLevel", ref _lRedScoreLevel, value);
            }
        }

        private int _lBlueScoreLevel;
        public int lBlueScoreLevel
        {
            get
            {
                return _lBlueScoreLevel;
            }
            set
            {
                Set("lBlueScoreLevel", ref _lBlueScoreLevel, value);
            }
        }

        /// <summary>
        /// Built once by GetResultImageList: one list of iResultAnimCount frames for each outcome.
        /// </summary>
        private Dictionary<TeamRedPKResult, List<BitmapImage>> vResultImages; //为了方便查找,做此选项
        /// <summary>
        /// Built once by GetMvpImageList with iMvpAnimImgCount frames.
        /// </summary>
        private List<BitmapImage> lMvpImages;// mvp动画

        /// <summary>
        /// Follows the sign of iPKResult from the red (left) team's point of view.
        /// </summary>
        public enum TeamRedPKResult
        {
            ResultLost = -1,
            ResultDraw = 0,
            ResultWin = 1,
        }
        /// <summary>
        /// Compared with iPKRoundCount. RoundFour is the final duel: SetStageTitle gives it its own
        /// title, and the timer raises no battle report after it.
        /// </summary>
        private enum PKRound
        {
            RoundNull = 0,
            RoundOne = 1,
            RoundTwo = 2,
            RoundThree = 3,
            RoundFour=4,

        }
        /// <summary>
        /// Selects the viewpoint for GetResultImageList; the blue side receives the mirror of the
        /// red result.
        /// </summary>
        public enum PKSide
        {
            Side_Red = 0,
            Side_Blue =1,
        }
        // 获得时候房间信息
        private bool bFirstInit { get; set; } = true;
        // pk面板是否可见 房间号是否一致
        private bool _bGridVisible = true;

        /// <summary>
        /// Starts as an empty info object, so status and round read as 0 until the first message
        /// arrives.
        /// </summary>
        private ZENTERIX.MultiPKPanelInfo _tMultiPKPanelInfo = new ZENTERIX.MultiPKPanelInfo();
        private ObservableCollection<PKAnchorInfo> _vPKRedTeamInfo = new ObservableCollection<PKAnchorInfo>();
        private ObservableCollection<PKAnchorInfo> _vPKBlueTeamInfo = new ObservableCollection<PKAnchorInfo>();

        private PKAnchorInfo _tRedBuffAnchor = new PKAnchorInfo();
        private PKAnchorInfo _tBlueBuffAnchor = new PKAnchorInfo();
        private string _sTeamRedScoreText = string.Empty;
        private string _sTeamBlueScoreText = string.Empty;
        private TeamRedPKResult _eTeamRedPKResult = TeamRedPKResult.ResultWin; //将值设置为win主要控制结果面板标题
        private string _sPKCountDown = string.Empty;
        private string _sStageHeader = string.Empty;
        /// <summary>
        /// Pixels per percent point of the bar. The 70 points between 15 and 85, times 12, span 840
        /// pixels, which is the distance from iParticleMinX to iParticleMaxX.
        /// </summary>
        private double ratio = 12.0;
        private int _iLeftPercent = 50;
        private PKAnchorInfo _tMvpAnchor = new PKAnchorInfo();
        private const int iParticleMinX = 67;
        private const int iParticleMaxX = 907;
        private int iParticleAnimMax = 45;// 总帧数
        private int _iParticleAnimIndex = -1;// 当前帧数
        /// <summary>
        /// Equals the position the setter computes for 50 percent, the starting value of
        /// _iLeftPercent.
        /// </summary>
        private int _iParticleX = 487;
        public const int iMvpAnimImgCount = 17;// mvp专属动画总帧数
        public const int iMvpAnimInterval = 80;// 动画间隔ms
        public const int iResultAnimCount = 18;// 播报专属动画总帧数
        public const int iResultAnimInterval = 80;// 动画间隔ms
        private bool _bLeftMySide = false;
        /// <summary>
        /// The range iLeftPercent is clamped to.
        /// </summary>
        private const int _minPercent = 15;
        private const int _maxPercent = 85;
        /// <summary>
        /// Seconds left at dtStartPKTime. Each Huge-status message reloads it, so the local
        /// countdown resynchronises on every notice.
        /// </summary>
        private int iPKRemainSecond = 0; //轮次剩余时间
        private bool _bShowResultPanel = false;
        /// <summary>
        /// Together with bLastResultEnd, this is the pair last applied by SetResultPanelStatus,
        /// used to skip calls that would change nothing.
        /// </summary>
        private bool bLastResultShow = false;
        private bool bLastResultEnd = false;
        private bool _bHeaderShow = false;
        /// <summary>
        /// Status of the previous message seen by SetCountDownText. An End that follows another End
        /// is shown without replaying the animation.
        /// </summary>
        private int iLastPkStatus = 0;

        /*
         * 这个界面其实有两个效果，一个是PK面板。一个是PK结果
方式很简单。进入房间，这时候PK面板显示。
连麦的过程中，时间通知这里包可以忽略
房管2.0那套MultiPKPanelInfoNotice，手机36那套MultiPKMemberInfoNotice,以Web那套为主，增加/payframe/pkPanel/request/getMultiPKPanelInfo这个url，里面iPKStats用来区分连麦类型，目前只有组队pk显示PK面板。iPkResult在每阶段是用来区分当前这个阶段连麦的类型（每个阶段可能由组队玩法切换到剪刀包袱锤，或者麦序等玩法）
iPKStatus用来区分PK状体【未开始（不存在PK），等待好友加入 iPKStatus=1，等待好友就绪 iPKStatus=2，PK阶段中 iPKStatus=3，懒人暂组iPKStatus = 4，PK结束 iPKStatus=5。】
这里要清理一个概念，其实mulit pk panel不只是三打三，ABCD，可由signal，ABC，multi ABCD，multi ABC的形式进行组合，因此这里不要固定化，简化每阶段的含义为：signal是在没有连麦的情况下增加观众interact
ABC是某个对象的三局制对战
Multi ABCD是多个对象的三局制对战
Multi ABC是PK多局第四局出现的最终对决
         */
        private PKViewModel()
        {
            // The timer must exist before any handler can run, because ResetPKData and
            // SetCountDownText stop and start it.
            InitTimer();
            // Room-change handler. Exceptions are swallowed so a bad notification cannot break the
            // central dispatcher.
            CenterInfo.Instance().Register(LocalCenterDefine.LocalCenter_NotifyRoomChanged, (o) =>
            {
                try
                {
                    LocalCenter.NotifyRoomChanged notify_room_changed = o as LocalCenter.NotifyRoomChanged;
                    if (o == null)
                    {
                        return;
                    }
                    // Room changes flagged bAnchor are ignored.
                    if (notify_room_changed.bAnchor)
                    {
                        return;
                    }
                    // On entry the previous room's state is cleared first. Panel info is then
                    // requested only if the cached living info reports the room as live. Leaving a
                    // room does nothing here.
                    if (notify_room_changed.bEnter)
                    {
                        ResetPKData();
                        GetLivingInfoRsp rsp = CenterInfo.Instance().LivingInfoRsp as GetLivingInfoRsp;
                        if (rsp == null)
                        {
                            return;
                        }
                        if (rsp.bIsLiving > 0)
                        {
                            ReqTeamPKInfo();
                        }                       
                    }
                }
                catch (Exception)
                {

                }
            });
            // When the room reports no living info, the panel is cleared.
            CenterInfo.Instance().Register(LocalCenterDefine.LocalCenter_NotifyNoLivingInfo, obj =>
            {
                try
                {
                    if (!(obj is LocalCenter.NotifyNoLivingInfo))
                    {
                        return;
                    }
                    ResetPKData();
                }
                catch (Exception)
                {
                }
            });
        }

        #region 定时器相关
        private void InitTimer()
        {
            // The interval equals iResultAnimInterval, 80 ms. Each tick advances the particle
            // frame and recomputes the remaining time from the clock instead of counting ticks.
            // SetCountDownText starts the timer; this method does not.
            oneRoundTimer = new System.Timers.Timer();
            oneRoundTimer.Interval = iResultAnimInterval;
            oneRoundTimer.Elapsed += PKCountDownTimer_Elapsed;
        }

        /// <summary>
        /// The MVP is taken from the winning side: red when iPKResult is 1, blue when it is -1.
        /// </summary>
        private void GetMvpAnchor()
        {
            if (tMultiPKPanelInfo.iPKResult == (int)TeamRedPKResult.ResultWin)
            {
                tMvpAnchor = GetMvpAnchor(vPKRedTeamInfo);
            }
            else if (tMultiPKPanelInfo.iPKResult == (int)TeamRedPKResult.ResultLost)
            {
                tMvpAnchor = GetMvpAnchor(vPKBlueTeamInfo);
            }
        }

        private System.Timers.Timer oneRoundTimer;
        /// <summary>
        /// Set together with iPKRemainSecond each time a Huge-status message arrives.
        /// </summary>
        private DateTime dtStartPKTime;

        //轮次PK结束计时器
        void PKCountDownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Elapsed is raised on a thread-pool thread. The property writes below therefore
                // happen off the UI thread, unlike those HandlePKStatusChange dispatches.
                TimeSpan ts = DateTime.Now - dtStartPKTime;
                // Only whole elapsed seconds are subtracted. Example: iPKRemainSecond 75 with 20.6
                // s gone truncates to 20, leaving remainSecond 55.
                int remainSecond = iPKRemainSecond - (int)ts.TotalSeconds;                 
                // At zero the timer stops itself. It restarts only when a later Huge message
                // reaches SetCountDownText.
                if (remainSecond <= 0)
                {
                    oneRoundTimer.Stop();
                    if (tMultiPKPanelInfo.iPKStatus == (int)PkStatus.EPKStatus_Huge ||
                        tMultiPKPanelInfo.iPKStatus == (int)PkStatus.EPKStatus_TempZu)
                    {
                        // Rounds one to three end with a battle report. The fourth round goes
                        // straight on to the End notice.
                        if (tMultiPKPanelInfo.iPKRoundCount != (int)PKRound.RoundFour)
                        {
                            //获取成就的一方，同时只有一方加成
                            ShowBattleReportEvent?.Invoke();
                            // Scans the whole team, so the last member with eBuffState 1 wins. If
                            // none has it, the earlier anchor stays.
                            foreach (var item in vPKRedTeamInfo)
                            {
                                if(item.eBuffState==1)
                                {
                                    tRedBuffAnchor = item;
                                }
                            }
                            foreach (var item in vPKBlueTeamInfo)
                            {
                                if (item.eBuffState == 1)
                                {
                                    tBlueBuffAnchor = item;
                                }
                            }
                            
                            //输出结果的战报    
                            sPKCountDown = "";
                            // Hides the result panel. SetResultEvent(false) is raised only if the
                            // recorded pair was not already false/false.
                            SetResultPanelStatus(false, false);
                        }

                        
                }
                    //显示数字倒计时动画
                    numAnimationCtrl?.ShowNumAnimation(0);
                    // Parks the particle animation whatever the status was.
                    this.iParticleAnimIndex = -1;
                }
                else
                {
                    //显示倒计时
                    int minutes = remainSecond / 60;
                    // Example: 65 seconds left gives 01:05; 9 seconds left gives 00:09 and starts
                    // the number animation with 9.
                    int seconds = remainSecond % 60;
                    sPKCountDown = String.Format("{0:D2}:{1:D2}", minutes, seconds);
                    //数字倒计时动画
                    this.iParticleAnimIndex = (this.iParticleAnimIndex + 1) % this.iParticleAnimMax;
                    // Only the last ten seconds show the big number; every other tick clears it
                    // with 0.
                    if (minutes == 0 && seconds <= 10)
                    {
                        numAnimationCtrl?.ShowNumAnimation(seconds);                      
                    }
                    else
                    {
                        numAnimationCtrl?.ShowNumAnimation(0);
                    }
                }
            }
            catch (Exception err)
            {
                // Logged through the bus and to the console; the tick is simply skipped.
                CommImpl.PostMessage(new TafLog(string.Format("异常：{0}", err.Message), true));
                Console.WriteLine(err.Message);
            }
        }
        #endregion

        //展示结果和结束战报
        private void SetResultPanelStatus(bool bShow, bool bEnd) //展示结果
        {
            try
            {
                // The result is copied only while the status is End, so an earlier call cannot
                // overwrite it with a running round's value.
                bool bResultStatus = tMultiPKPanelInfo.iPKStatus == (int)PkStatus.EPKStatus_End;                
                if (bResultStatus)
                {
                    eTeamRedPKResult = (TeamRedPKResult)tMultiPKPanelInfo.iPKResult;
               }
    
                // Acts only when the requested pair differs from the recorded one, so repeated
                // identical requests raise SetResultEvent only once.
                if (bLastResultShow != bShow || bLastResultEnd != bEnd)
                {
                    // The recorded show flag is shown-and-ended. A request to show while not yet
                    // at End is stored as false and compares as different on the next call with
                    // bShow true.
                    bLastResultShow = (bShow && bResultStatus);
                    bShowResultPanel = (bShow && bResultStatus);
                    bLastResultEnd = bEnd;
                    SetResultEvent?.Invoke(bEnd);
                }
         
            }
            catch (Exception)
            {

            }
        }
        //获取MVP主播
        private PKAnchorInfo GetMvpAnchor(ObservableCollection<PKAnchorInfo> vPKTeamInfo)
        {
            try
            {
                // An empty team returns this blank anchor rather than null. Null is returned only
                // if the loop throws.
                PKAnchorInfo mvpInfo = new PKAnchorInfo();
                long teamRoundScore = -1;
                foreach (var item in vPKTeamInfo)
                {
                    // The comparison is strict, so ties go to the earlier member. Example: scores
                    // 30, 50, 50 select the second member.
                    if (item.lScore > teamRoundScore)
                    {
                        teamRoundScore = item.lScore;// 避免因单个主播比分为0，无法获取MVP
                        mvpInfo = item;
                    }
                }
                return mvpInfo;
            }
            catch (Exception)
            {

            }
            return null;
        }

        #region 网络协议
        // 当小窗口PK面板从不可见变为可见状态，则进行队伍pk信息获取
        public void PKPanelVisibleStateChanged(bool bVisible)
        {
            // Only the first time the panel becomes visible triggers a pull. Later changes just
            // record the flag.
            _bGridVisible = bVisible;
            if (_bGridVisible && bFirstInit)
            {
                bFirstInit = false;
                ReqTeamPKInfo();
            }
        }
        private void ReqTeamPKInfo()
        {
            try
            {
                // The request identifies the current user and the room's pid from CenterInfo.
                GetMultiPKPanelInfoReq request = new GetMultiPKPanelInfoReq();
                request.tId = CenterInfo.Instance().UserId();
                request.lPid = CenterInfo.Instance().lRoomPid;
                TafReq req = new TafReq();
                req.Pack = WupHelper.MakeupPacket<GetMultiPKPanelInfoReq>(request, "revenueui", "getMultiPKPanelInfo");
                // The completion handler is attached before the request is sent, so a fast reply
                // is not lost.
                req.act3 += OnReqTeamPKInfoFinished;
                NetImpl.NetRequest(req);
                TafLog log = new TafLog(string.Format("tId.lUid={0},lpid={1}",  request.tId.lUid, request.lPid));
                CommImpl.PostMessage(log);
            }
            catch (Exception err)
            {
                CommImpl.PostMessage(new TafLog(string.Format("异常：{0}", err.Message), true));
                Console.WriteLine(err.Message);
            }
        }

        private void OnReqTeamPKInfoFinished(UniPacket response, object obj, int ret)
        {
            try
            {
                // A null response, such as one from a failed request, is dropped without a log
                // entry.
                if (response == null)
                {
                    return;
                }
                GetMultiPKPanelInfoRsp rsp = WupHelper.PacketToResp<GetMultiPKPanelInfoRsp>(response);
                if (rsp == null || rsp.tInfo == null)
                {
                    TafLog ilog = new TafLog("GetMultiPKPanelInfoRsp is empty");
                    CommImpl.PostMessage(ilog);
                    return;
                }
                // The pull passes bNeedResulAnim false. A PK that has already ended therefore
                // shows its final panel without replaying the result animation.
                var info = bDebugMode ? SetDebugData() : rsp.tInfo;
                PostRspMsgLog(info, "OnReqTeamPKInfoFinished");
                HandlePKStatusChange(info, false);
            }
            catch (Exception err)
            {
                CommImpl.PostMessage(new TafLog(string.Format("异常：{0}", err.Message), true));
                Console.WriteLine(err.Message);
            }
        }
        #endregion


        #region 构建房间PK面板
        private bool bLoad = false;
        /// <summary>
        /// Always returns true. The first call queues creation on the UI thread, and bLoad is set
        /// only when that callback runs. A repeat queued before then is harmless, because
        /// CreatePKControl does nothing when the control is already in the grid.
        /// </summary>
        private bool CheckLoad() // 构建房间PK面板
        {
            try
            {
                if (bLoad )
                {
                    return true;
                }
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    bLoad = true;
                   // pkPanelCtrl must be assigned before the first group-mode message, because its
                   // PKBar grid is where the shared control is placed.
                   CreatePKControl(pkPanelCtrl.PKBar);
                });
                
            }
            catch (Exception err)
            {
                CommImpl.PostMessage(new TafLog(err.Message));
            }
            return true;
        }

        private static PKControl pkControl = null;
        internal static PKControl PKControlInstance()
        {
            // Created lazily. Here it is reached only from CreatePKControl, which runs on the UI
            // thread.
            return pkControl ?? (pkControl = new PKControl());
        }
        #endregion
        private static void CreatePKControl(Grid gr)
        {
            try
            {
                // A WPF element can have only one parent. Adding it to a second Grid while it is
                // still a child of another throws, so it is detached from the old Grid first. If
                // it already sits in this grid, nothing happens.
                if (PKControlInstance().Parent == null)
                {
                    gr.Children.Add(PKControlInstance());
                }
                else if (PKControlInstance().Parent != gr)
                {
                    ((PKControlInstance().Parent as Grid)).Children.Remove(PKControlInstance());
                    gr.Children.Add(PKControlInstance());
                }
            }
            catch
            {
            }
        }
        public void EnterRoom()
        {
          
        }
        //静态展示模式
        public PKPanelCtrl pkPanelCtrl = null;
        /// <summary>
        /// When true, every pull response is replaced by SetDebugData's synthetic panel.
        /// </summary>
        private bool bDebugMode =  false;

       //init 初始化数据
        private void ResetPKData()
        {
            // Does nothing until CheckLoad's UI callback has set bLoad.
            if(!bLoad)
            {
                return;
            }
            // All resets run on the UI thread, matching the writes made by HandlePKStatusChange.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    sBlueTeamName = "蓝队";
                    sRedTeamName = "红队";
                    lRedScoreLevel = 0;
                    lBlueScoreLevel = 0;
                    iPKStatus = 0;
                    // Clearing the previous status makes the next End count as a fresh result, so
                    // its animation can play.
                    iLastPkStatus = 0;
                    SetResultPanelStatus(false, false);
                    iLeftPercent = 50;
                    vPKRedTeamInfo.Clear();
                    vPKBlueTeamInfo.Clear();
                    // A new empty info object means later reads of status, round and teams see 0
                    // and null instead of stale data.
                    tMultiPKPanelInfo = new ZENTERIX.MultiPKPanelInfo();
                    sPKCountDown = "等待";
                    eTeamRedPKResult = TeamRedPKResult.ResultWin;
                    // Stops any running countdown so it cannot rewrite the text with the old
                    // room's time.
                    oneRoundTimer.Stop();
                    numAnimationCtrl?.ShowNumAnimation(0);


                }
                catch (Exception err)
                {
                    CommImpl.PostMessage(new TafLog(string.Format("异常：{0}", err.Message), true));
                    Console.WriteLine(err.Message);
                }
          
            });
        }


        private void PostRspMsgLog(MultiPKPanelInfo rsp, string method)
        {
            // One line per message with its status, result, remaining seconds, mode, the
            // concatenated round results and the round count.
            TafLog log = new TafLog(string.Format("*******{0}: iPKStatus={1}, iPKResult={2}, iRemainSeconds={3}, iPKModeType={4}, vPKResults={5}, iPKRoundCount={6}",
                   method, rsp.iPKStatus, rsp.iPKResult, rsp.iRemainSeconds, rsp.iPKModeType, _makePKResult(rsp.vPKResults), rsp.iPKRoundCount));
            CommImpl.PostMessage(log);
        }

        public void DoMultiPKMemberInfoNotice(long uri, List<byte> data)
        {
            // Decodes the pushed payload. A null result means nothing could be decoded, and the
            // notice is ignored.
            MultiPKPanelInfo notice = WupHelper.ByteToResp<MultiPKPanelInfo>(data.ToArray());
            if (notice == null)
            {
                return;
            }
            //避免混淆，ABC的阶段内部名为MultiPKMemberInfoNotice，所以为了防止混淆，两个阶段合并的协议命名为：MultiPKPanelInfoNotice
            PostRspMsgLog(notice, "DoMultiPKMemberInfoNotice");
            // Push notices pass true so that an End arriving live plays the result animation.
            HandlePKStatusChange(notice, true);

        }

        private string _makeTeamInfo(PKTeamInfo team)
        {
            // A null team logs as an empty string.
            if (team == null)
            {
                return "";
            }
            string members = "";
            // Appends each member with its index, pid, nickname and score.
            for (int i = 0; i < team.vMemberInfo.Count; i++)
            {
                var member = team.vMemberInfo.ElementAt(i);
                string m = String.Format(" 成员{0}, lPid={1}, sNickName={2}, lScore={3}", i, member.lPid, member.sNickName, member.lScore);
                members += m;
            }
            return String.Format("sTeamName={0}, lTeamScore={1}, lScoreLevel={2}, iIsReady={3}, vMemberInfo:{4}",
                team.sTeamName, team.lTeamScore, team.lScoreLevel, team.iIsReady, members);
        }

        private string _makePKResult(List<int> vPKResults)
        {
            if (vPKResults == null)
            {
                return "";
            }
            string ret = "小局结果：";
            // Results are concatenated with no separator. Example: [1, -1, 0] gives the prefix
            // followed by 1-10.
            foreach (var r in vPKResults)
            {
                ret += r.ToString();
            }
            return ret;
        }

        //设置测试数据
        private MultiPKPanelInfo SetDebugData()
        {
            try
            {
                // Clears the current panel first so the synthetic data starts from defaults.
                ResetPKData();
                PKTeamInfo tLeftTeam = new PKTeamInfo();
                tLeftTeam.sTeamName = "测试红队";
                tLeftTeam.lTeamScore = 0;
                RandomNumber(10002);
                tLeftTeam.iIsReady = 1;
                tLeftTeam.vMemberInfo = new List<PKUserInfo>();
                tLeftTeam.lScoreLevel = RandomNumber(5);
                // Each synthetic team has three members. Member 0 carries the special state, so it
                // becomes a buff anchor.
                for (int i = 0; i < 3; ++i)
                {
                    tLeftTeam.vMemberInfo.Add(SetMemberInfo(i));
                }
                PKTeamInfo tRightTeam = new PKTeamInfo();
                tRightTeam.sTeamName = "测试蓝队";
                tRightTeam.lTeamScore = 0;
                RandomNumber(10001);
                tRightTeam.iIsReady = 1;
                tRightTeam.vMemberInfo = new List<PKUserInfo>();
                tRightTeam.lScoreLevel = RandomNumber(6);
                for (int i = 0; i < 3; ++i)
                {
                    tRightTeam.vMemberInfo.Add(SetMemberInfo(i));
                }
                // The synthetic panel is a group-mode PK in status 3, round one, with 11 seconds
                // left and a red win. It passes the mode filter and starts the countdown.
                var panelInfo = new MultiPKPanelInfo()
                {
                    iPKStatus = 3,
                    iPKResult = 1,//0平局，大于0红队赢，小于0蓝队赢
                    iRemainSeconds = 11,
                    iDoubleRemainSeconds = 10,
                    iPKRoundCount = 1,
                    tLeftTeam = tLeftTeam,
                    tRightTeam = tRightTeam,
                    iPKModeType = (int)PkMode.ePkGroupForce

                };
                return panelInfo;

            }
            catch (Exception)
            {

            }
            return null;
        }

        public int RandomNumber(int n = 999)
        {
            // Returns 0 to n-1. n must be positive, because n = 0 makes the modulo divide by zero.
            return new Random().Next(0, int.MaxValue) % n;
        }
        public PKUserInfo SetMemberInfo(int i = 0)
        {
            PKUserInfo member = new PKUserInfo();
            member.lPid = RandomNumber(9999999);
            member.sNickName = "小小" + RandomNumber().ToString();
            // Only member 0 sets iSpecialState to 1; the other cases differ only in avatar.
            switch (i)
            {
                case 0:
                    member.sAvatarUrl = "https://b-ssl.duitang.com/uploads/item/201502/08/20150208152029_Juh5X.jpeg";
                    member.iSpecialState = 1;
                    break;
                case 1:
                    member.sAvatarUrl = "https://c-ssl.duitang.com/uploads/item/202005/12/20200512150320_rbvcy.thumb.300_300_c.png";
                    break;
                case 2:
                    member.sAvatarUrl = "https://c-ssl.duitang.com/uploads/item/202005/20/20200520153344_mhyxf.thumb.300_300_c.jpg";
                    break;
             }
            // The score is 0 to 999.
            member.lScore = RandomNumber(1000);
            // An empty live info lets the team setters read lTid and lSid without a null member.
            member.tLiveInfo = new PresenterChannelInfo();
            return member;
        }

        /// <summary>
        /// The single handler for pulled and pushed panel data. bNeedResulAnim is false only for
        /// the pull.
        /// </summary>
        private void HandlePKStatusChange(MultiPKPanelInfo rsp, bool bNeedResulAnim = true)
        {
            try
            {
                // Any mode other than the group mode clears the panel. For example, a stage
                // switching to another game hides team data.
                if(rsp.iPKModeType!=(int)PkMode.ePkGroupForce)
                {
                    ResetPKData();
                    return;
                }
                // Ensures the control is placed before any data is shown.
                if (CheckLoad())
                {
                    // Status Null means no PK, so the panel is cleared instead of drawn.
                    if (rsp.iPKStatus == (int)PkStatus.EPKStatus_Null)
                    {
                        ResetPKData();
                    }
                    else
                    {
                        // Order matters. The message is stored first because the later steps read
                        // it. Teams are filled before SetSideText, which scans the red list.
                        // SetCountDownText comes last, because it may pick the MVP from the teams
                        // and it records iLastPkStatus.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            tMultiPKPanelInfo = rsp;
                            iPKStatus = tMultiPKPanelInfo.iPKStatus;
                            SetRedTeamInfo(rsp.tLeftTeam);
                            SetBlueTeamInfo(rsp.tRightTeam);
                            SetStageTitle();
                            SetSideText();
                            SetPkBgPercent();
                            SetPKScoreText();
                            SetCountDownText(bNeedResulAnim);
                        });
                    }
                }
                // Logged right after queuing, so it may run before the blue member list has been
                // reversed on the UI thread.
                TafLog log = new TafLog(string.Format("*******leftTeam: {0} \r\n *******rightTeam: {1}", _makeTeamInfo(rsp.tLeftTeam), _makeTeamInfo(rsp.tRightTeam)));
                CommImpl.PostMessage(log);
            }
            catch (Exception err)
            {
                CommImpl.PostMessage(new TafLog(string.Format("异常：{0}", err.Message), true));
                Console.WriteLine(err.Message);
            }
        }

        private void SetBlueTeamInfo(PKTeamInfo tRightTeam)
        {
            try
            {
                if (tRightTeam == null)
                {
                    return;
                }
                // At most three members are shown. Example: five members fill three slots.
                int mCount = Math.Min(tRightTeam.vMemberInfo.Count, 3); // 强制最多只获取3个主播
                // Rebuilding only on a count change keeps existing items, and their bindings,
                // across score updates.
                if (vPKBlueTeamInfo.Count == 0 || vPKBlueTeamInfo.Count != mCount)
                {
                    var newList = new ObservableCollection<PKAnchorInfo>();
                    for (int i = 0; i < mCount; i++)
                    {
                        var member = new PKAnchorInfo();
                        newList.Add(member);
                    }
                    vPKBlueTeamInfo = newList;
                }
                
                
                // The blue member list is reversed before copying, so the blue slots run in the
                // opposite order to the red ones. The reversed list is also the one kept in
                // tMultiPKPanelInfo.
                tRightTeam.vMemberInfo.Reverse();
                sBlueTeamName = tRightTeam.sTeamName ?? "蓝队";
                lBlueScoreLevel = (int)tRightTeam.lScoreLevel;
                for(int j=0;j<mCount;j++)
                {
                    var member = tRightTeam.vMemberInfo.ElementAt(j);
                    vPKBlueTeamInfo.ElementAt(j).sAvatarUrl = member.sAvatarUrl;
                    vPKBlueTeamInfo.ElementAt(j).sNick = member.sNickName;
                    vPKBlueTeamInfo.ElementAt(j).lUid = member.lPid;
                    // A member without tLiveInfo throws here. The outer catch then logs it, and
                    // the remaining slots keep their previous values.
                    vPKBlueTeamInfo.ElementAt(j).lChannelId = member.tLiveInfo.lTid;
                    vPKBlueTeamInfo.ElementAt(j).lSubChannelId = member.tLiveInfo.lSid;

                    vPKBlueTeamInfo.ElementAt(j).eBuffState = member.iSpecialState;
                    vPKBlueTeamInfo.ElementAt(j).lScore = member.lScore;
                    vPKBlueTeamInfo.ElementAt(j).lRoundScore = member.lSupplyScore;

                    if (!String.IsNullOrEmpty(member.sAvatarUrl))
                    {
                        // The avatar is loaded only when a URL is present. An empty URL leaves the
                        // slot's previous image.
                        ImageLoader.GenerateImage(member.sAvatarUrl, 113, 113, vPKBlueTeamInfo.ElementAt(j), (uri, img, obj) =>
                        {
                            try
                            {
                                (obj as PKAnchorInfo).imgSource = img;
                            }
                            catch (Exception err)
                            {
                                CommImpl.PostMessage(new TafLog(string.Format("下载图片异常：{0}", err.Message), true));
                                Console.WriteLine(err.Message);
                            }
                        });
                    }
                }
            }
            catch (Exception err)
            {
                CommImpl.PostMessage(new TafLog(string.Format("异常：{0}", err.Message), true));
                Console.WriteLine(err.Message);
            }
        }

        private void SetRedTeamInfo(PKTeamInfo tLeftTeam)
        {
            try
            {
                if (tLeftTeam == null)
                {
                    return;
                }
                // Same cap of three members as the blue side. The red list is copied in message
                // order, without reversal.
                int mCount = Math.Min(tLeftTeam.vMemberInfo.Count, 3); // 强制最多只获取3个主播

                if (vPKRedTeamInfo.Count == 0 || vPKRedTeamInfo.Count != mCount)
                {
                    var newList = new ObservableCollection<PKAnchorInfo>();
                    for (int i = 0; i < mCount; i++)
                    {
                        var member = new PKAnchorInfo();
                        newList.Add(member);
                    }
                    vPKRedTeamInfo = newList;
                }
                // A null team name falls back to the default red name.
                sRedTeamName = tLeftTeam.sTeamName ?? "红队";
                lRedScoreLevel = (int)tLeftTeam.lScoreLevel;
                for (int j = 0; j < mCount; j++)
                {
                    var member = tLeftTeam.vMemberInfo.ElementAt(j);
                    vPKRedTeamInfo.ElementAt(j).sAvatarUrl = member.sAvatarUrl;
                    vPKRedTeamInfo.ElementAt(j).sNick = member.sNickName;
                    vPKRedTeamInfo.ElementAt(j).lUid = member.lPid;
                    vPKRedTeamInfo.ElementAt(j).lChannelId = member.tLiveInfo.lTid;
                    vPKRedTeamInfo.ElementAt(j).lSubChannelId = member.tLiveInfo.lSid;
                    
                    vPKRedTeamInfo.ElementAt(j).eBuffState = member.iSpecialState;
                    vPKRedTeamInfo.ElementAt(j).lScore = member.lScore;
                    vPKRedTeamInfo.ElementAt(j).lRoundScore = member.lSupplyScore;
                    if (!String.IsNullOrEmpty(member.sAvatarUrl))
                    {
                        ImageLoader.GenerateImage(member.sAvatarUrl, 113, 113, vPKRedTeamInfo.ElementAt(j), (uri, img, obj) =>
                        {
                            try
                            {
                                (obj as PKAnchorInfo).imgSource = img;
                            }
                            catch (Exception err)
                            {
                                CommImpl.PostMessage(new TafLog(string.Format("下载图片异常：{0}", err.Message), true));
                                Console.WriteLine(err.Message);
                            }
                        });
                    }
                }
            }
            catch (Exception err)
            {
                CommImpl.PostMessage(new TafLog(string.Format("异常：{0}", err.Message), true));
                Console.WriteLine(err.Message);
            }
        }
        //iPKStatus ePKStatus_Null = 0 ePKStatus_Interact = 1 ePKStatus_WaitingReady = 2 ePKStatus_Huge = 3队伍PK阶段 ePKStatus_TempZu = 4  ePKStatus_End = 5 wait for 15~30 second
        private void SetCountDownText(bool bNeedResulAnim)//过程展示
        {
            try
            {
                // While players join or get ready, the countdown shows the waiting text.
                if (tMultiPKPanelInfo.iPKStatus == (int)PkStatus.EPKStatus_Interact ||
                tMultiPKPanelInfo.iPKStatus == (int)PkStatus.EPKStatus_WaitingReady)
                {
                    sPKCountDown = "等待";
                }
                else if (tMultiPKPanelInfo.iPKStatus == (int)PkStatus.EPKStatus_Huge)
                {
                    // Each Huge message resets the start time and remaining seconds. The running
                    // timer picks up the new values on its next tick.
                    iPKRemainSecond = tMultiPKPanelInfo.iRemainSeconds;//秒级计时
                    dtStartPKTime = DateTime.Now;
                    // The timer is started only if stopped, so repeated notices do not restart it.
                    if (!oneRoundTimer.Enabled)
                    {
                        oneRoundTimer.Start();
                    }
                }
                else if (tMultiPKPanelInfo.iPKStatus == (int)PkStatus.EPKStatus_End)
                {
                    // At End the countdown is stopped and its number cleared, then the result is
                    // fixed.
                    if (oneRoundTimer.Enabled)
                    {
                        oneRoundTimer.Stop();
                        numAnimationCtrl?.ShowNumAnimation(0);
                    }
                    eTeamRedPKResult = (TeamRedPKResult)tMultiPKPanelInfo.iPKResult; //结果面板区分是胜利或者失败
                    iPKRemainSecond = tMultiPKPanelInfo.iRemainSeconds;
                    sPKCountDown = "已结束";
                
                    // The result branch runs only while the panel is hidden, so repeated End
                    // notices do not replay it.
                    if(bShowResultPanel==false)
                    {
                        // A pull, or an End following an End, shows the final panel directly. A
                        // live transition into End first shows the result, picks the MVP and
                        // raises ShowResultEvent.
                        if(bNeedResulAnim==false || iLastPkStatus== (int)PkStatus.EPKStatus_End)
                        {
                            SetResultPanelStatus(true, true);
                        }
                        else
                        {
                            SetResultPanelStatus(true, false);
                            //设置MVP获得的主播信息
                            GetMvpAnchor();
                            ShowResultEvent?.Invoke();
                            CommImpl.PostMessage(new TafLog(string.Format("ShowResultEvent: eTeamRedPKResult:{0}, bShowResultPanel:{1}", eTeamRedPKResult, bShowResultPanel)));
                        }
                       
                       
                    }                                                          
                }
                else
                {
                    // Other statuses, TempZu included, blank the text. A timer that is already
                    // running is not stopped, and its next tick rewrites the text.
                    sPKCountDown = "";
                }
                // Recorded last so the End branch above compares with the previous message.
                iLastPkStatus = tMultiPKPanelInfo.iPKStatus;
            }
            catch (Exception)
            {

            }
        }

        private void SetPKScoreText()
        {
            try
            {
              
                    // If a team is missing, the access throws and is swallowed, leaving the
                    // previous texts.
                    if (tMultiPKPanelInfo.iPKStatus == (int)PkStatus.EPKStatus_WaitingReady) // 等待连麦状态区分
                    {
                        // 匹配中、匹配中的准备好了/还没准备可以从这里判断
                        sTeamRedScoreText = tMultiPKPanelInfo.tLeftTeam.iIsReady == 1 ? "已准备" : "";
                        sTeamBlueScoreText = tMultiPKPanelInfo.tRightTeam.iIsReady == 1 ? "已准备" : "";
                    }
                    else if (tMultiPKPanelInfo.iPKStatus != (int)PkStatus.EPKStatus_Null)// 已经连麦状态
                    {
                        sTeamRedScoreText = tMultiPKPanelInfo.tLeftTeam.lTeamScore.ToString();
                        sTeamBlueScoreText = tMultiPKPanelInfo.tRightTeam.lTeamScore.ToString();
                    }
                    else
                    {
                        sTeamRedScoreText = "";
                        sTeamBlueScoreText = "";
                    }
                }
    
            catch (Exception)
            {

            }
        }

        //iLeftPercent
        private void SetPkBgPercent()
        {
            try
            {
                // Example: 132 against 47 gives 132/179, about 73.7, truncated to 73. 200 against
                // 0 gives 100, which the setter clamps to 85.
                long totalScore = tMultiPKPanelInfo.tLeftTeam.lTeamScore + tMultiPKPanelInfo.tRightTeam.lTeamScore;
                if (totalScore != 0)
                {
                    iLeftPercent = (int)((tMultiPKPanelInfo.tLeftTeam.lTeamScore * 1.0 / totalScore) * 100);
                }
                else
                {
                    // With no points on either side the bar is centred.
                    iLeftPercent = 50;
                }
            }
            catch (Exception)
            {

            }
        }

        private void SetSideText()
        {
            try
            {
                // Starts from false, so a room not found in the red team counts as blue.
                bLeftMySide = false;
                //为了支持多队，则判断自己所在方
                foreach (var member in vPKRedTeamInfo)
                {
                    if (member.lUid == CenterInfo.Instance().lRoomPid)
                    {
                        bLeftMySide = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        //轮次显示
        private void SetStageTitle()
        {
            try
            {
                // Example: round 2 with 0 seconds left gives the stage-two title with the ended
                // suffix; with time left it gets the in-progress suffix.
                string pkState = tMultiPKPanelInfo.iRemainSeconds == 0 ? "结束" : "进行中";
                // The fourth round and the End status share the final title. The ended text is
                // used only when no time remains.
                if (tMultiPKPanelInfo.iPKRoundCount == (int)PKRound.RoundFour || tMultiPKPanelInfo.iPKStatus== (int)PkStatus.EPKStatus_End)
                {
                    sStageHeader = tMultiPKPanelInfo.iRemainSeconds != 0 ? "最终决战进行中" : "对局结束";
                    bHeaderShow = true;
                }
                else if (tMultiPKPanelInfo.iPKRoundCount == (int)PKRound.RoundOne)
                {
                    sStageHeader = "第一阶段" + pkState;
                    bHeaderShow = true;
                }
                else if (tMultiPKPanelInfo.iPKRoundCount == (int)PKRound.RoundTwo)
                {
                    sStageHeader = "第二阶段" + pkState;
                    bHeaderShow = true;
                }
                else if (tMultiPKPanelInfo.iPKRoundCount == (int)PKRound.RoundThree)
                {
                    sStageHeader = "第三阶段" + pkState;
                    bHeaderShow = true;
                }
                else
                {
                    // Rounds outside 1 to 4, before End, hide the header.
                    sStageHeader = "";
                    bHeaderShow = false;
                }
            }
            catch (Exception)
            {

            }
        }

        public void DoMultiPKPanelInfoNotice(long uri, List<byte> data)
        {      
            try
            {               
                // Decoded and handled exactly like the other push notices, with the result
                // animation allowed.
                var rsp = WupHelper.ByteToResp<MultiPKPanelInfo>(data.ToArray());
                if (rsp == null)
                {
                    return;
                }
                PostRspMsgLog(rsp, "DoMultiPKPanelInfoNotice");                //关键输入           
                HandlePKStatusChange(rsp, true);             
            }
            catch (Exception)
            {
            }
        }

        public void DoMultiPKPanelScoreNotice(long uri, List<byte> data)
        {
            try
            {
                // Score updates take the same full path, so a score notice also refreshes status,
                // teams and countdown.
                var rsp = WupHelper.ByteToResp<MultiPKPanelInfo>(data.ToArray());
                if (rsp == null)
                {
                    return;
                }
                PostRspMsgLog(rsp, "DoMultiPKPanelScoreNotice");            
                HandlePKStatusChange(rsp, true);
            }
            catch (Exception)
            {
            }
        }

        //设置结果（和PKPanelCtrl有关）
        public List<BitmapImage> GetResultImageList(PKSide pKSide)
        {
            try
            {
                // All three frame lists are built on the first request and cached for later calls.
                if (vResultImages == null)
                {
                    vResultImages = new Dictionary<TeamRedPKResult, List<BitmapImage>>();
                    List<BitmapImage> listWin = new List<BitmapImage>();
                    List<BitmapImage> listLost = new List<BitmapImage>();
                    List<BitmapImage> listDraw = new List<BitmapImage>();
                    for (int i = 0; i < iResultAnimCount; i++)
                    {
                        listWin.Add(new BitmapImage(new Uri(String.Format("pack://application:,,,/Zenterix.PKPanel;Component/Resources/pk_win/{0}.png", i))));
                        listLost.Add(new BitmapImage(new Uri(String.Format("pack://application:,,,/Zenterix.PKPanel;Component/Resources/pk_lost/{0}.png", i))));
                        listDraw.Add(new BitmapImage(new Uri(String.Format("pack://application:,,,/Zenterix.PKPanel;Component/Resources/pk_draw/{0}.png", i))));
                    }
                    vResultImages.Add(TeamRedPKResult.ResultWin, listWin);
                    vResultImages.Add(TeamRedPKResult.ResultLost, listLost);
                    vResultImages.Add(TeamRedPKResult.ResultDraw, listDraw);
                }
                // Red gets the frames for its own result.
                if(pKSide == PKSide.Side_Red)
                {
                    return vResultImages[eTeamRedPKResult];
                }
                else
                {
                    // Blue gets the mirror: a red win shows the lost frames, a red loss the win
                    // frames, and anything else the draw frames.
                    if(eTeamRedPKResult == TeamRedPKResult.ResultWin)
                    {
                        return vResultImages[TeamRedPKResult.ResultLost];
                    }else if(eTeamRedPKResult == TeamRedPKResult.ResultLost)
                    {
                        return vResultImages[TeamRedPKResult.ResultWin];
                    }
                    else
                    {
                        return vResultImages[TeamRedPKResult.ResultDraw];
                    }
                }
           
            }
            catch (Exception err)
            {
                CommImpl.PostMessage(new TafLog(err.Message));
            }
            // Reached after an exception, such as a result value with no entry. It returns the
            // draw frames.
            return vResultImages[TeamRedPKResult.ResultDraw];
        }

        //设置mvpimage
        public List<BitmapImage> GetMvpImageList()
        {
            try
            {
                // The frames are built once. If a load throws, the partly filled list is still
                // returned and cached.
                if (lMvpImages == null)
                {
                    lMvpImages = new List<BitmapImage>();// mvp帧动画
                    for (int i = 0; i < iMvpAnimImgCount; i++)
                    {
                        lMvpImages.Add(new BitmapImage(new Uri(String.Format("pack://application:,,,/Zenterix.PKPanel;Component/Resources/pk_mvp/{0}.png", i))));
                    }
                }

            }
            catch (Exception err)
            {
                CommImpl.PostMessage(new TafLog(err.Message));
            }
            return lMvpImages;
        }
    }
}
