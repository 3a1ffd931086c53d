/*
 * Left-side personal panel that shows the subscription and history tabs and is bound to the
 * PersonVM singleton. The two tabs toggle open and closed and never stay expanded together.
 * UpdateTabLayout moves the history tab to the bottom while subscriptions are open, and the view
 * model can call that same method through the delegate set in the constructor. Visibility changes
 * start and stop the view model's subscription refresh timer. Clicks on entries open a live room,
 * remove a subscription, clear history after confirmation or go to the home page, and most are
 * followed by a report event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Zenterix.Person.ViewModel;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using System.Diagnostics;

namespace Zenterix.Person.Module.Personal
{
    /// <summary>
    /// PersonalView.xaml 的交互逻辑
    /// </summary>
    public partial class PersonalView : UserControl
    {
        /// <summary>
        /// Reference to PersonVM.Instance, taken once at construction.
        /// </summary>
        PersonVM vm;
        public PersonalView()
        {
            vm = PersonVM.Instance;
            InitializeComponent();
            DataContext = vm;
            // Registering the delegate lets view model code re-apply the layout. The direct call
            // that follows sets the initial tab position.
            vm.UpdateTabLayout = UpdateTabLayout;
            UpdateTabLayout();
        }
        private void PersonView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool. If TryParse on its text fails, the result stays false,
                // so only a switch to visible refreshes subscriptions.
                bool.TryParse(e.NewValue.ToString(), out bool bIsvisible);
                if (bIsvisible)//只有用户点击左上角标签页才会显示
                {
                    vm.CheckUpdateSubscribe();
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool.TryParse(e.NewValue.ToString(), out bool bSubscribeVisible);
                // The parsed state is stored on the view model before the timer is touched.
                vm.bSubScribeViewIsVisible = bSubscribeVisible;
                if (bSubscribeVisible)
                {
                    // On becoming visible, the timer is started and the subscriptions checked at
                    // once only if the timer was not already running. Repeated visibility flips
                    // therefore do not cause extra checks.
                    if (!vm._subscribeFreshTime.Enabled)
                    {
                        vm._subscribeFreshTime.Start();
                        Trace.WriteLine("subscribeFresh Timer Start");
                        vm.CheckUpdateSubscribe();
                    }
                }
                else
                {
                    // On hiding, the timer is stopped only when bSubscribePageIsVisible is false,
                    // so it keeps running while that page is visible.
                    if (!vm.bSubscribePageIsVisible && vm._subscribeFreshTime.Enabled)
                    {
                        vm._subscribeFreshTime.Stop();
                        Trace.WriteLine("subscribeFresh Timer Stop");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void OnSubscribePreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Example: with history open, clicking subscriptions sets bSubscribeExpand to true
                // and closes history. Clicking again sets it to false and leaves both tabs closed.
                vm.bSubscribeExpand = !vm.bSubscribeExpand;
                if (vm.bSubscribeExpand && vm.bHistoryExpand) vm.bHistoryExpand = false;  //两个标签不同时展开

                UpdateTabLayout();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void UpdateTabLayout()
        {
            try
            {
                // The history tab sits at the bottom while subscriptions are expanded, and at the
                // top otherwise, including when history itself is expanded.
                panelHistoryTab.VerticalAlignment = vm.bSubscribeExpand ? VerticalAlignment.Bottom : VerticalAlignment.Top;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void SubscribeCtrl_CancelClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender must be a SubscribeCtrl whose Tag is a SubscribeItem, otherwise the
                // click is ignored. Removal is keyed by lUserId.
                var subscribeCtrl = sender as LocalUI.SubscribeCtrl;
                if (subscribeCtrl != null)
                {
                    var item = subscribeCtrl.Tag as Model.SubscribeItem;
                    if(item!=null)
                    {
                        PersonVM.Instance.DelSubscribe(item.lUserId);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 点击开播的订阅
        /// </summary>
        private void SubscribeCtrl_SubscribeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var subscribeCtrl = sender as LocalUI.SubscribeCtrl;
                if (subscribeCtrl != null)
                {
                    var item = subscribeCtrl.Tag as Model.SubscribeItem;
                    if (item != null)
                    {
                        // The flag is set on the view model first. The message asks to enter the
                        // room for lPresenterId and the nickname with a quality context, and it is
                        // posted on the plugin bus before the click is reported.
                        PersonVM.Instance.bSubcribeClick = true;
                        //跳转操作
                        var msg = new VelreNex.SolvoVo.EnterWatch() { bEnter = true, lPid = item.lPresenterId, sNick = item.sNick, BusinessName = "左侧我的订阅" };
                        msg.sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.CICK_BREADCRUMB_NAVIGATION_BUTTON, msg.lPid, "", "subscribe  to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2");
                        PluginImpl.m_busIml.PostMsg(msg);
                        List<Tuple<string, string>> lsParam = new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("anchor_uid", item.lPresenterId.ToString())
                        };
                        WelriTo.ReportEventWithPropParam("click/mime_subscribe_list", "点击我的订阅列表内容", lsParam, "通用页面","左侧导航/订阅");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void HistoryCtrl_TabBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Toggles history. ExpandHistory(1) runs only when history becomes expanded, and
                // the layout is refreshed in both cases.
                vm.bHistoryExpand = !vm.bHistoryExpand;
                if (vm.bHistoryExpand && vm.bSubscribeExpand) vm.bSubscribeExpand = false; //两个标签不同时展开
                if (vm.bHistoryExpand) vm.ExpandHistory(1);
                UpdateTabLayout();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts login against the top window without checking the current login state.
                BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    
        /// <summary>
        /// 清空历史记录
        /// </summary>
        private void btnClearHistory_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.MsgBox.MsgBoxOption opt = new BelvaTra.MsgBox.MsgBoxOption {
                    MsgText = "主人，真的要把我扔掉了么？",
                    OkContent = "是的",
                    CancelContent="先不扔了"
                };
                // ClearHistoryList runs only when the user confirms. Cancelling leaves the list as
                // it is.
                opt.Act += (ret) =>
                {
                    if (ret)
                    {
                        vm.ClearHistoryList();
                    }
                };
                BelvaTra.MsgBox.MsgBoxService.ShowAsync(opt);
                // The report is sent right after the dialog is shown, whatever the user answers.
                WelriTo.ReportEventWithPropParam("click/mine_cleanhistory", "点击我的历史清空按钮", null,"通用页面", "左侧导航/历史");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// 点击订阅全部
        /// </summary>
        private void FXTextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                
                // Only reports the click; this handler does nothing else.
                WelriTo.ReportEventWithPropParam("click/mime_allsubscribe", "点击我的订阅全部按钮", null, "通用页面", "左侧导航/订阅");
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void HistoryCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var historyCtrl = sender as LocalUI.HistoryCtrl;
                if (historyCtrl != null)
                {
                    var item = historyCtrl.Tag as LocalProtocal.NewHistoryItem;
                    if (item != null)
                    {
                        // Only reports which anchor was clicked; this handler does nothing else.
                        List<Tuple<string, string>> lsParam = new List<Tuple<string, string>>()
                        {
                            new Tuple<string, string>("anchor_uid", item.lPid.ToString())
                        };
                        WelriTo.ReportEventWithPropParam("click/mine_history_list", "点击我的历史列表内容", lsParam, "通用页面", "左侧导航/历史");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private long _lastGoLookTime;//用于处理快速点开按钮
        private void GoLookBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Debounce in ticks: _lastGoLookTime starts at 0, so the first click passes. A
                // second click 1.5 s later is dropped without updating the time. One at 2.1 s goes
                // through and posts a forced home page refresh.
                if (DateTime.Now.Ticks - _lastGoLookTime < TimeSpan.FromSeconds(2).Ticks)
                    return;
                _lastGoLookTime = DateTime.Now.Ticks;
                MsgService.PostMsg(new VelreNex.SolvoVo.EnterHomePage() { bForceRefresh = true });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
