/*
 * Code-behind for the personal card popup. It binds to the shared PersonVM instance, so its
 * controls show the data that class fetches. Mouse enter and leave keep the view model's
 * bEnterPopup flag in step with the pointer. Each click handler hides the popup or its parent
 * card, then either opens a web page with a token added, posts a bus message, loads a plugin or
 * asks for confirmation, and most of them report the choice through the view model. Each click
 * handler catches and logs its own exceptions, so a failed action leaves the window usable.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DaldeVio.ToolUnity;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.UI;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;

namespace DaldeVio.Module.Person;

public partial class PopupWin : Window
{
    private PersonVM vm;
    /// <summary>
    /// Assigned from outside; most handlers call HidePersonWnd on it before acting.
    /// </summary>
    public DaldeVio.Module.Person.TitleCtrl parent;
    /// <summary>
    /// Loaded on the first association click and reused by later clicks.
    /// </summary>
    IModulePlugin associationPlugin;

    public PopupWin()
    {
        vm = PersonVM.Instance;
        InitializeComponent();
        UseLayoutRounding = true;
        // The data context is the same instance the login flow updates, so the card shows
        // refreshes without being rebuilt.
        DataContext = vm;
    }

    private void Window_MouseEnter(object sender, MouseEventArgs e)
    {
        vm.bEnterPopup = true;
    }

    private void Window_MouseLeave(object sender, MouseEventArgs e)
    {
        vm.bEnterPopup = false;
    }

    private void LoginOutButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            parent?.HidePersonWnd();
            // While bAnchorLiving is set, logout is refused with a message box that has no cancel
            // button.
            if (MainConfigSetting.Instance.bAnchorLiving)
            {
                string msgText = "您正在直播中，无法退出登录!";
                MsgBoxOption option = new MsgBoxOption();
                option.MsgText = msgText;
                option.CancelVisible = false;
                MsgBoxService.ShowAsync(option);
            }
            else
            {
                string msgText = "退出登录后，您会有部分功能使用不了！";
                MsgBoxOption option = new MsgBoxOption();
                option.MsgText = msgText;
                option.OkContent = "确定退出";
                // The callback logs out only if the user confirms, but the event report below is
                // sent as soon as the box is shown, whether or not they confirm.
                option.Act = (bRet) =>
                {
                    try
                    {
                        if (bRet)
                        {
                            LoginService.Instance.LogOut();
                        }
                    }
                    catch (Exception ex)
                    {
                        PersonLog.Error(ex.Message);
                    }
                };
                MsgBoxService.ShowAsync(option);
                WelriTo.ReportEvent("usr/click/logout", "");
            }
        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }

    private void MyNobleButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            string url = LoginService.Instance.GetWebTokenUri("https://i.portal.example/index.php?m=NobleSys");
            // An empty result from GetWebTokenUri means no page opens and the window stays
            // visible, but the click is still reported.
            if (url.Length > 0)
            {
                Hide();
                // UseShellExecute lets the URL open through the shell's default handler instead of
                // being started as an executable.
                Process.Start(new ProcessStartInfo() { FileName = url, UseShellExecute = true });
            }
            vm?.ReportMyCardOption("我的贵族");
        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }

    private void PersonalButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            vm?.ReportMyCardOption("个人中心");
            string urlRoot = "";
            // bDevEnv picks the test site root over the live one; the avatar and nickname handlers
            // repeat the same choice.
            if (FXService.Instance.bDevEnv)
            {
                urlRoot = "https://test-i.portal.example/";
            }
            else
            {
                urlRoot = "https://i.portal.example/";
            }
            string url = LoginService.Instance.GetWebTokenUri(urlRoot);
            if (url.Length > 0)
            {
                Hide();
                Process.Start(new ProcessStartInfo() { FileName = url, UseShellExecute = true });
            }
        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }

    private void VideoMgr_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            parent.HidePersonWnd();
            // Opening the video manager is left to whichever code handles this bus message.
            MsgService.PostMsg(new ShowViewMgr() { bShow = true});

            vm?.ReportMyCardOption("视频管理");
        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }

    private void Association_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            parent?.HidePersonWnd();
            EnterAssociation();
            vm?.ReportMyCardOption("我的公会");
        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }

    private void EnterAssociation()
    {
        // The plugin loads on a worker thread and only SetBusData is sent back to the UI thread;
        // errors in either step are swallowed without logging.
        Task.Run(() =>
        {
            try
            {
                if (associationPlugin == null)
                {
                    associationPlugin = PluginService.Instance.LoadPlugin("Zenterix.Association.dll");
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        associationPlugin?.SetBusData(null);
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        });
    }

    private void Image_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // This handler reports twice: once as a head click here and once as a card option at
            // the end.
            WelriTo.ReportEventWithPropParam("click/head", "点击头像", null, "通用页面", "个人卡片");
            string urlRoot = "";
            if (FXService.Instance.bDevEnv)
            {
                urlRoot = "https://test-i.portal.example/";
            }
            else
            {
                urlRoot = "https://i.portal.example/";
            }
            string url = LoginService.Instance.GetWebTokenUri(urlRoot);
            if (url.Length > 0)
            {
                parent?.HidePersonWnd();
                Process.Start(new ProcessStartInfo() { FileName = url, UseShellExecute = true });
            }
            vm?.ReportMyCardOption("个人头像");

        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }

    private void EditNick_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            string urlRoot = "";
            if (FXService.Instance.bDevEnv)
            {
                urlRoot = "https://test-i.portal.example/?m=HomeIndex&source=pc_personal_card#/userNick";
            }
            else
            {
                urlRoot = "https://i.portal.example/?m=HomeIndex&source=pc_personal_card#/userNick";
            }
            string url = LoginService.Instance.GetWebTokenUri(urlRoot);
            if (url.Length > 0)
            {
                parent?.HidePersonWnd();
                Process.Start(new ProcessStartInfo() { FileName = url, UseShellExecute = true });
            }
            vm?.ReportMyCardOption("修改昵称");
        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }

    private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        try
        {
            parent?.HidePersonWnd();
            // Posts a message asking another part of the app to open the level window; this
            // handler sends no click report.
            OpenUserLevelWnd open_user_level_wnd = new OpenUserLevelWnd () { clicksource = "5" };
            MsgService.PostMsg (open_user_level_wnd);
        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }
    private void RechargeButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            parent?.HidePersonWnd();
            // The card is hidden first, then the recharge page is handed off to the web helper.
            DaldeVio.Web2.Web2Helper.Instance.NotifyOpenChargeH5();
            vm?.ReportMyCardOption("充值");
        }
        catch (Exception ex)
        {
            PersonLog.Error(ex.Message);
        }
    }
}
