/*
 * Shows one reusable popup with the details of an order invitation and lets the user stop that
 * order. The window is a lazily created singleton bound to the AccompanyOrderVM singleton.
 * ShowOrderingWindow fills the text blocks and keeps the invitation in _tInvitation, which
 * stopOrder later reads to post a report before telling the view model to stop. An
 * AccompanyOrderStopNotice from the bus hides the window, and closing is turned into hiding so the
 * same instance can be shown again.
 */
extern alias order;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.JiaoYouOrder.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using MsgBus;
using InfoProp = order::Zenterix.OrderModule.ViewModel.InfoProp;

namespace Zenterix.JiaoYouOrder
{
    public partial class OrderingWindow : Window
    {
        /// <summary>
        /// Created on the first Instance call; the constructor is private, so the stop-notice
        /// handler below is registered once for this instance.
        /// </summary>
        private static OrderingWindow _instance;
        /// <summary>
        /// Null until ShowOrderingWindow is first called; stopOrder reads it.
        /// </summary>
        private OrderInvitationInfo _tInvitation;

        public static OrderingWindow Instance()
        {
            return _instance ?? (_instance = new OrderingWindow());
        }

        private OrderingWindow()
        {
            DataContext = AccompanyOrderVM.Instance();

            InitializeComponent();

            CommImpl.Impl.Register(typeof(AccompanyOrderStopNotice), (obj) =>
            {
                try
                {
                    var cmd = obj as AccompanyOrderStopNotice;
                    if (cmd == null)
                        return;
                    // Window work goes through the dispatcher so it runs on the UI thread. A
                    // message box is posted only when the notice has text and the window is
                    // visible, but the window is hidden either way.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (cmd.sMessage != "" && Visibility == Visibility.Visible)
                        {
                            var msgBoxMsg = new MessageBoxReq()
                            {
                                MsgText = cmd.sMessage,
                                CancelVisible = false,
                                OkContent = "确定"
                            };
                            CommImpl.Impl.PostMessage(msgBoxMsg);
                        }
                        Hide();
                    });
                }
                catch (Exception)
                {
                }
            });
        }

        private void _setInvitationInfo(OrderInvitationInfo tInvitation)
        {
            _tInvitation = tInvitation;

            // Integer division by 100 before display, so 1050 shows as 10 and anything under 100
            // shows as 0; stopOrder reports the undivided values.
            var iMinPrice = tInvitation.tRequirement.iMinPrice / 100;
            var iMaxPrice = tInvitation.tRequirement.iMaxPrice / 100;
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                SkillNameTB.Text = tInvitation.tRequirement.sSkillName;
                RemarkTB.Text = tInvitation.tRequirement.sRemark;
                // Both zero shows the unlimited text. A zero maximum alone shows the minimum with
                // the "and above" suffix, so 1000 and 0 give 10币以上. Otherwise a range is shown,
                // such as 10-20币.
                if (iMinPrice == 0 && iMaxPrice == 0)
                {
                    PriceTB.Text = "无限制";
                }
                else if (iMaxPrice == 0)
                {
                    PriceTB.Text = iMinPrice + "币以上";
                }
                else
                {
                    PriceTB.Text = iMinPrice + "-" + iMaxPrice + "币";
                }

                // Only genders 0, 1 and 2 set the text; any other value leaves what an earlier
                // invitation wrote, since the window is reused.
                if (tInvitation.tRequirement.iGender == 0)
                {
                    GenderTB.Text = "女";
                }
                if (tInvitation.tRequirement.iGender == 1)
                {
                    GenderTB.Text = "男";
                }
                if (tInvitation.tRequirement.iGender == 2)
                {
                    GenderTB.Text = "不限";
                }

                var sktmp = "";
                // string.Join on an empty list gives an empty string, which is shown as 无 instead.
                sktmp = string.Join("、", tInvitation.tRequirement.vSkillLevel.ToArray());
                if (sktmp == "")
                    sktmp = "无";
                SkillLevelTB.Text = sktmp;
            });
            
        }

        public void ShowOrderingWindow(OrderInvitationInfo tInvitation)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Already on the UI thread here, so the dispatcher call inside _setInvitationInfo
                // runs at once and the fields are filled before Show.
                _setInvitationInfo(tInvitation);
                
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Owner = System.Windows.Application.Current.MainWindow;

                Show();
            });
        }

        private void Title_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, hence the state check and the
                // empty catch.
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {

            this.Hide();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Cancelling and hiding keeps the singleton usable, because a closed WPF window cannot
            // be shown again.
            e.Cancel = true;
            this.Hide();
        }

        private void StopOrderButton_OnClick(object sender, RoutedEventArgs e)
        {
            stopOrder();
            this.Hide();
        }

        private void stopOrder()
        {
            try
            {
                // PCproducer only when a room is live and its owner id equals the signed-in user's
                // id; otherwise PCcustomer.
                var path = (CenterInfo.Instance().bRoomLiving && CenterInfo.Instance().lRoomPid == CenterInfo.Instance().UserId(false).lUid) ? "PCproducer" : "PCcustomer";
                var mSub = new List<InfoProp>();
                mSub.Add(new InfoProp() {sKey = "Room_uid", sValue = CenterInfo.Instance().lRoomPid.ToString()});
                mSub.Add(new InfoProp() { sKey = "Skill", sValue = _tInvitation.tRequirement.sSkillName });
                // Levels are joined with a bar here rather than the display separator, and Price
                // below sends the raw stored values, e.g. 1000-0.
                mSub.Add(new InfoProp() { sKey = "SkillLevel", sValue = string.Join("|", _tInvitation.tRequirement.vSkillLevel.ToArray()) });

                mSub.Add(new InfoProp() { sKey = "Gender", sValue = _tInvitation.tRequirement.iGender.ToString() });
                mSub.Add(new InfoProp() { sKey = "Price", sValue = _tInvitation.tRequirement.iMinPrice + "-" + _tInvitation.tRequirement.iMaxPrice });
                mSub.Add(new InfoProp() { sKey = "Remark", sValue = _tInvitation.tRequirement.sRemark });
                AccompanyOrderVM.Instance().PostInfo("Event/" + path + "/Peiwan/StopPushOrderForm", mSub);
            }
            catch (Exception)
            {
            }

            // Outside the try, so StopOrder still runs when building the report throws, for
            // example while _tInvitation is still null.
            AccompanyOrderVM.Instance().StopOrder();
        }
    }
}
