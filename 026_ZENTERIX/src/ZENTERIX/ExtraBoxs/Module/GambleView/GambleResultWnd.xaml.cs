/*
 * Shows the outcome of settled gamble entries held in the singleton GambleViewModel, which is also
 * its DataContext. NewSettleInfoCome reads SettleInfoList and shows either the MissStack panel,
 * with the time and count of entries lacking a winner, or the NormalStack panel, then shows the
 * window. Unloading clears the list so the next round starts empty. The window can be dragged by
 * its body and is closed by either button.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BelvaTra.Log;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;

namespace Zenterix.ExtraBoxs.Module.GambleView
{
    public partial class GambleResultWnd
    {
        public GambleResultWnd()
        {
            InitializeComponent();
            DataContext = GambleViewModel.Instance;
        }

        /// <summary>
        /// DragMove requires the left button to be held, hence the check; a press that no child
        /// handles moves the window.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        public void NewSettleInfoCome()
        {
            try
            {
                var settleList = GambleViewModel.Instance.SettleInfoList;
                // A null or empty list leaves the window as it is and does not show it.
                if (null == settleList || settleList.Count == 0)
                {
                    return;
                }
                var missWinnerCount = 0;
                foreach (var settle in settleList)
                {
                    // An entry counts as missing a winner when its WinnerNick is empty and its
                    // BetType is 1; a null WinnerNick throws and ends in the log below.
                    if (settle.WinnerNick.Length == 0 && settle.BetType == 1)
                    {
                        missWinnerCount++;
                    }
                }
                if (missWinnerCount > 0)
                {
                    this.MissStack.Visibility = Visibility.Visible;
                    this.NormalStack.Visibility = Visibility.Collapsed;
                    // GambleTime is read as milliseconds since the Unix epoch in UTC; e.g.
                    // 86400000 is 1970-01-02 00:00:00 UTC, which is then shown in local time. Only
                    // the first entry's time is displayed.
                    var dateTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    var dt = TimeZoneInfo.ConvertTime(dateTimeStart.AddMilliseconds(settleList[0].GambleTime), TimeZoneInfo.Local);
                    var str = dt.ToString("yyyy-MM-dd HH:mm:ss");
                    this.TimeLabel.Content = str;
                    this.CountLabel.Content = missWinnerCount.ToString();
                }
                else
                {
                    this.MissStack.Visibility = Visibility.Collapsed;
                    this.NormalStack.Visibility = Visibility.Visible;
                }
                // Show is reached in both branches, so any non-empty list brings the window up.
                this.Show();
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clearing the view model's list here means the next NewSettleInfoCome sees only
                // entries added after this window was unloaded.
                GambleViewModel.Instance.CleanSettleInfoList();
            }
            catch (Exception emsg)
            {
                LogUtils.Error("ExtraBoxs.GambleView", emsg.Message);
            }
        }
    }
}
