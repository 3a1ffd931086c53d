/*
 * Shows a user-info card window whenever a ShowUserInfoTip event arrives on the UI dispatcher. A
 * single shared instance registers for that event once, on first access, and keeps the control
 * passed then. Each event's user id starts a getUserCard network request. The reply is unpacked on
 * a pool thread, then passed to the UI thread to fill, size, place and show one reused card
 * window. The latest event and speech text are kept in fields that the reply handler reads later.
 */
using ZENTERIX;
using BelvaTra;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using BelvaTra.UILibrary.Wnd.Utils;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPBusiness;
using Wup;

namespace Zenterix.RoomInteractive.UserInfo{
    class MgrImpl
    {
        #region init
        private static MgrImpl _instance = null;
        private UserControl ChatUserCtrl;
        private ShowUserInfoTip notice;
        private UserInfoTips userInfoCard;
        /// <summary>
        /// Only the first call stores ctrl and registers the listener; later calls ignore their
        /// argument, so the first control stays the owner and anchor for every card.
        /// </summary>
        public static MgrImpl Instance(UserControl ctrl)
        {
            if (MgrImpl._instance == null)
            {
                MgrImpl._instance = new MgrImpl();
                _instance.ChatUserCtrl = ctrl;
                _instance.InitComm();
            }
            return MgrImpl._instance;
        }




        private void InitComm()
        {
            try
            {
                // 监听事件
                UIDispatcher.Instance.Register(typeof(ShowUserInfoTip).ToString(), (obj) =>
                {
                    ShowUserInfoTip ev = obj as ShowUserInfoTip;
                    // Events with no user id, or an id of zero or less, are dropped, and notice
                    // keeps its previous value.
                    if (ev != null && ev.lUserId > 0)
                    {
                        notice = ev; // 缓存提示已展示的属性
                        this.ShowUserInfo(ev.lUserId, ev.sUserSpeak);
                    }
                }, null);

            }
            catch { }

        }



        #endregion


        string _sUserSpeak = "";
        private void ShowUserInfo(long lUserId, string sUserSpeak)
        {
            GetUserCardReq req = new GetUserCardReq();
            req.tId = CenterInfo.Instance.UserId(true);
            req.lReqUid = lUserId;
            this._sUserSpeak = sUserSpeak;

            NetImpl.Req(new TafReq()
            {
                Pack = WupHelper.MakeupPacket(req, "huyauserui", "getUserCard"),
                ActOnCall = OnCallUserCardFinish,
            });
        }


        private void OnCallUserCardFinish(UniPacket obj, int i, int arg3, object param)
        { // Thread pool thread
            try
            {
                if (obj == null ) { return; }

                GetUserCardRsp rsp = WupHelper.PacketToResp<GetUserCardRsp>(obj);
                // Replies without base user data show nothing.
                if (rsp?.tUsrBase == null) { return; }

                DispatcherHelper.InvokeOnUI(() =>
                {
                    try
                    {
                        // The card window is created once and reused for later users.
                        if (userInfoCard == null)
                        {
                            userInfoCard = new UserInfoTips();
                        }
                        userInfoCard.InitUserInfo(rsp, this._sUserSpeak);

                        // Size is set from the content before placement, because centring below
                        // uses these values.
                        var cardwidth = userInfoCard.Width = userInfoCard.GetCardShowWidth();
                        var cardheight = userInfoCard.Height = userInfoCard.GetCardShowHeight();
                        userInfoCard.Owner = Window.GetWindow(ChatUserCtrl);
                        userInfoCard.InitCardUI();

                        double dWndDip = SystemHelper.dWndDIP;
                        // NaN coordinates mean no position was given, so the card is centred over
                        // ChatUserCtrl; e.g. control at screen x 200, dWndDip 1.25, control width
                        // 400, card width 300 gives Left = 160 + 50 = 210.
                        if (double.IsNaN(notice.LocationX) ||
                            double.IsNaN(notice.LocationY))
                        {
                            Point p = ChatUserCtrl.PointToScreen(new Point(0, 0));
                            userInfoCard.Left = p.X / dWndDip + (ChatUserCtrl.ActualWidth - cardwidth) / 2;
                            userInfoCard.Top = p.Y / dWndDip + (ChatUserCtrl.ActualHeight - cardheight) / 2;
                        }
                        else
                        {
                            // Given coordinates are divided by the same factor as the screen point
                            // above.
                            userInfoCard.Left = notice.LocationX / dWndDip;
                            userInfoCard.Top = notice.LocationY / dWndDip;
                        }

                        userInfoCard.Topmost = true;
                        userInfoCard.Show();
                    }
                    catch { }
                });
            }
            catch { }
        }
    }
}
