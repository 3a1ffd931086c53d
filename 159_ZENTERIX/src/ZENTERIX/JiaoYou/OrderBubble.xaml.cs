/*
 * A popup window for an incoming accompany-order invitation. The constructor fills in the
 * nickname, remark, skill and avatar from the notice and subscribes to login events. ShowWnd
 * reports a view event and starts a one-minute timer. The timer, the close button and a new or
 * repeated login all end in CloseWnd, which unsubscribes and then closes the window on the UI
 * thread. The go-room button first checks whether the user is live. It then restores the main
 * window if it is hidden, parses the notice's action URL into a room id and a presenter uid,
 * searches by room id and switches the watch view to that presenter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYou.ViewModel;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdWin;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.Login;
using System;
using System.Timers;
using System.Threading;
using Zenterix.MessageBus.CmdLog;
using ZENTERIX;
using Wup;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdPage;
using static Zenterix.MessageBus.CommImpl;


namespace Zenterix.JiaoYou
{
    /// <summary>
    /// OrderBubble.xaml 的交互逻辑
    /// </summary>
    public partial class OrderBubble : Window
    {
        /// <summary>
        /// The notice is kept after construction for the analytics properties and for the action
        /// URL read by the go-room button.
        /// </summary>
        private AccompanyOrderInvitationNotice _notice;

        #region 事件

        public void LoginHandler(object sender, LoginEventArgs e)
        {
            try
            {
                // Only the Create and ReLogined notice types close the bubble. Other login notices
                // are ignored.
                if (e.NoticeType == LoginNotice.LoginNoticeType.Create || e.NoticeType == LoginNotice.LoginNoticeType.ReLogined)
                {
                    CloseWnd();
                }
            }
            catch (Exception)
            {
            } 
        }


        #endregion


        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
        /// closes through CloseWnd's dispatcher call.
        /// </summary>
        System.Timers.Timer showTimer = new System.Timers.Timer();

        public OrderBubble(AccompanyOrderInvitationNotice notice)
        {
            InitializeComponent();
            // 60000 ms, so the bubble stays for one minute after each ShowWnd.
            showTimer.Interval = 60000;
            showTimer.Elapsed += ShowTimer_Elapsed;
           
            UseLayoutRounding = true;
            _notice = notice;
            // The text fields are set before the avatar, so a failing Uri constructor (null or
            // malformed address) still leaves the text filled in. The exception is then swallowed.
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(
                     () =>
                     {
                         try
                         {
                             //主播图像
                             HallNameTB.Text = notice.tInvitation.sPresenterNick;
                             RemarkTB.Text = notice.tInvitation.tRequirement.sRemark;
                             GameNameTB.Text = notice.tInvitation.tRequirement.sSkillName;

                             AvatarImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(notice.tInvitation.sPresenterAvatar));
                         }
                         catch (Exception)
                         {
                         }

                     });
            // This subscription is paired with unRegistHandle in CloseWnd. Until then, the login
            // proxy holds a reference to this window.
            registHandle();
        }
        private void registHandle()
        {
            Zenterix.MessageBus.NetImpl.Impl.loginProxy.EventLogin+=new EventHandler<LoginEventArgs>(this.LoginHandler);
        }

        private void unRegistHandle()
        {
            // Removing a newly created delegate works because delegate equality compares the
            // target and the method.
            Zenterix.MessageBus.NetImpl.Impl.loginProxy.EventLogin -= new EventHandler<LoginEventArgs>(this.LoginHandler);
           
        }

        public void CloseWnd()
        {
            // Unsubscribing before the close means a later login notice no longer reaches this
            // window.
            unRegistHandle();
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(
                     () =>
                     {
                         Close();
                     });
        }
        public  void ShowWnd()
        {
            // Stopping and then starting again restarts the full minute, so a repeated ShowWnd
            // extends the display time.
            if (showTimer.Enabled)
            {
                showTimer.Stop();
            }
            var prop = new List<InfoProp>();
            prop.Add(new InfoProp(){sKey = "Room_uid",sValue = _notice.tInvitation.lPresenterUid.ToString()});
            prop.Add(new InfoProp(){sKey = "Skill",sValue = _notice.tInvitation.tRequirement.sSkillName });
            // The same two properties, presenter uid and skill name, are sent for the view event,
            // the close click and the go-room click.
            AccompanyOrderVM.Instance().PostInfo("View/Popup/Peiwan/PushOrder", prop);
            showTimer.Start();
            Show();
        }

        private void ShowTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer auto-resets by default, so without Stop it would call CloseWnd again every
            // minute.
            showTimer.Stop();
            CloseWnd();
        }
        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            var prop = new List<InfoProp>();
            prop.Add(new InfoProp() { sKey = "Room_uid", sValue = _notice.tInvitation.lPresenterUid.ToString() });
            prop.Add(new InfoProp() { sKey = "Skill", sValue = _notice.tInvitation.tRequirement.sSkillName });
            AccompanyOrderVM.Instance().PostInfo("Click/Popup/Peiwan/PushOrder/Close", prop);
            // CloseWnd unsubscribes from login events and closes on the UI thread.
            CloseWnd();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 根据子房间和艺人Uid搜索并跳转房间
        /// </summary>
        private void _searchAndJumpRoom(long lRoomId, long lPid)
        {
            try
            {
                // The keyword is the room id as decimal text. Only the first page of each result
                // list is requested, with up to 500 entries, so the presenter must appear within
                // those 500.
                GetResultByKeyWordReq req = new GetResultByKeyWordReq();
                req.tId = new UserId();
                req.tId.sZenteRixUA = "pc_exe&1.0&official";
                req.iPresentFirstPageNum = 1;
                req.iLiveFirstPageNum = 1;
                req.iTerminalType = 4;
                req.sKeyWord = lRoomId.ToString();
                req.iPresentPageSize = 500;
                req.iLivePageSize = 500;

                var reqdata = new TafReq();
                // The request is packed as a getResultByKeyWord call on liveui. act is the
                // callback that receives the raw response packet.
                reqdata.Pack = WupHelper.MakeupPacket<GetResultByKeyWordReq>(req, "liveui", "getResultByKeyWord");
                reqdata.act = (obj) =>
                {
                    try
                    {
                        GetResultByKeyWordRsp rsp = WupHelper.PacketToResp<GetResultByKeyWordRsp>(obj);
                        if (rsp != null)
                        {
                            foreach (SSPresenterInfo info in rsp.vPresenterInfo)
                            {
                                if (info.lPresenterId == lPid)
                                {
                                    // If the watch view already shows this presenter, nothing is
                                    // sent. Otherwise the views switch and playback starts with
                                    // the tid and sid from the search result, and the loop stops.
                                    if (WatchVM.Instance().lPid != lPid)
                                    {
                                        Impl.SendMessage(new GoView());
                                        Impl.SendMessage(new GoWatch());
                                        PlayVideo w = new PlayVideo();
                                        w.lPid = lPid;
                                        w.lTid = info.lTid;
                                        w.lSid = info.lSid;
                                        Impl.SendMessage(w);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        // Errors inside the callback are logged as a TafLog instead of escaping
                        // from the response handler.
                        Impl.PostMessage(new TafLog(string.Format("异常：{0}", e.ToString()), true));
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(reqdata);
            }
            catch (System.Exception e)
            {
                Impl.PostMessage(new TafLog(string.Format("异常：{0}", e.ToString()), true));
            }
        }

        /// <summary>
        /// 跳转URL进入直播间
        /// </summary>
        private void _toActionUrl(string url)
        {
            try
            {
                // The whole URL, query included, is lowercased, so both the prefix test and the
                // "liveuid=" lookup ignore case.
                url = url.ToLower();
                if (url.StartsWith("http://m.live.example/") || url.StartsWith("https://m.live.example/"))
                {
                    //格式固定：http://m.live.example/房间号?...&liveuid=主播UID
                    if (url.Contains("?"))
                    {
                        // Example: a path ending in /12345 with the query x=1&liveuid=678 splits
                        // into the path part and "x=1&liveuid=678".
                        string[] arr = url.Split('?');
                        if (arr.Length < 2)
                        {
                            Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("非法URL:{0}", url), true));
                            return;
                        }
                        if (!arr[0].Contains('/'))
                        {
                            Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("非法URL,不包含房间号:{0}", url), true));
                            return;
                        }
                        if (!arr[1].Contains("liveuid="))
                        {
                            Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("非法URL:不包含主播UID.{0}", url), true));
                            return;
                        }
                        // The room id is the text after the last '/' of the path, here "12345". A
                        // path ending in '/' gives an empty id, and then nothing is searched.
                        int nSub = arr[0].LastIndexOf('/') + 1;
                        string sLiveId = arr[0].Substring(nSub, arr[0].Length - nSub);
                        string sPid = "";
                        foreach (string search in arr[1].Split('&'))
                        {
                            if (search.StartsWith("liveuid="))
                            {
                                // "liveuid=678" yields the two parts needed. A value such as
                                // "liveuid=6=7" yields three, is logged, and leaves sPid empty.
                                string[] sPidany = search.Split('=');
                                if (sPidany.Length == 2)
                                {
                                    sPid = sPidany[1];
                                    break;
                                }
                                else
                                {
                                    Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("非法URL:不包含主播UID.{0}", url), true));
                                    break;
                                }
                            }
                        }
                        if (sLiveId.Length > 0 && sPid.Length > 0)
                        {
                            // long.Parse throws FormatException on non-numeric text such as room
                            // "abc". The outer catch logs it.
                            _searchAndJumpRoom(long.Parse(sLiveId), long.Parse(sPid));
                        }
                    }
                    else
                    {
                        Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("非法URL:{0}", url), true));
                    }
                }
                else
                {
                    Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format("非法URL:{0}", url), true));
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
                Impl.PostMessage(new TafLog(String.Format("跳转直播间异常：{0}", e.ToString()), true));
            }
        }

        private void JumpLiving_OnClick(object sender, RoutedEventArgs e)
        {
            var prop = new List<InfoProp>();
            prop.Add(new InfoProp() { sKey = "Room_uid", sValue = _notice.tInvitation.lPresenterUid.ToString() });
            prop.Add(new InfoProp() { sKey = "Skill", sValue = _notice.tInvitation.tRequirement.sSkillName });
            AccompanyOrderVM.Instance().PostInfo("Click/Popup/Peiwan/PushOrder/GoRoom", prop);
            //重新检查是否有开播
            bool IsLiving = false;
            PresenterLiveStateReq req = new PresenterLiveStateReq();
            req.act += (obj) =>
            {
                PresenterLiveStateRsp resp = obj as PresenterLiveStateRsp;
                if (resp != null)
                {
                    IsLiving = resp.IsLiving;
                }
            };
            Zenterix.MessageBus.CommImpl.Impl.Request(req);
            if (IsLiving)
            {
                // While the user is live, a message box with only the confirm button is posted,
                // and the bubble stays open.
                var messageBoxCmd = new MessageBoxReq();
                messageBoxCmd.MsgText = "您正在直播中，暂不能接单，请结束直播后再去接单！";
                messageBoxCmd.CancelVisible = false;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(messageBoxCmd);
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // The main window is touched only on the UI thread. A WinMaximizationNotice with
                // bMaximization false is posted only when that window is hidden.
                if (System.Windows.Application.Current.MainWindow.Visibility == System.Windows.Visibility.Hidden)

                {
                    WinMaximizationNotice cmd = new WinMaximizationNotice();
                    cmd.bMaximization = false;
                    Impl.PostMessage(cmd);
                }
            });

            // The bubble closes after the navigation attempt, whether or not the action URL was
            // valid.
            _toActionUrl(_notice.sAction);
            CloseWnd();
        }

       
    }
}
