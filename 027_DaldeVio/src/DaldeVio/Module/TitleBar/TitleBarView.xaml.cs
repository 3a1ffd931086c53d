// ReSharper disable InconsistentNaming

using DaldeVio.Anchor;
using DaldeVio.Helpers;
using DaldeVio.Module.Setting;
using DaldeVio.ToolUnity;
using DaldeVio.TitleBar.Setting.ViewModel;
using DaldeVio.ViewModel;
using DaldeVio.Web2;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Log;

namespace DaldeVio.Module.TitleBar
{
    /// <summary>
    /// TitleBarView.xaml 的交互逻辑
    /// </summary>
    public partial class TitleBarView : UserControl
    {
        /// <summary>
        /// Created on the first settings click and reused on later clicks; SettingPopup_Closed
        /// clears its DataContext but keeps the instance.
        /// </summary>
        SettingPopup _settingPopup;
        /// <summary>
        /// Kept as a field, unlike the other plugins, because OnIMClick later sends it bus data; it
        /// stays null until the delayed load runs or if loading returns null.
        /// </summary>
        private IModulePlugin pluginIMex;
        public TitleBarView()
        {
            // InitializeComponent must run first so SettingGrid is connected before its
            // DataContext is set.
            InitializeComponent();
            SettingGrid.DataContext = SettingViewModel.Instance;
            Loaded += TitleBarView_Loaded;
            // Hands OnClickAnchor to Web2Helper so the live-start flow can be triggered from there
            // as well as from OpenLiveBtn.
            Web2Helper.Instance.ShowAcnhorAction = OnClickAnchor;
            LoadControl();
        }

        Person.TitleCtrl personCtrl;
        private void TitleBarView_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// DateTime(0) is the minimum date, so the first refresh click always passes the two-second
        /// throttle in btnRefresh_Click.
        /// </summary>
        private DateTime _lastRefreshTime = new DateTime(0);
        void LoadControl()
        {
            // Plugin loading is deferred by 1500 ms and then run on TaskService.OneTask. Because
            // the lambda is async, the task from StartNew finishes at the first await, and the
            // later loads run as its continuation.
            DelayTaskHelp.Instance.AddTask(1500, obj =>
            {
                Task.Factory.StartNew(async () =>
                {
                    try
                    {


                        //私聊
                        pluginIMex = PluginService.Instance.LoadPlugin("Zenterix.IMEx.dll");
                        var pluginAccelerator = PluginService.Instance.LoadPlugin("Zenterix.GameAcceleratorProxy.dll");
                        var gameCenterPlugin = PluginService.Instance.LoadPlugin("Zenterix.GameService.dll");

                        // CreateElement adds children to visual containers, so it is moved onto
                        // the UI thread; its result is not awaited, so the 500 ms delay below
                        // starts right away.
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // Each plugin is optional: a null from LoadPlugin just leaves its
                                // container empty.
                                if (pluginIMex != null)
                                {
                                    var dict = new Dictionary<string, object> { };
                                    pluginIMex?.CreateElement(IMContainer.Children, dict);
                                }
                                if (pluginAccelerator != null)
                                {
                                    // Each plugin gets its target Children collection and a
                                    // dictionary whose single key, with a null value, differs per
                                    // plugin; the IM plugin gets an empty one.
                                    var dict = new Dictionary<string, object> { { "CreateEntry", null } };
                                    pluginAccelerator.CreateElement(BoosterGrid.Children, dict);
                                }

                                if (gameCenterPlugin != null)
                                {
                                    var dict = new Dictionary<string, object> { { "CreateTitleEntry", null } };
                                    gameCenterPlugin.CreateElement(GameCenterGrid.Children, dict);
                                }
                            }
                            catch (Exception e)
                            {
                                // A failure here is only logged; elements created by plugins
                                // handled before the failing one stay in place.
                                LogHelper.LogError(e.Message);
                            }
                        });

                        await Task.Delay(500);


                        //升级插件
                        PluginService.Instance.LoadPlugin("Zenterix.Update.dll");
                        //新消息（包含弹幕、私聊）
                        PluginService.Instance.LoadPlugin("Zenterix.NotifyPopup.dll");

                        //道具消息功能更新
                        SettingViewModel.Instance.RefreshRecvbNotifySetting();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);

                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
            });
        }
        /// <summary>
        /// Every top-bar click handler reports through here with its own navi_name. The event key,
        /// description and page labels are fixed, and a reporting failure is logged instead of
        /// reaching the click handler.
        /// </summary>
        void ReportClick(string navi_name)
        {
            try
            {
                var propParams = new List<Tuple<string, string>>();
                propParams.Add(new Tuple<string, string>("navi_name", navi_name));
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", propParams, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void TitleRootGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Clicking empty title-bar space moves keyboard focus to FocusBtn, away from
                // whatever control held it.
                FocusBtn.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void imgLogo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // While an anchor broadcast is live, it shows a notice and stops, so EnterHomePage
                // is never posted mid-broadcast.
                if (AnchorMgrHelper.Instance.m_bAnchorLiving)
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption
                    {
                        MsgText = "您正在直播中，暂时无法切换到观众端，请停播后重试！",
                        CancelVisible = false
                    });

                    return;
                }
                MsgService.PostMsg(new EnterHomePage());
                ReportClick("虎牙Logo");
                FocusBtn.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void btnGoBack_Click(object sender, RoutedEventArgs e)
        {
            Web2Helper.Instance.NotifyRouterBack();
            ReportClick("后退");
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks less than two seconds after the last accepted one are ignored: accepted
                // at 10.0 s, then 11.5 s is dropped and 12.1 s is accepted. Only accepted clicks
                // update the timestamp, so rapid clicks cannot push the window forward.
                if (DateTime.Now.Subtract(_lastRefreshTime).TotalSeconds < 2.0)
                {
                    return;
                }
                _lastRefreshTime = DateTime.Now;

                Web2Helper.Instance.FreshPages();

                ReportClick("刷新");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void RightStackPanel_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            MsgService.PostMsg(new TitleControlVisibleChanged());
        }

        private async void OnClickAnchor(object sender, RoutedEventArgs e)
        {
            try
            {
                // A logged-out user is sent to login and this click ends there; they have to click
                // again after logging in.
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                // The button stays disabled for two seconds after the start message so repeated
                // clicks in that time are ignored.
                OpenLiveBtn.IsEnabled = false;
                
                // Anchor mode forces skin value 0, the value SettingPopup uses for dark, whenever
                // any other skin is stored.
                if (MainConfigSetting.Instance.iSkinStyleV2 != 0)
                    UnityHelper.UpdateSkin(0);
                
                MsgService.PostMsg(new EnterAnchor() { bEnter = true });

                MainConfigSetting.Instance.iStartModel = (int)DaldeVio.Enum.EStartMode.Anchor;
                MainConfigSetting.SaveConfig();

                ReportClick("开播");
                LogUtils.Log("Anchor", $"用户点击启动开播, 结果：{true}", 2);
                await Task.Delay(2000);
                OpenLiveBtn.IsEnabled = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private async void OnClickAudience(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same live-broadcast guard as the logo click: no switch to audience mode
                // while live.
                if (AnchorMgrHelper.Instance.m_bAnchorLiving)
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption
                    {
                        MsgText = "您正在直播中，暂时无法切换到观众端，请停播后重试！",
                        CancelVisible = false
                    });
                    return;
                }

                // The button stays disabled while CloseAnchor is awaited and is re-enabled only
                // after the main window is hidden and bAudience is set.
                SeeLiveBtn.IsEnabled = false;
                await AnchorMgrHelper.Instance.CloseAnchor();
                Web2Helper.Instance.GoToHome();

                Application.Current.MainWindow.Hide();

                // SettingPopup.RefreshSkinButton reads this flag to decide whether the skin
                // section is shown.
                MainVM.Instance.bAudience = true;
                SeeLiveBtn.IsEnabled = true;

                ReportClick("看直播");
                // Unlike OnClickAnchor, which sets iStartModel and calls SaveConfig itself, this
                // records the mode through MainConfigSetting.UpdateStartMode.
                MainConfigSetting.UpdateStartMode((int) DaldeVio.Enum.EStartMode.Audience);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnClickRecharge(object sender, RoutedEventArgs e)
        {
            try
            {
                Web2Helper.Instance.NotifyOpenChargeH5();
                ReportClick("充值");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnIMClick(object sender, RoutedEventArgs e)
        {
            try
            {
                MsgService.PostMsg(new ChatToUser());
                // Null-conditional because the IM plugin is loaded only in the delayed LoadControl
                // task and LoadPlugin may return null.
                pluginIMex?.SetBusData(new Dictionary<string, object> { { "ReportEntryClick", null } });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OnClickIM Error " + ex.Message);
            }
        }

        #region 个人中心

        private void OnSettingClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closed is subscribed and PlacementTarget is set only at creation, so reopening
                // never attaches the handler twice.
                if (_settingPopup == null)
                {
                    _settingPopup = new SettingPopup();
                    _settingPopup.Closed += SettingPopup_Closed;
                    _settingPopup.PlacementTarget = SettingBtn;
                }

                // Reassigned on every open because SettingPopup_Closed clears it.
                _settingPopup.DataContext = SettingViewModel.Instance;
                _settingPopup.IsOpen = true;
                // Runs after opening so the skin buttons match the stored skin and the current
                // audience mode each time.
                _settingPopup.RefreshSkinButton();
                ReportClick("更多设置");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion

        private void SettingPopup_Closed(object sender, EventArgs e)
        {
            // Only the view model is detached; the popup instance is kept, and the next
            // OnSettingClick assigns SettingViewModel.Instance again.
            _settingPopup.DataContext = null;
        }
    }
}
