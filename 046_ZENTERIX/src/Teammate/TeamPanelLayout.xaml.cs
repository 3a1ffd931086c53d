/*
 * Hosts the room list panel bound to the TeammateViewModel singleton and keeps it refreshed while
 * it is visible. Becoming visible requests the live room list at once and starts a one-second
 * timer that keeps requesting it; becoming hidden stops the timer. Two create handlers check
 * whether the user is already in a room, ask to leave it, and open the modal creation dialog. They
 * then request either a room tied to the live room or a plain room. Most handlers swallow
 * exceptions, so a failing request or missing room info leaves the panel unchanged without notice.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

using Zenterix;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdFans;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.Teammate;
using Zenterix.Teammate.ViewModel;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Interaction logic for TeamPanelLayout.xaml
    /// </summary>
    public partial class TeamPanelLayout : UserControl
    {
        private CreateRoomWindow _createWin;
        /// <summary>
        /// Started and stopped only by the visibility handler. Its Elapsed callback runs on a
        /// thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer _updateTimer;

        public TeamPanelLayout()
        {
            this.DataContext = TeammateViewModel.Instance();
            InitializeComponent();

            this.IsVisibleChanged += TeamPanelLayout_IsVisibleChanged;

            if (_updateTimer == null)
            {
                _updateTimer = new System.Timers.Timer();
                //定时器调整至 1s
                _updateTimer.Interval = 1000;
                // Each tick reads the current live room's lSid and lPid afresh, so the list
                // follows a change of live room without restarting the timer.
                _updateTimer.Elapsed += (object s, ElapsedEventArgs e) =>
                {
                    try
                    {
                        String sLiveId = TeammateViewModel.Instance().liveRoomInfo.lSid.ToString();
                        long lPid = TeammateViewModel.Instance().liveRoomInfo.lPid;
                        TeammateViewModel.Instance().ReqLiveRoomList(sLiveId, lPid);
                    }
                    catch { }
                };
            }
            // On the listed primary-screen sizes, the two room tabs lose their top padding and get
            // a bottom padding of 2, and the splitter line gets a top margin of 2. Any other size
            // keeps the XAML values. Padding and Margin are structs, so each one is copied,
            // changed and assigned back.
            var primaryScreenWidth = SystemParameters.PrimaryScreenWidth;
            var primaryScreenHeight = SystemParameters.PrimaryScreenHeight;

            // 指定分辨率下调整固定区域边距
            if (primaryScreenWidth == 1600 && primaryScreenHeight == 900
                || primaryScreenWidth == 1366 && primaryScreenHeight == 768
                || primaryScreenWidth == 1536 && primaryScreenHeight == 864
                || primaryScreenWidth == 1440 && primaryScreenHeight == 900
                || primaryScreenWidth == 1024 && primaryScreenHeight == 768
                || primaryScreenWidth == 1280 && primaryScreenHeight == 720
            )
            {
                var fansTbMargin = FansRoomTb.Padding;
                var fansTbMargin2 = AnchorRoomTB.Padding;
                fansTbMargin.Top = 0;
                fansTbMargin.Bottom = 2;

                fansTbMargin2.Top = 0;
                fansTbMargin2.Bottom = 2;

                FansRoomTb.Padding = fansTbMargin;
                AnchorRoomTB.Padding = fansTbMargin2;

                var lineMargin = SplitterLine.Margin;
                lineMargin.Top = 2;

                SplitterLine.Margin = lineMargin;
            }
        }

        /// <summary>
        /// NewValue is a boxed bool, and parsing its text yields true when the panel is shown.
        /// Showing also copies the live room's lPid into the view model, where Refresh_Click later
        /// reads it. The Enabled check avoids restarting a timer that is already running.
        /// </summary>
        private void TeamPanelLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    //直接请求刷新
                    String sLiveId = TeammateViewModel.Instance().liveRoomInfo.lSid.ToString();
                    long lPid = TeammateViewModel.Instance().liveRoomInfo.lPid;

                    TeammateViewModel.Instance().lPid = lPid;
                    TeammateViewModel.Instance().ReqLiveRoomList(sLiveId, lPid);

                    if (_updateTimer != null)
                    {
                        if (!_updateTimer.Enabled)
                        {
                            _updateTimer.Start();
                        }
                    }
                }
                else
                {
                    if (_updateTimer != null)
                    {
                        _updateTimer.Stop();
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// 主播创建房间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateRoom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a login, a login-window request is posted and nothing else happens.
                if (!NetImpl.Impl.loginProxy.LoginArgs.bLogin)
                {
                    ReqLoginWnd msg = new ReqLoginWnd();
                    CommImpl.Impl.PostMessage(msg);
                    return;
                }

                // A nonzero lJoinRoomId means a room is joined. The user must confirm before
                // CloseTabCmd leaves it with the argument "0", and cancelling stops here.
                if (TeammateViewModel.Instance().lJoinRoomId != 0)
                {
                    TipWindow proWin = new TipWindow("提示", "你已在房间内，是否退出并创建新的房间？", "确定");
                    proWin.Owner = Window.GetWindow(this);
                    proWin.ShowDialog();

                    if (!proWin.bConfirm)
                    {
                        return;
                    }
                    //退出当前房间
                    TeammateViewModel.Instance().CloseTabCmd.Execute("0");
                }
                bool bIsAnchorFans = false;

                // The badge request is sent before the dialog opens. Its callback sets a local
                // flag from whether the badge level is nonzero.
                BadgeInfoReq fansReq = new BadgeInfoReq
                {
                    act = (object obj) =>
                {
                    try
                    {
                        BadgeInfoRsp rsp = obj as BadgeInfoRsp;
                        if (rsp != null)
                        {
                            bIsAnchorFans = rsp.iBadgeLevel != 0;
                        }
                    }
                    catch { }
                }
                };
                CommImpl.Impl.SendMessage(fansReq);
                TeammateViewModel.Instance().lPid = TeammateViewModel.Instance().liveRoomInfo.lPid;
                var UserId = TeammateViewModel.Instance().liveRoomInfo.lPid;
                // The creator counts as presenter when the logged-in uid equals the live room's
                // lPid, for example uid 42 with lPid 42. This choice is passed to the creation
                // dialog.
                var bPresenter = (NetImpl.Impl.loginProxy.LoginArgs.lUid == UserId) ? true : false;//判断当前创建房间的用户是否是主播

                _createWin = new CreateRoomWindow(bPresenter);
                _createWin.bTagLayoutVisible = false;
                _createWin.Owner = Window.GetWindow(this);
                // ShowDialog blocks until the dialog closes, so the entered name, password, room
                // number and forbid setting are read afterwards. On confirm, the dialog command
                // runs before the request. A Create or Cancel click event is reported either way.
                _createWin.ShowDialog();
                if (_createWin.bConfirm)
                {
                    TeammateViewModel.Instance().ShowDialogCmd?.Execute(null);
                    TeammateViewModel.Instance().lPid = TeammateViewModel.Instance().liveRoomInfo.lPid;
                    TeammateViewModel.Instance().ReqCreateRoomWithLivingRoom(_createWin.sRoomName, _createWin.sPassword,
                        _createWin.iRoomNum, _createWin.Forbid);
                    TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom/Create", "");
                }
                else
                {
                    TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom/Cancel", "");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses the lPid last stored in the view model rather than the live room's, together with
        /// the live room's lSid.
        /// </summary>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                String sLiveId = TeammateViewModel.Instance().liveRoomInfo.lSid.ToString();
                long lPid = TeammateViewModel.Instance().lPid;
                TeammateViewModel.Instance().ReqLiveRoomList(sLiveId, lPid);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same leave-then-create flow as CreateRoom_Click, but with no login check and
        /// a non-presenter dialog. It sends ReqCreateRoom, which also takes the dialog's iIndex,
        /// instead of the live-room variant.
        /// </summary>
        private void CreateAnchorRoom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (TeammateViewModel.Instance().lJoinRoomId != 0)
                {
                    TipWindow proWin = new TipWindow("提示", "你已在房间内，是否退出并创建新的房间？", "确定");
                    proWin.Owner = Window.GetWindow(this);
                    proWin.ShowDialog();

                    if (!proWin.bConfirm)
                    {
                        return;
                    }
                    //退出当前房间
                    TeammateViewModel.Instance().CloseTabCmd.Execute("0");
                }
                BadgeInfoReq fansReq = new BadgeInfoReq
                {
                    act = (object obj) =>
                    {
                        try
                        {
                        }
                        catch { }
                    }
                };
                CommImpl.Impl.SendMessage(fansReq);
                _createWin = new CreateRoomWindow(false);
                _createWin.bTagLayoutVisible = false;
                _createWin.Owner = Window.GetWindow(this);
                _createWin.ShowDialog();
                if (_createWin.bConfirm)
                {
                    TeammateViewModel.Instance().ShowDialogCmd?.Execute(null);
                    TeammateViewModel.Instance().lPid = TeammateViewModel.Instance().liveRoomInfo.lPid;
                    TeammateViewModel.Instance().ReqCreateRoom(_createWin.sRoomName, _createWin.sPassword,
                        _createWin.iRoomNum, _createWin.iIndex, _createWin.Forbid);

                    TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom/Create", "");
                }
                else
                {
                    TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom/Cancel", "");
                }
            }
            catch
            {
            }
        }
    }
}
