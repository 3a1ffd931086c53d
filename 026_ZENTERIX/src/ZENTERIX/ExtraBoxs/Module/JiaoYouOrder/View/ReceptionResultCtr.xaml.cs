/*
 * Handles a click on the reception-result entry: it sends a click report with the room identifiers
 * from JiaoYouOrderViewModel and the button label, then asks ExtraBtnsMgrModel to show the
 * reception result window. Any exception is logged and the click is dropped.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.Log;
using Zenterix.ExtraBoxs.Module.JiaoYouOrder.ViewModel;
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.JiaoYouOrder.View
{
    /// <summary>
    /// 接待结果控件
    /// </summary>
    public partial class ReceptionResultCtr : UserControl
    {
        public ReceptionResultCtr()
        {
            InitializeComponent();
        }

        //点击控件
        private void ActivityButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //点击自定义按钮的上报
                string buttonName = "接待数据";

                // The report keeps the default label unless the sender is a BottomBarButton whose
                // content text is non-empty. In that case the content text is reported instead.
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
                // Reporting runs first, so an exception here jumps to the catch and the result
                // window is not opened.
                WelriTo.ReportEventWithPropParam("click/live_interactive", "点击互动通道入口", propList, "直播间", "互动通道");

                ExtraBtnsMgrModel.Instance.ShowReceptionResultWnd();
            }
            catch (Exception ee)
            {
                LogUtils.Error("ExtraBoxs.JiaoYouOrder", ee.Message, 2);
                return;
            }
        }

    }
}
