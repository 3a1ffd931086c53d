/*
 * Code-behind for one treasure box entry whose Tag holds a TreasureBoxItemInfo. Its tooltip is
 * bound to the shared TreasureBoxVm singleton, so hovering writes the unlock text into that view
 * model rather than into the control. Clicking claims the box through the view model and reports a
 * click event with the current anchor, game and room ids. If the user is not logged in, a click
 * closes the view model's popup and starts login, while a hover hides the tooltip. Both handlers
 * log any exception and do not rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ExtraBoxs.Module.TreasureBox.Model;
using Zenterix.ExtraBoxs.Module.TreasureBox.ViewModel;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Report;

namespace Zenterix.ExtraBoxs.Module.TreasureBox
{
    /// <summary>
    /// TreasureBoxItem.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureBoxItem : UserControl
    {
        public TreasureBoxItem()
        {
            InitializeComponent();
            // Every item shares this data context, so the tooltip text is whatever the last hover
            // wrote.
            this.TrToolTip.DataContext = TreasureBoxVm.Instance;
        }
        
        private void AwardBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                if (!FXService.Instance.bLogined)
                {
                    // The popup is closed before the login window opens. The null check covers the
                    // case where no TreasureBoxView has registered itself yet.
                    if (TreasureBoxVm.Instance.BoxView != null)
                        TreasureBoxVm.Instance.BoxView.TreasurePopup.IsOpen = false;
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }
                // If Tag is not a TreasureBoxItemInfo, the click does nothing.
                if (Tag is TreasureBoxItemInfo item)
                {
                    TreasureBoxVm.Instance.AwardLiveBox(item);
                    List<Tuple<string, string>> param = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("anchor_uid",
                            TreasureBoxVm.Instance.CurPid.ToString()),
                        new Tuple<string, string>("game_id",
                            TreasureBoxVm.Instance.CurGameId.ToString()),
                        new Tuple<string, string>("room_id",
                            TreasureBoxVm.Instance.CurRoomId.ToString()),
                        new Tuple<string, string>("gift_id",
                            item.TaskId.ToString()),
                    };
                    // The report runs after AwardLiveBox, and gift_id carries the item's TaskId.
                    WelriTo.ReportEventWithPropParam("click/treasurechest_obtain", "点击百宝箱获取按钮", param,
                        "直播间", "百宝箱");
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message, 2);
            }
        }


        private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    TrToolTip.Visibility = Visibility.Collapsed;
                    return;
                }
                if (Tag is TreasureBoxItemInfo item)
                {
                    // The tooltip is shown only for task states -1 and 0. Any other state hides
                    // it.
                    if (item.TaskState != -1 && item.TaskState != 0)
                    {
                        TrToolTip.Visibility = Visibility.Collapsed;
                        return;
                    }


                    var boxVm = TreasureBoxVm.Instance;
                    if (boxVm == null) return;
                    // This rounds WatchAllTime up to whole minutes. For example, 125 gives 125/60
                    // = 2, the remainder 5 is above 0, so the text says 3.
                    var watchTime = item.WatchAllTime / 60;
                    if (item.WatchAllTime%60 > 0) watchTime++;
                    boxVm.WatchAllTimeText = $"累计观看{watchTime}分钟即可解锁当前宝箱";
                    boxVm.WatchTitle = $"{item.TrBoxPos}号宝箱";
                    TrToolTip.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message, 2);
            }
        }
    }
}
