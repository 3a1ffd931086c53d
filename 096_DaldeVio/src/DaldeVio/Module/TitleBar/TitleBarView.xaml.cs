/*
 * Code-behind for the top title bar. It inserts a login control before the settings button. After
 * loading, it defers plug-in setup to a background task, which creates plug-in elements on the UI
 * thread, waits 500 ms, then initialises the ad and game-center modules and loads more plug-ins.
 * Most buttons post a message on MsgService or call Web2Helper, then send a top-navigation click
 * event through ReportClick. Going home or switching to the audience view is blocked with a
 * message box while the anchor is live.
 */
namespace DaldeVio.Module.TitleBar;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DaldeVio.Anchor;
using DaldeVio.Module.Person;
using DaldeVio.Module.Setting;
using DaldeVio.TitleBar.Setting.ViewModel;
using DaldeVio.ToolUnity;
using DaldeVio.UI;
using DaldeVio.ViewModel;
using DaldeVio.Web2;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;

/// <summary>
///     TitleBarView.xaml 的交互逻辑
/// </summary>
public partial class TitleBarView
{
    /// <summary>
    /// Tick 0 is the earliest DateTime, so the first refresh always passes the 2-second throttle.
    /// </summary>
    private DateTime _lastRefreshTime = new DateTime(0);
    /// <summary>
    /// Created on the first settings click and reused afterwards.
    /// </summary>
    private SettingPopup _settingPopup;
    private TitleCtrl personCtrl;

    /// <summary>
    /// Kept so OnIMClick can send bus data to the IM plug-in. It may be null, so every use goes
    /// through a null check.
    /// </summary>
    private IModulePlugin pluginIMex;

    public TitleBarView()
    {
        InitializeComponent();
        SettingGrid.DataContext = SettingViewModel.Instance;
        // The login entry (avatar and its popup) sits before the settings button.
        personCtrl = new TitleCtrl();
        // IndexOf places personCtrl directly before SettingGrid, which must be a direct child of
        // RightStackPanel.
        RightStackPanel.Children.Insert(RightStackPanel.Children.IndexOf(SettingGrid), personCtrl);
        Loaded += TitleBarView_Loaded;
    }

    private void TitleBarView_Loaded(object sender, RoutedEventArgs e)
    {
        DelayTaskHelp.Instance.AddTask(1500, obj =>
        {
            // The async lambda's outer task completes at its first await. The rest runs as
            // continuations after the delay.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    this.pluginIMex = PluginService.Instance.LoadPlugin("Zenterix.IMEx.dll");
                    var pluginAccelerator = PluginService.Instance.LoadPlugin("Zenterix.GameAcceleratorProxy.dll");
                    // Creating elements adds children to visual-tree panels, so it is posted to
                    // the UI thread. It is not awaited, so the 500 ms delay starts right away.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (this.pluginIMex != null)
                            {
                                Dictionary<string, object> param = new();
                                this.pluginIMex?.CreateElement(IMContainer.Children, param);
                            }
                            if (pluginAccelerator != null)
                            {
                                // The accelerator plug-in gets a single CreateEntry key with a
                                // null value when it builds its element.
                                var dict = new Dictionary<string, object> { { "CreateEntry", null } };
                                pluginAccelerator.CreateElement(BoosterGrid.Children, dict);
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError(e.Message);
                        }
                    });
                    await Task.Delay(500);
                    // The ad and game-center plug-ins join the bus once their managers send the init key.
                    DaldeVio.Helpers.AdvertiseManager.Instance.InitAdvertiseModule();
                    DaldeVio.Helpers.GameManager.Instance.InitGameCenter();
                    var pluginUpdate = PluginService.Instance.LoadPlugin("Zenterix.Update.dll");
                    var pluginNotify = PluginService.Instance.LoadPlugin("Zenterix.NotifyPopup.dll");
                    // Runs after the plug-ins above are loaded.
                    SettingViewModel.Instance.RefreshRecvbNotifySetting();
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.None, BelvaTra.Scheduler.TaskService.OneTask);
        });
    }

    /// <summary>
    /// Every top-bar click event carries only the navigation name.
    /// </summary>
    private void ReportClick(string navi_name)
    {
        try
        {
            var prop = new List<Tuple<string, string>>();
            prop.Add(new Tuple<string, string>("navi_name", navi_name));
            WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏",
                prop, "通用页面", "顶部导航");
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void TitleRootGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // Clicking empty title-bar space moves keyboard focus to FocusBtn, taking it away from
            // whatever input held it.
            FocusBtn.Focus();
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void imgLogo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            if (AnchorMgrHelper.Instance.m_bAnchorLiving)
            {
                MsgBoxService.ShowAsync(new MsgBoxOption
                {
                    MsgText = "您正在直播中，暂时无法切换到观众端，请停播后重试！",
                    CancelVisible = false
                });
                return;
            }

            // The home-page message is posted before the click is reported. While live, neither
            // happens.
            MsgService.PostMsg(new EnterHomePage());
            ReportClick("虎牙Logo");
            FocusBtn.Focus();
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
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
            // Clicks within 2 seconds of the last accepted refresh are dropped without moving the
            // timestamp. With a refresh at 0 s, a click at 1.5 s is ignored and one at 2.1 s goes
            // through.
            if (DateTime.Now.Subtract(_lastRefreshTime).TotalSeconds < 2)
            {
                return;
            }

            _lastRefreshTime = DateTime.Now;
            Web2Helper.Instance.FreshPages();
            ReportClick("刷新");
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void RightStackPanel_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Posts a message whenever the right-hand buttons change size.
        MsgService.PostMsg(new TitleControlVisibleChanged());
    }

    #region 事件响应

    /// <summary>
    /// Unlike the audience path, entering anchor mode has no live check.
    /// </summary>
    private async void OnClickAnchor(object sender, RoutedEventArgs e)
    {
        try
        {
            // MainVM turns the client into the anchor's tool (AnchorLayout in the page area).
            MsgService.PostMsg(new EnterAnchor { bEnter = true });
            ReportClick("开播");
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private async void OnClickAudience(object sender, RoutedEventArgs e)
    {
        try
        {
            if (AnchorMgrHelper.Instance.m_bAnchorLiving)
            {
                MsgBoxService.ShowAsync(new MsgBoxOption
                {
                    MsgText = "您正在直播中，暂时无法切换到观众端，请停播后重试！",
                    CancelVisible = false
                });
                return;
            }
            var btn = (Button)sender;
            // The button stays disabled while CloseAnchor is awaited, so repeat clicks cannot
            // start a second switch.
            btn.IsEnabled = false;
            await AnchorMgrHelper.Instance.CloseAnchor();
            // Goes home with auto-play off, then marks the main view model as audience.
            MsgService.PostMsg(new EnterHomePage { bStartAutoPlay = false });
            MainVM.Instance.bAudience = true;
            btn.IsEnabled = true;
            ReportClick("看直播");
            MainConfigSetting.UpdateStartMode(0);
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void OnClickRecharge(object sender, RoutedEventArgs e)
    {
        try
        {
            Web2Helper.Instance.NotifyOpenChargeH5();
            ReportClick("充值");
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }


    private void OnIMClick(object sender, RoutedEventArgs e)
    {
        try
        {
            MsgService.PostMsg(new ChatToUser());
            // Also tells the IM plug-in about the entry click; this is skipped when the plug-in
            // was not loaded.
            this.pluginIMex?.SetBusData(new()
            {
                { "ReportEntryClick", null }
            });
        }
        catch (Exception exception)
        {
            LogHelper.LogError("OnClickIM Error " + exception.Message);
        }
    }

    private void OnSettingClick(object sender, RoutedEventArgs e)
    {
        try
        {
            if (_settingPopup == null)
            {
                _settingPopup = new SettingPopup();
                _settingPopup.Closed += SettingPopup_Closed;
                _settingPopup.PlacementTarget = SettingBtn;
            }

            // Reassigned on every open because SettingPopup_Closed clears it.
            _settingPopup.DataContext = SettingViewModel.Instance;
            _settingPopup.IsOpen = true;
            _settingPopup.RefreshSkinButton();
            ReportClick("更多设置");
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    private void SettingPopup_Closed(object sender, EventArgs e)
    {
        // Drops the popup's bindings to the settings view model while it is closed.
        _settingPopup.DataContext = null;
    }
    #endregion
}
