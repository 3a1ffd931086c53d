/*
 * Code-behind for the title-bar entry control, which opens the My Game page and shows a download
 * tips popup beside it. It shares state with the singleton TitleBarEntryViewModel: the view
 * model's bShowTipsPopup and sCurTipsPopupGameId say a popup is wanted, while this view owns the
 * popup window. The window is destroyed when the control is hidden and rebuilt from cached text
 * and button flags when it becomes visible or the main window moves or resizes. A key built from
 * the popup's content decides whether a show request is new and which timeout may close it.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using Zenterix.GameService.TitleBarEntry.Controls;
using Zenterix.GameService.TitleBarEntry.Helpers;
using Zenterix.GameService.TitleBarEntry.ViewModels;
using ShareGameCenterMsg;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.GameService.TitleBarEntry.Views
{
    /// <summary>
    /// TitleBarEntryView.xaml 的交互逻辑
    /// </summary>
    public partial class TitleBarEntryView : UserControl
    {
        /// <summary>
        /// Identity of the popup content currently requested; empty means no popup, which
        /// HideTipsPopup relies on to do nothing.
        /// </summary>
        string sCurTipsKey = "";
        /// <summary>
        /// Last requested content, kept so a popup window closed while hidden can be rebuilt with
        /// the same text and buttons.
        /// </summary>
        string sCachePopupText = "";
        bool bCacheInstallBtn = false;
        bool bCacheCloseBtn = false;

        TitleBarEntryViewModel vm = null;
        DownloadTipsPopup tipsPopup = null;
        /// <summary>
        /// True only while a popup is requested and this control is visible;
        /// CheckUpdatePopupLocation ignores moves and resizes otherwise.
        /// </summary>
        bool bUINeedShowTipsWnd = false; // 界面激活状态

        bool bReportEntry = false;          // 曝光顶部导航栏上报
        /// <summary>
        /// ShowTipsPopup resets this for each new popup, so true here means the exposure report was
        /// already sent or is not wanted.
        /// </summary>
        bool bReportTipsPopup = false;      // 曝光tips气泡上报

        public TitleBarEntryView()
        {
            vm = TitleBarEntryViewModel.Instance;
            this.DataContext = vm;
            // DataContext is set before the XAML loads, so bindings resolve against the shared
            // view model from the start.
            this.InitializeComponent();
            
            // An exception here silently aborts the rest, so a failure also skips
            // SetTitleEntryView and any window handlers not yet attached.
            try
            {
                this.IsVisibleChanged += TitleEntryView_IsVisibleChanged;
                var wnd = FXService.Instance.GetMainWnd();
                if(wnd != null)
                {
                    // Exposure is reported now if the control is already visible; otherwise the
                    // visibility handler reports it later.
                    CheckReportShowEntry();
                    (wnd as FrameworkElement).SizeChanged += MainWnd_SizeChanged;
                    wnd.LocationChanged += MainWnd_LocationChanged;
                }
                vm.SetTitleEntryView(this);
            }
            catch 
            {
            }
        }

        private void TitleEntryView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var isVisible = false;
                if (e.NewValue is bool newVisibility)
                {
                    isVisible = newVisibility;
                }

                if(isVisible)
                {
                    CheckReportShowEntry();
                }

                // Hiding closes and drops the popup window instead of just hiding it; when the
                // control shows again, CheckUpdatePopupLocation rebuilds it from the cached
                // content.
                if (vm.bShowTipsPopup)
                {
                    if (isVisible)
                    {
                        bUINeedShowTipsWnd = true;
                        CheckUpdatePopupLocation();
                        CheckReportShowTipsPopup();
                    }
                    else
                    {
                        bUINeedShowTipsWnd = false;
                        CloseTipsPopup();
                    }
                }
            }
            catch 
            {
            }
        }

        private void BtnDefault_Click(object sender, RoutedEventArgs e)
        {
            OnBtnClick();
        }

        private void BtnDownload_Click(object sender, RoutedEventArgs e)
        {
            OnBtnClick();
        }

        private void OnBtnClick()
        {
            try
            {
                if(!string.IsNullOrEmpty(TitleBarConfigHelper.Instance.gameWaitInstall.sGameId))
                {
                    // 游戏已安装,清空等待安装缓存
                    TitleBarConfigHelper.Instance.gameWaitInstall = new TitleBarGameConfig();
                    TitleBarConfigHelper.Instance.SaveConfig();
                }

                vm.ResetWaitInstallGame();
                vm.UpdateTitleButtonUI();

                HideTipsPopup();
                DoGoMyGamePage();

                // 52543 北极星需要添加打点（点击后注意下顶部导航打点是统一打的，直接加到顶部导航打点的地方即可）
                var lstParams = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("navi_name", "我的游戏"),
                    new Tuple<string, string>("tips_type", "0"),
                };
                WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", lstParams, "通用页面", "顶部导航");
            }
            catch 
            {
            }
        }

        private void DoGoMyGamePage()
        {
            // Navigation is a posted message, with the page enum carried as an int.
            var msg = new EnterGameCenterPage();
            msg.PageType = (int)ShareGameCenterMsg.PageType.EnumPage_MyGame;
            MsgService.PostMsg(msg);
        }

        public void HideTipsPopup()
        {
            try
            {
                // No key means no popup, so the view model's flags are left untouched.
                if(string.IsNullOrEmpty(sCurTipsKey))
                {
                    return;
                }

                sCurTipsKey = "";
                vm.sCurTipsPopupGameId = "";
                vm.bShowTipsPopup = false;
                bUINeedShowTipsWnd = false;
                CloseTipsPopup();
            }
            catch 
            {
            }
        }

        public void ShowTipsPopup(string sText, bool bShowInstallBtn, bool bShowCloseBtn, ulong lTimeOutMs, string sGameId)
        {
            try
            {
                // Captured before CheckCreateTipsPopup so that a window rebuilt after being closed
                // is first refilled with the cached content.
                var bRecreate = (this.tipsPopup == null);
                CheckCreateTipsPopup();
                if (bRecreate && !string.IsNullOrEmpty(sCurTipsKey) && this.tipsPopup != null)
                {
                    this.tipsPopup.UpdateUI(sCachePopupText, bCacheInstallBtn, bCacheCloseBtn);
                }

                // Example: game "42", text "Ready", install true, close false gives
                // "42_Ready_True_False"; repeating that exact request is a no-op, so it neither
                // re-shows the popup nor adds another timeout.
                var newKey = string.Format("{0}_{1}_{2}_{3}", sGameId, sText, bShowInstallBtn, bShowCloseBtn);

                if (sCurTipsKey != newKey)
                {
                    vm.sCurTipsPopupGameId = sGameId;
                    sCurTipsKey = newKey;
                    sCachePopupText = sText;
                    bCacheInstallBtn = bShowInstallBtn;
                    bCacheCloseBtn = bShowCloseBtn;

                    this.tipsPopup.UpdateUI(sText, bShowInstallBtn, bShowCloseBtn);
                    vm.bShowTipsPopup = true;
                    bReportTipsPopup = bShowCloseBtn;   // 如果存在关闭按钮，则意味着是右键情况上报，不需要曝光气泡上报
                    bUINeedShowTipsWnd = false;

                    // When the control is hidden, the content is stored but no window appears; the
                    // visibility handler shows it later.
                    if (IsVisible)
                    {
                        bUINeedShowTipsWnd = true;
                        this.tipsPopup.ShowAndUpdatePosition();
                        CheckReportShowTipsPopup();
                    }

                    // Zero means the popup stays until hidden; the key passed with the task lets
                    // the handler tell a stale timer from a newer popup.
                    if (lTimeOutMs > 0)
                    {
                        // 有超时则添加超时关闭处理
                        DelayTaskHelp.Instance.AddTask(lTimeOutMs, OnPopupShowTimeoutTask, newKey);
                    }
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// 超时关闭气泡处理
        /// </summary>
        /// <param name="obj"></param>
        private void OnPopupShowTimeoutTask(object obj)
        {
            // The check and the hide run on the UI thread through InvokeOnUIAsync, whatever thread
            // the delay task fires on.
            BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
            {
                try
                {
                    if (false == vm.bShowTipsPopup || obj == null)
                    {
                        return;
                    }
                    var sKey = obj.ToString();
                    // Only the popup that started this timer is closed; if ShowTipsPopup has since
                    // set another key, the timeout does nothing.
                    if (this.sCurTipsKey == sKey)
                    {
                        HideTipsPopup();
                    }
                }
                catch 
                {
                }
            }));
        }

        void CloseTipsPopup()
        {
            try
            {
                if (this.tipsPopup != null)
                {
                    this.tipsPopup.Close();
                    // Clearing the field makes the next CheckCreateTipsPopup build a fresh window.
                    this.tipsPopup = null;
                }
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        void CheckCreateTipsPopup()
        {
            try
            {
                if (this.tipsPopup == null)
                {
                    this.tipsPopup = new DownloadTipsPopup();
                    this.tipsPopup.Owner = FXService.Instance.GetMainWnd();
                    // 添加好引用不显示，留待需要用的时候显示
                    this.tipsPopup.ctrlTarget = this.GdPopupTarget;
                    // Left and Top of 40000 place the new window far outside normal screen
                    // coordinates until it is positioned for display.
                    this.tipsPopup.Left = 40000;
                    this.tipsPopup.Top = 40000;
                }
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            CheckUpdatePopupLocation();
        }

        private void MainWnd_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CheckUpdatePopupLocation();
        }

        public void CheckUpdatePopupLocation()
        {
            try
            {
                // Both the view model's request and this control's visibility are required before
                // anything is shown or moved.
                if (!vm.bShowTipsPopup || !bUINeedShowTipsWnd)
                {
                    // 未显示引导窗口或ui窗口不可见则忽略
                    return;
                }

                var bRecreate = (this.tipsPopup == null);
                CheckCreateTipsPopup();
                // A rebuilt window starts without content, so the cached text and buttons are
                // applied before it is shown.
                if (bRecreate)
                {
                    this.tipsPopup.UpdateUI(sCachePopupText, bCacheInstallBtn, bCacheCloseBtn);
                }
                this.tipsPopup.ShowAndUpdatePosition();
            }
            catch
            {
            }
        }

#region 数据上报

        /// <summary>
        /// 检查上报顶部导航栏曝光打点
        /// </summary>
        private void CheckReportShowEntry()
        {
            try
            {
                // Sent at most once per control instance, and only once the control is visible.
                if(bReportEntry)
                {
                    return;
                }

                if (IsVisible)
                {
                    bReportEntry = true;
                    var lstParams = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("navi_name", "我的游戏"),
                        new Tuple<string, string>("tips_type", "0"),
                    };
                    WelriTo.ReportEventWithPropParam("show/topnavi", "曝光顶部导航", lstParams, "通用页面", "顶部导航");
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// 检查上报顶部弹出框曝光
        /// </summary>
        public void CheckReportShowTipsPopup()
        {
            try
            {
                // Reset by each new popup in ShowTipsPopup, so this reports once per popup and
                // never for popups that have a close button.
                if(bReportTipsPopup)
                {
                    return;
                }

                if(IsVisible)
                {
                    bReportTipsPopup = true;
                    var lstParams = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("gameid", vm.sCurTipsPopupGameId),
                        new Tuple<string, string>("type", "install_game"),
                    };
                    WelriTo.ReportEventWithPropParam("show/reminder_bubble", "曝光/提醒气泡", lstParams, "首页", "");
                }
            }
            catch 
            {
            }
        }

#endregion
    }
}
