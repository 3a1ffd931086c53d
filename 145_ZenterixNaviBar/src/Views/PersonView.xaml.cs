/*
 * Personal tab of the navigation bar, showing subscriptions and history from the shared PersonVM
 * singleton. Its visibility handlers refresh the subscription list and start or stop the view
 * model's refresh timer. They coordinate through two visibility flags with SubscriptionView, which
 * drives the same timer. At most one of the subscription and history tabs is expanded, and
 * UpdateTabLayout moves the history tab to match. An item click reports an event and then either
 * removes a subscription or switches to the item's room.
 */
namespace Zenterix.NaviBar.Views
{
    using BelvaTra.Report;
    using Zenterix.MsgBus;
    using Zenterix.NaviBar.UI;
    using Zenterix.NaviBar.ViewModel;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Zenterix.NaviBar.LocalProtocal;
    using Zenterix.NaviBar.Model;

    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", MessageId="View")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class PersonView : UserControl
    {
        /// <summary>
        /// This is the same instance as PersonVM.Instance, so state set here is also seen by
        /// SubscriptionView and SubscribePopup.
        /// </summary>
        private PersonVM vm = PersonVM.Instance;

        public PersonView()
        {
            this.InitializeComponent();
            this.DataContext = vm;
            // Runs after InitializeComponent because it needs panelHistoryTab. It places the
            // history tab according to the view model's current expand state.
            UpdateTabLayout();
        }

        private void PersonView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    // Each change to visible asks the view model to check whether the subscription
                    // list needs updating.
                    vm.CheckUpdateSubscribe();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bIsVisible = bool.Parse(e.NewValue.ToString());
                // The flag is recorded before the timer is touched, so SubscriptionView's hide
                // handler can see that this view still needs the timer.
                vm.bSubScribeViewIsVisible = bIsVisible;
                //控制订阅列表刷新的timer
                if (bIsVisible)
                {
                    // Starting only when stopped avoids restarting a running timer. The immediate
                    // check refreshes the list without waiting for the timer.
                    if (!vm._subscribeFreshTime.Enabled)
                    {
                        vm._subscribeFreshTime.Start();
                        Trace.WriteLine("subscribeFresh Timer Start");
                        vm.CheckUpdateSubscribe();
                    }
                }
                else
                {
                    // The timer is shared with the subscription page, so it stops only when that
                    // page is hidden too. For example, if this view hides while the page is
                    // visible, bSubscribePageIsVisible is true and the timer keeps running.
                    if (vm.bSubscribePageIsVisible == false)
                    {
                        if (vm._subscribeFreshTime.Enabled)
                        {
                            vm._subscribeFreshTime.Stop();
                            Trace.WriteLine("subscribeFresh Timer Stop");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
       
        private void OnSubscribePreviewMouseDown(object sender, MouseButtonEventArgs e)
        { 
            try
            {
                // Toggles subscription expansion and collapses history if both would be open. For
                // example, with subscribe false and history true, a click gives subscribe true and
                // history false, and the history tab moves to the bottom.
                vm.bSubscribeExpand = !vm.bSubscribeExpand;//置反
                if (vm.bSubscribeExpand && vm.bHistoryExpand)
                {
                    vm.bHistoryExpand = false;
                }
                // The layout is updated only after both flags are settled, so the history tab's
                // position matches the final state.
                UpdateTabLayout();
            }
            catch (Exception ex)
            {
            }
        }

        private void UpdateTabLayout()
        {
            try
            {
                if (vm.bSubscribeExpand)
                {
                    panelHistoryTab.VerticalAlignment = VerticalAlignment.Bottom;
                }
                else
                {
                    panelHistoryTab.VerticalAlignment = VerticalAlignment.Top;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void SubscribeCtrl_CancelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var subscribeCtrl = sender as SubscribeCtrl;
                if (subscribeCtrl != null)
                {
                    // Only a SubscribeItem Tag is acted on, and its lUid identifies the
                    // subscription to remove.
                    var subscribeItem = subscribeCtrl.Tag as SubscribeItem;
                    if (subscribeItem != null)
                    {
                        PersonVM.Instance.DelSubscribe(subscribeItem.lUid);//移除关注
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void SubscribeCtrl_SubscribeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    ReportProxy.WelritoEvent("Click/LeftColumn/Mine/SubscribeAnchor", "点击/导航栏/我的tab/订阅主播");
                }
                catch (Exception ex)
                {
                }
                var subscribeCtrl = sender as SubscribeCtrl;
                if (subscribeCtrl != null)
                {
                    var subscribeItem = subscribeCtrl.Tag as SubscribeItem;
                    if (subscribeItem != null)
                    {
                        // Passes the item's id, nick, avatar, live description and game id, with
                        // an empty last argument. The history click makes the same call from a
                        // HistoryItem.
                        DispatcherProxy.SwitchRoom(true, subscribeItem.lUid, subscribeItem.sNick, subscribeItem.sAvtar, subscribeItem.sLiveDesc, subscribeItem.iGameId, "");
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void HistoryCtrl_TabBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mirrors the subscription toggle: opening history closes subscriptions, and
                // closing history leaves both closed.
                vm.bHistoryExpand = !vm.bHistoryExpand;//置反
                if (vm.bHistoryExpand && vm.bSubscribeExpand)
                {
                    vm.bSubscribeExpand = false;
                }
                UpdateTabLayout();
            }
            catch (Exception ex)
            {
            }
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //尝试登录
                LoginService.Instance.Login();
            }
            catch (Exception ex)
            {
            }
        }

        private void HistoryCtrl_HistoryClick(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    ReportProxy.WelritoEvent("Click/LeftColumn/Mine/HistoryAnchor", "点击/导航栏/我的tab/历史主播");
                }
                catch (Exception ex)
                {
                }
                var historyCtrl = sender as HistoryCtrl;
                if (historyCtrl != null)
                {
                    var historyItem = historyCtrl.Tag as HistoryItem;
                    if (historyItem != null)
                    {
                        //进入房间
                        DispatcherProxy.SwitchRoom(true, historyItem.lUid, historyItem.sNick, historyItem.sAvtar, historyItem.sLiveDesc, historyItem.iGameId, "");
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void btnClearHistory_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.ClearHistoryList();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
