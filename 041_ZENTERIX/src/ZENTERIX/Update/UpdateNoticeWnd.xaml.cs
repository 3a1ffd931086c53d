/*
 * Code-behind for a window that offers an update. It binds to the shared UpdateVM instance. Each
 * of its three buttons runs the matching view-model action (the close button runs none), sends a
 * click report naming the button, and then closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using BelvaTra.Report;
using Zenterix.Update.ViewModel;

namespace Zenterix.Update
{
    /// <summary>
    /// UpdateNoticeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateNoticeWnd : Window
    {
        public UpdateNoticeWnd()
        {
            // Assigned before InitializeComponent so the XAML bindings find the shared view model
            // as soon as they are created.
            DataContext = UpdateVM.Instance;
            InitializeComponent();
        }

        private void CloseBtn_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateBtnClickReportEventWithPropParam("close");

            Close();
        }

        private void UpdateBtn_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateVM.Instance.RightAwayUpdate();
            UpdateBtnClickReportEventWithPropParam("now_update");

            Close();
        }

        private void NextStartBtn_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateVM.Instance.NextTimeStartForUpdate();
            UpdateBtnClickReportEventWithPropParam("next_start_update");

            Close();
        }

        private void UpdateBtnClickReportEventWithPropParam(string clickParam)
        {
            // Reporting failures are caught and logged so a click still reaches Close; the button
            // name is the only value that differs between calls.
            try
            {
                var reportData = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("popup_type", "right_down_update_window"),
                    new Tuple<string, string>("button_name", clickParam)
                };
                WelriTo.ReportEventWithPropParam("click/right_down_update_window", "点击右下更新弹窗曝光", reportData, "通用页面", "");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
