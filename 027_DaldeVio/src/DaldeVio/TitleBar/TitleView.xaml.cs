/*
 * Drives the title bar. When the control loads, it waits 1500 ms and then loads a chain of plugins
 * by file name on a background task. The UI plugins are handed container panels to fill on the UI
 * thread; the ad module and further plugins follow. Button handlers turn clicks into messages
 * posted through MsgService: home page, back, refresh, enter anchor and chat. They also switch
 * between broadcaster and audience modes and save the start mode, and open a settings popup that
 * is built once and reused. Most handlers report the click through ReportClick and log exceptions
 * instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DaldeVio.Anchor;
using BelvaTra.MsgBus;
using DaldeVio.TitleBar.Setting;
using DaldeVio.TitleBar.Setting.ViewModel;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.Scheduler;
using DaldeVio.ViewModel;
using DaldeVio.Advertise;
using BelvaTra.Plugin;
using DaldeVio.Welfare;
using VelreNex.SolvoVo;
using VelreNex.WelriVo;
using DaldeVio.ToolUnity;
using BelvaTra.MsgBox;
using BelvaTra.Log;

namespace DaldeVio.TitleBar
{
    /// <summary>
    /// TitleView.xaml 的交互逻辑
    /// </summary>
    public partial class TitleView : UserControl
    {
        /// <summary>
        /// Time of the last accepted refresh. It starts at DateTime's default value, so the first
        /// refresh click always passes the two-second check.
        /// </summary>
        DateTime _lastRefreshTime = new DateTime();
        /// <summary>
        /// Created on the first OnSettingClick and reused for later openings; its DataContext is
        /// cleared whenever it closes.
        /// </summary>
        SettingPopup _settingPopup;

        public TitleView()
        {
            InitializeComponent();

            SettingGrid.DataContext = SettingViewModel.Instance;

            Loaded += TitleView_Loaded;
        }

        private void TitleView_Loaded(object sender, RoutedEventArgs e)
        {
            // DelayTaskHelp runs this callback 1500 ms after Loaded, and the callback starts the
            // loading work as a task on the TaskService.OneTask scheduler.
            DelayTaskHelp.Instance.AddTask(1500, (obj) =>
            {
                Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        PluginService.Instance.LoadPlugin("Zenterix.ExternalProxy.dll");

                        var myPlugin = PluginService.Instance.LoadPlugin("Zenterix.Person.dll");
                        // Anchor states are refreshed once the person plugin has been loaded,
                        // before any of its elements are created.
                        SettingViewModel.Instance.RefreshAnchorStates();

                        var searchPlugin = PluginService.Instance.LoadPlugin("Zenterix.SearchPage.dll");
                        PluginService.Instance.LoadPlugin("Zenterix.IMEx.dll");
                        var pluginAccelerator = PluginService.Instance.LoadPlugin("Zenterix.GameAcceleratorProxy.dll");
                        var pluginIMex = PluginService.Instance.LoadPlugin("Zenterix.IMEx.dll");

                        // Creating elements adds children to this control's panels, so the work is
                        // marshalled to the UI thread.
                        BelvaTra.UI.Helper.InvokeOnUIAsync(async () =>
                        {
                            try
                            {
                                Dictionary<string, object> strDic = new Dictionary<string, object>();
                                // The person and search plugins receive the same dictionary
                                // instance, holding only the TitleCtrl key with a null value.
                                strDic.Add("TitleCtrl", null);
                                myPlugin?.CreateElement(LoginContainer.Children, strDic);
                                searchPlugin?.CreateElement(SearchContainer.Children, strDic);
                                // A 100 ms pause separates the login and search elements from the
                                // IM, welfare and accelerator entries that follow.
                                await Task.Delay(100);

                                // A null plugin here just leaves its container empty; the IM
                                // plugin gets a fresh empty dictionary.
                                if (pluginIMex != null)
                                {
                                    strDic = new Dictionary<string, object>();
                                    pluginIMex?.CreateElement(IMContainer.Children, strDic);
                                }
 
                                WelfareManager.Instance.LoadWelfarePopupEntrance(LevelContainer);

                                if (pluginAccelerator != null)
                                {
                                    // The accelerator gets its own dictionary with the CreateEntry
                                    // key when creating its element in BoosterGrid.
                                    strDic = new Dictionary<string, object>() { { "CreateEntry", null } };
                                    pluginAccelerator.CreateElement(BoosterGrid.Children, strDic);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure in any step skips the remaining element creations in
                                // this block and is only logged.
                                LogHelper.LogError(ex.Message);
                            }
                        });

                        await Task.Delay(500); // 运营一个模块，不用等待太久
                        AdvertiseManager.Instance.InitAdvertiseModule();

                        BelvaTra.Plugin.PluginService.Instance.LoadPlugin("Zenterix.Update.dll");

                        PluginService.Instance.LoadPlugin("Zenterix.AppletLiveProxy.dll");

                        PluginService.Instance.LoadPlugin("Zenterix.NotifyPopup.dll");

                        SettingViewModel.Instance.RefreshRecvbNotifySetting();

                        var pluginOrder = PluginService.Instance.LoadPlugin("Zenterix.OrderModule.dll");
                        // If the order module plugin is missing, the task ends here; otherwise it
                        // is given an empty bus-data dictionary.
                        if (pluginOrder == null)
                            return;
                        pluginOrder.SetBusData(new Dictionary<string, object>());
                    }
                    catch (Exception ex)
                    {
                        // A failure in any load stops the loads after it and is only logged, never
                        // rethrown.
                        LogHelper.LogError(ex.Message);
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
            },null);

        }

        private void Grid_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the title bar background moves keyboard focus to FocusBtn, away from
            // whichever element held it.
            FocusBtn.Focus();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Going to the home page is refused while broadcasting is live; a message box with
                // the cancel button hidden is shown instead.
                if (DaldeVio.Anchor.AnchorMgrHelper.Instance.m_bAnchorLiving)
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption()
                    {
                        MsgText = "您正在直播中，暂时无法切换到观众端，请停播后重试！",
                        CancelVisible = false,
                    });
                    return;
                }

                // Otherwise an EnterHomePage message is posted, the click is reported and focus
                // moves to FocusBtn.
                var pMsg = new EnterHomePage();
                MsgService.PostMsg(pMsg);
                ReportClick("星川Logo");

                FocusBtn.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MainVM.Instance.GoBack();
                ReportClick("后退");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks under two seconds after the last accepted refresh are ignored and do not
                // move the timestamp. For example, clicks at 0 s, 1.5 s and 2.1 s post refreshes
                // only at 0 s and 2.1 s.
                if (DateTime.Now.Subtract(_lastRefreshTime).TotalSeconds < 2)
                {
                    return;
                }
                _lastRefreshTime = DateTime.Now;

                var pMsg = new RefreshPage() { iCode = 0 };
                MsgService.PostMsg(pMsg);
                ReportClick("刷新");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private async void OnClickAnchor(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a login, this opens the login flow against the top window and does
                // nothing else.
                if (!BelvaTra.FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
                    return;
                }

                var btn = sender as Button;
                // The button stays disabled for about two seconds after posting EnterAnchor, so
                // repeated clicks in that window cannot post it again.
                btn.IsEnabled = false;

                EnterAnchor pMsg = new EnterAnchor() { bEnter = true };
                MsgService.PostMsg(pMsg);

                // Start mode 1 is saved for broadcasting, while OnClickAudience stores 0 through
                // UpdateStartMode.
                MainConfigSetting.Instance.iStartModel = 1;
                MainConfigSetting.SaveConfig();

                ReportClick("开播");
                LogUtils.Log("Anchor", string.Format("用户点击启动开播, 结果：{0}", true), 2);

                await Task.Delay(2000);
                btn.IsEnabled = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Marshals to the UI thread, finds the window hosting this control and asks it to show
        /// itself; nothing happens when there is no window.
        /// </summary>
        private void OnCallShowMainWnd(int show)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => 
            {
                MainWindow main = (MainWindow)Window.GetWindow(this);
                main?.DoShowWindow();
            });
        }

        private async void OnClickAudience(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DaldeVio.Anchor.AnchorMgrHelper.Instance.m_bAnchorLiving)
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption()
                    {
                        MsgText = "您正在直播中，暂时无法切换到观众端，请停播后重试！",
                        CancelVisible = false,
                    });
                    return;
                }

                var btn = sender as Button;
                btn.IsEnabled = false;

                // The broadcast is closed and awaited first. Only then is the home page message
                // posted with autoplay off and audience mode set.
                await DaldeVio.Anchor.AnchorMgrHelper.Instance.CloseAnchor();

                EnterHomePage pMsg = new EnterHomePage();
                pMsg.bStartAutoPlay = false;
                MsgService.PostMsg(pMsg);

                MainVM.Instance.bAudience = true;
                btn.IsEnabled = true;

                ReportClick("看直播");

                MainConfigSetting.UpdateStartMode(0);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnSettingClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup is built on first use, with its Closed handler and placement target
                // set once; later clicks reuse the same instance.
                if (_settingPopup == null)
                {
                    _settingPopup = new SettingPopup();
                    _settingPopup.Closed += SettingPopup_Closed;
                    _settingPopup.PlacementTarget = SettingBtn;
                }
                // DataContext is reassigned on every opening because SettingPopup_Closed clears
                // it.
                _settingPopup.DataContext = SettingViewModel.Instance;
                _settingPopup.IsOpen = true;
                _settingPopup.RefreshSkinButton();

                ReportClick("更多设置");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void SettingPopup_Closed(object sender, EventArgs e)
        {
            // Clearing the DataContext on close detaches the popup's bindings from
            // SettingViewModel until the next opening.
            _settingPopup.DataContext = null;
        }

        private void ReportClick(string navi_name)
        {
            try
            {
                var list = new List<Tuple<string, string>>();
                list.Add(new Tuple<string, string>("navi_name", navi_name));
                // Each title bar click is reported as the click/topnavi event with a single
                // navi_name property. Reporting failures are logged so they do not break the
                // calling handler.
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", list, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnBoosterClick(object sender, RoutedEventArgs e)
        {
            // Loading the accelerator plugin and sending it LaunchGameAccelerator run as a task on
            // TaskService.Current; a missing plugin is ignored.
            Task.Factory.StartNew(() => {
                try
                {
                    var plugin = PluginService.Instance.LoadPlugin("Zenterix.GameAcceleratorProxy.dll");
                    plugin?.SetBusData(new Dictionary<string, object>() { { "LaunchGameAccelerator", null } });
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        private void RightStackPanel_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Every size change of the right stack panel posts TitleControlVisibleChanged on the
            // message bus.
            var pMsg = new TitleControlVisibleChanged();
            MsgService.PostMsg(pMsg);
        }

        private void OnIMClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var list = new List<Tuple<string, string>>();
                list.Add(new Tuple<string, string>("navi_name", "私信"));
                // The IM click is reported here rather than through ReportClick because it adds a
                // tips_type property of 2; a ChatToUser message is posted afterwards.
                list.Add(new Tuple<string, string>("tips_type", "2"));
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航", list, "通用页面", "顶部导航");

                MsgService.PostMsg(new ChatToUser());
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OnClickIM Error " + ex.Message);
            }
        }
    }

}
