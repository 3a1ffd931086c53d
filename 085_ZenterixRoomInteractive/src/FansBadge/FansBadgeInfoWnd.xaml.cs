/*
 * Manages the popup for a fan badge info window. Entering the change-badge area opens the badge
 * list popup, selects the badge currently worn and starts a 500 ms timer. Mouse enter and leave
 * handlers only set flags on a shared view model. Each timer tick closes the popup once neither
 * the change-badge area nor the popup has the mouse. Picking a list item or clicking cancel asks
 * the view model to change the worn badge. The help controls open an external page and then invoke
 * the view model's close action.
 */
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.RoomInteractive.FansBadge
{
    /// <summary>
    /// 逻辑说明：1.监听鼠标移入、移出先隐藏、显示当前主播徽章界面,同时移入、移出切换徽章按钮区域显示徽章列表弹窗，
    ///             2.当移出主界面，并且鼠标未移入 在徽章列表弹窗 则隐藏徽章列表弹窗，
    ///             3.当移出切换徽章按钮区，并且鼠标未移入 徽章列表弹窗，隐藏徽章列表弹窗，
    ///             4.上面两者无论最后是那个 隐藏执行都需要隐藏到当前主播徽章界面。
    /// </summary>
    public partial class FansBadgeInfoWnd
    {
        /// <summary>
        /// This is the shared singleton instance, so the mouse flags written by these handlers are
        /// the same ones the timer reads on its own thread.
        /// </summary>
        FansBadgeViewModel vm;
        //延时隐藏计时器
        System.Timers.Timer _delayHideTimer = new System.Timers.Timer(500);
        public FansBadgeInfoWnd()
        {
            vm = FansBadgeViewModel.Instance;
            // DataContext is set before InitializeComponent so that XAML bindings resolve against
            // the view model as soon as they are created.
            DataContext = vm;
            InitializeComponent();
            //延时监听
            _delayHideTimer.Elapsed += _delayHideTimer_Elapsed;
        }

        /// <summary>
        /// System.Timers.Timer raises this event on a thread-pool thread, which is why the popup is
        /// closed through Dispatcher.Invoke. While either flag is still true, the timer keeps
        /// ticking every 500 ms and checks again.
        /// </summary>
        private void _delayHideTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //计时器结束之后，尝试隐藏列表
            try
            {
                //计时结束之后，徽章按钮区与列表都未触发，则执行隐藏列表弹窗
                if (!vm.MouseInChangeBagdeBtn && !vm.MouseInBadgeListPopup)
                {
                    // Stopping the timer here lets the next enter on the change-badge area start
                    // it again, because that handler only starts the timer when it is not already
                    // enabled.
                    _delayHideTimer.Stop();
                    //主程序需要切回在执行显示等操作
                    Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            BadgeListPopup.IsOpen = false;
                        }
                        catch { }
                    }), null);
                }
               
            }
            catch { }
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                vm.MouseInBadgeInfoWnd = true;
            }
            catch { }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.MouseInBadgeInfoWnd = false;
            }
            catch { }
        }

        //打开粉丝系统介绍页面
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            OpenFansInfoWebView();
        }

        //2023-10-17 打开介绍页面(外部浏览器打开)
        private void OpenFansInfoWebView()
        {
            try {
                string strUrl = "https://fans-help.example/0301fans/index.html";
                // UseShellExecute passes the address to the shell's default handler. The badge
                // window is closed only if Process.Start does not throw.
                var psi = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = strUrl,
                    UseShellExecute = true
                };
                System.Diagnostics.Process.Start(psi);
                //关闭徽章信息窗口
                vm.CloseFansBadgeInfoWndAction?.Invoke();
            }
            catch { }        
        }
        private void TbOpenSuperFans_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only badges of type 0 with a positive id do anything. If the badge id equals the
                // current room's id, recharge opens. Any other id switches rooms: wearing badge
                // 123 while in room 456 switches to room 123.
                if (vm.CurBadgeInfo.iBadgeType == 0 && vm.CurBadgeInfo.lBadgeId > 0)
                {
                    if (vm.CurBadgeInfo.lBadgeId == Zenterix.MsgBus.CenterInfo.Instance.lRoomPid)
                    {
                        //打开充值界面
                        Zenterix.MsgBus.DispatcherProxy.ShowToRecharge(Zenterix.MsgBus.UPWork.ShowRecharge.ShowType.ShowType_Recharge_ByIcon,
                            Zenterix.MsgBus.UPWork.ShowRecharge.RechargeType.RechargeType_Active);
                    }
                    else
                    {
                        //切换到对应房间
                        Zenterix.MsgBus.DispatcherProxy.SwitchRoom(true, vm.CurBadgeInfo.lBadgeId, "", "", "", 0, "");
                    }
                }
            }
            catch { }
        }

        //2023-07-03 移入改变徽章区域，需要保证列表不关闭
        private void ChangeBadgePanel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                vm.MouseInChangeBagdeBtn = true;
                // The worn badge is preselected only when the popup is closed and the list has
                // items. Entering again while the popup is open keeps the current highlight.
                if (!BadgeListPopup.IsOpen && this.badgeList.Items.Count > 0)
                {
                    int selectIndex = -1;
                    BadgeInfo curBadgeInfo = vm.CurBadgeInfo;
                    List<BadgeInfo> badgeInfoList = vm.FansBadgeList.vBadgeInfo;
                    //设置input的options与当前使用的value相同
                    if (curBadgeInfo != null && badgeInfoList != null && badgeInfoList.Count > 0)
                    {
                        // The loop has no break, so if an id appears more than once, the last
                        // matching index is used.
                        for (int i = 0; i < badgeInfoList.Count; i++)
                        {
                            if (curBadgeInfo.lBadgeId == badgeInfoList[i].lBadgeId)
                            {
                                selectIndex = i;
                            }
                        }
                    }
                    if (selectIndex != -1)
                    {
                        // Changing the selection here raises badgeList_SelectionChanged, which
                        // sends a wear request for the same badge id.
                        badgeList.SelectedIndex = selectIndex;
                        badgeList.ScrollIntoView(badgeList.SelectedItem);
                    }
                }
                // The popup opens even when the list is empty; only the preselection depends on
                // there being items.
                BadgeListPopup.IsOpen = true;
                //计时器未开启则开启
                if (!_delayHideTimer.Enabled)
                {
                    // The timer is started only here. The leave handlers just clear flags and
                    // leave it to the next tick to close the popup.
                    _delayHideTimer.Start();
                }
            }
            catch { }
        }

        private void ChangeBadgePanel_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.MouseInChangeBagdeBtn = false;
            }
            catch { }
        }

        private void FansSystemDetailPanel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                OpenFansInfoWebView();
            }
            catch { }
        }

        private void BadgeListPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                vm.MouseInBadgeListPopup = true;
            }
            catch { }
        }

        private void BadgeListPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.MouseInBadgeListPopup = false;
            }
            catch { }
        }

        //设置鼠标左键请求需要处理
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the left-button press handled stops it from bubbling further up the visual
            // tree from this grid.
            e.Handled = true;
        }

        //2023-06-29 点击取消使用徽章
        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing SelectedItem raises SelectionChanged with a null item, which
            // badgeList_SelectionChanged ignores. Only the -1 request below is sent.
            try
            {
                //清除列表选择回按钮类型
                this.badgeList.SelectedItem = null;
                //请求取消使用徽章
                vm.ChangeFansBadgeToWearAsync(-1);
            }
            catch { }
        }

        //2023-06-21 更换预览徽章
        private void badgeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (!(sender is ListView list))
                {
                    return;
                }
                //转换选中对象，如果为空为点击外部按钮或者其他操作需要忽略，只有在点击列表项目的时候赋值
                var curFans = (BadgeInfo)list.SelectedItem;
                if (curFans == null)
                {
                    return;
                }
                // This runs on every new selection, including the one set in code by
                // ChangeBadgePanel_MouseEnter.
                vm.ChangeFansBadgeToWearAsync(curFans.lBadgeId);
            }
            catch { }
        }
    }
}
