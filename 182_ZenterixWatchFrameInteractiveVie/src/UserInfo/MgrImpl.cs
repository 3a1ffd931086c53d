/*
 * Shows a user information card when a ShowUserInfoTip notice arrives on the message bus. The
 * first Instance call creates the shared object, keeps the given control and registers the notice
 * handler; later calls return that object and ignore their argument. Each accepted notice sends a
 * getUserCard network request, and the reply callback fills, sizes and places the one reused card
 * on the UI thread. The latest notice and speak text sit in fields, so a reply reads whichever
 * notice arrived last.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Zenterix.MessageBus;
using ZENTERIX;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.WatchFrame.InteractiveView.UserInfo
{
    class MgrImpl
    {
        private UserInfoTips userInfoCard = new UserInfoTips();
        private static MgrImpl _instance;
        private UserControl ChatUserCtrl;
        private Zenterix.MessageBus.CmdWatchView.ShowUserInfoTip notice;
        string _sUserSpeak = "";

        public MgrImpl()
        {

        }

        public static MgrImpl Instance(UserControl ctrl)
        {
            if (_instance == null)
            {
                _instance = new MgrImpl();
                _instance.ChatUserCtrl = ctrl;
                _instance.InitComm();
            }
            return _instance;
        }


        private void InitComm()
        {
            // Any exception while registering is discarded, so no notices will be handled.
            try
            {

                Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdWatchView.ShowUserInfoTip), delegate(object obj)
                {
                    Zenterix.MessageBus.CmdWatchView.ShowUserInfoTip tip = obj as Zenterix.MessageBus.CmdWatchView.ShowUserInfoTip;
                    // Messages of another type or with a user id of zero or less are ignored.
                    if (tip != null && tip.lUserId > 0)
                    {
                        // Kept so the reply callback can read the requested screen position.
                        notice = tip;
                        ShowUserInfo(tip.lUserId, tip.sUserSpeak);
                    }

                });

            }
            catch (Exception ex)
            {

            }

        }


        private void ShowUserInfo(long lUserId, string sUserSpeak)
        {
            Zenterix.MessageBus.CmdNet.TafReq req = new Zenterix.MessageBus.CmdNet.TafReq();
            GetUserCardReq getReq = new GetUserCardReq();
            // The request carries the current user's id and the id of the user whose card is
            // wanted.
            getReq.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
            getReq.lReqUid = lUserId;
            _sUserSpeak = sUserSpeak;
            req.Pack = Wup.WupHelper.MakeupPacket(getReq, "huyauserui", "getUserCard");
            // The reply packet is passed to OnCallUserCardFinish.
            req.act = OnCallUserCardFinish;
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(req);
        }



        private void OnCallUserCardFinish(Wup.UniPacket obj)
        {
            try
            {
                // A null packet, a failed conversion or a missing tUsrBase ends here without
                // showing anything.
                if (obj == null)
                {
                    return;
                }
                else
                {
                    GetUserCardRsp getRsp = Wup.WupHelper.PacketToResp<GetUserCardRsp>(obj);
                    if (getRsp == null || getRsp.tUsrBase == null)
                    {
                        return;
                    }
                    else
                    {

                        // The card is a window, so filling and showing it runs on the UI thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                if (userInfoCard == null)
                                {
                                    userInfoCard = new UserInfoTips();
                                }
                                userInfoCard.InitUserInfo(getRsp,_sUserSpeak);
                                // The width and height are kept because the centering below needs
                                // them.
                                double width = userInfoCard.Width = userInfoCard.GetCardShowWidth();
                                double height = userInfoCard.Height = userInfoCard.GetCardShowHeight();
                                userInfoCard.Owner = Window.GetWindow(ChatUserCtrl);
                                userInfoCard.InitCardUI();

                                double cWndDip = global::MsgBus.CenterInfo.Instance().cWndDip;

                                // If either coordinate is NaN, the card is centered over the
                                // control. For example, with the control at screen point (200,
                                // 100), cWndDip 2, an ActualWidth of 400 and a card width of 300,
                                // Left = 200/2 + (400−300)/2 = 150.
                                if (double.IsNaN(notice.LocationX) || double.IsNaN(notice.LocationY))
                                {
                                    Point p = ChatUserCtrl.PointToScreen(new Point(0, 0));
                                    userInfoCard.Left = p.X / cWndDip+(ChatUserCtrl.ActualWidth-width)/2;
                                    userInfoCard.Top = p.Y / cWndDip+(ChatUserCtrl.ActualHeight-height)/2;
                                }
                                else
                                {
                                    // Given coordinates are also divided by cWndDip before use.
                                    userInfoCard.Left = notice.LocationX / cWndDip;
                                    userInfoCard.Top = notice.LocationY / cWndDip;
                                }
                                userInfoCard.Topmost = true;
                                userInfoCard.Show();
                            }
                            catch
                            {
                            }
                        });


                    }

                }

            }
            catch
            {

            }
        }

    }

}
