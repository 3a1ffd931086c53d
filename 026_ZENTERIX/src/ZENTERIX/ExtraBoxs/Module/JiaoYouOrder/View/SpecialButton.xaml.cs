/*
 * Handles the order button in the order panel. It first sends the same click report as the other
 * entry buttons. If the user is not logged in, it opens the login prompt. Otherwise it posts a
 * message through JiaoYouOrderViewModel: either a mic-seat user pull notice, or the stored order
 * info stamped with a value derived from the top window. Exceptions are logged and the click is
 * dropped.
 */
using BelvaTra.Log;
using BelvaTra.UI;
using Zenterix.ExtraBoxs.Module.JiaoYouOrder.ViewModel;
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using BelvaTra.Report;
using VelreNex.Applet;
using VelreNex.DraroRia;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using BelvaTra.Login;
using BelvaTra;

namespace Zenterix.ExtraBoxs.Module.JiaoYouOrder.View
{
    /// <summary>
    /// 点单窗口
    /// </summary>
    public partial class OrderCtrl : UserControl
    {
        public OrderCtrl()
        {
            InitializeComponent();
        }

        //点击
        private void ActivityButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                //点击自定义按钮的上报
                string buttonName = "下单";

                if (sender is Zenterix.ExtraBoxs.UI.BottomBarButton bar)
                {
                    if (!string.IsNullOrEmpty(bar.Content.ToString()))
                    {
                        buttonName = bar.Content.ToString();
                    }
                }
                List<Tuple<string, string>> propList = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("anchor_uid", JiaoYouOrderViewModel.Instance.lRoomPid.ToString() ),
                    new Tuple<string, string>("game_id",  JiaoYouOrderViewModel.Instance.iRoomGameID.ToString() ),
                    new Tuple<string, string>("room_id",  JiaoYouOrderViewModel.Instance.iRoomId.ToString() ),
                    new Tuple<string, string>("activity_name", buttonName),
                };
                WelriTo.ReportEventWithPropParam("click/live_interactive", "点击互动通道入口", propList, "直播间", "互动通道");


                // When not logged in, the login prompt opens over the top window and the click
                // ends there, so no order message is posted for this click.
                if (!FXService.Instance.bLogined)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                // bShowGuruInfoWindow picks the path. When true, a notice with From set to 2 is
                // posted. When false, orderInfo is forwarded, and nothing is posted if orderInfo
                // is null.
                if(JiaoYouOrderViewModel.Instance.bShowGuruInfoWindow)
                {
                    JiaoYouOrderViewModel.Instance.PostMsg(new PullMicSeatUserNotice() { From = 2 });
                }
                else
                {
                    if (JiaoYouOrderViewModel.Instance.orderInfo != null)
                    {
                        // The shared orderInfo object is changed in place before posting, so its
                        // Wnd holds the top window as it was at click time.
                        JiaoYouOrderViewModel.Instance.orderInfo.Wnd = Helper.WindowToLong(FXService.Instance.GetTopWnd());
                        JiaoYouOrderViewModel.Instance.PostMsg(JiaoYouOrderViewModel.Instance.orderInfo);
                    }
                      
                }
              
            }
            catch (Exception ee)
            {
                LogUtils.Error("ExtraBoxs.JiaoYouOrder", ee.Message, 2);
                return;
            }
        }
    }
}
