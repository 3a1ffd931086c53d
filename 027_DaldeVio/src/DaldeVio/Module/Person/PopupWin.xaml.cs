/*
 * Code-behind for the hover card popup that shows the logged-in user's details. It binds to the
 * shared PersonVM singleton. Mouse enter and leave set `vm.bEnterPopup`, which TitleCtrl's timers
 * read to decide whether the popup stays open. Most button handlers first hide the popup, then
 * build a web URL with a test or production host chosen by `FXService.bDevEnv`. They pass that URL
 * through `LoginService.GetWebTokenUri`, open the result in the default browser, and report the
 * click through `vm.ReportMyCardOption`. Logout asks for confirmation, and the guild entry loads a
 * plugin on a background thread.
 */
using System;
using System.Diagnostics;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DaldeVio.ToolUnity;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.MsgBox;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using BelvaTra.WebViewProxy.UI;
using VelreNex.SolvoVo;

namespace DaldeVio.Module.Person
{
    /// <summary>
    /// PopupWin.xaml 的交互逻辑
    /// </summary>
    public partial class PopupWin : Window
    {
        /// <summary>
        /// This is the same PersonVM instance TitleCtrl uses, so the hover flags written here are
        /// the ones its timers read.
        /// </summary>
        private PersonVM vm;

        /// <summary>
        /// Set by the TitleCtrl that creates this window. Calling its `HidePersonWnd` hides the
        /// popup and clears both hover flags and the hide timer.
        /// </summary>
        public TitleCtrl parent;

        /// <summary>
        /// Cached after the first successful load so later clicks reuse the same plugin object.
        /// </summary>
        private IModulePlugin associationPlugin;

        public PopupWin()
        {
            vm = PersonVM.Instance;

            InitializeComponent();
            this.UseLayoutRounding = true;
            this.DataContext = vm;
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            // While this flag is true, TitleCtrl's hide timer keeps the popup open even after the
            // pointer has left the avatar button.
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

                // While live broadcasting is active, logout is refused with an information box
                // that has no cancel button.
                if (MainConfigSetting.Instance.bAnchorLiving)
                {
                    string str = "您正在直播中，无法退出登录!";
                    MsgBoxService.ShowAsync(new MsgBoxOption
                    {
                        MsgText = str,
                        CancelVisible = false
                    });
                    return;
                }
                string str1 = "退出登录后，您会有部分功能使用不了！";
                // The actual logout runs only inside the callback, and only when the user confirms
                // (`bRet` true). Failures there are logged.
                MsgBoxService.ShowAsync(new MsgBoxOption
                {
                    MsgText = str1,
                    OkContent = "确定退出",
                    Act = delegate (bool bRet)
                    {
                        try
                        {
                            if (bRet)
                                LoginService.Instance.LogOut();
                            return;
                        }
                        catch (Exception exception)
                        {
                            PersonLog.Error(exception.Message);
                            return;
                        }
                    }
                });

                // The click is reported here whatever the user later chooses in the box.
                WelriTo.ReportEvent("usr/click/logout", "");
            }
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
            }
        }

        private void MyNobleButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string webTokenUri = LoginService.Instance.GetWebTokenUri("https://i.streamhub.example/index.php?m=NobleSys");
                // An empty result means no URL is opened and the popup stays visible, but the
                // click is still reported below. `Hide()` hides this window directly without
                // clearing the hover flags, unlike `HidePersonWnd`.
                if (webTokenUri.Length != 0)
                {
                    Hide();

                    var startInfo = new ProcessStartInfo(webTokenUri);
                    // `UseShellExecute` must be true for a URL to be handed to the default
                    // browser; without it, `Process.Start` tries to run the URL as an executable.
                    startInfo.UseShellExecute = true;
                    Process.Start(startInfo);
                }
                vm?.ReportMyCardOption("我的贵族");
            }
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
            }
        }

        private void PersonalButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm?.ReportMyCardOption("个人中心");
                string url = "";
                // The development environment points the personal centre to the test host.
                if (FXService.Instance.bDevEnv)
                {
                    url = "https://test-i.streamhub.example/";
                }
                else
                {
                    url = "https://i.streamhub.example/";
                }

                string webTokenUri = LoginService.Instance.GetWebTokenUri(url);
                if (webTokenUri.Length != 0)
                {
                    Hide();

                    var startInfo = new ProcessStartInfo(webTokenUri);
                    startInfo.UseShellExecute = true;
                    Process.Start(startInfo);
                }

            }
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
            }
        }

        private void VideoMgr_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                parent.HidePersonWnd();
                // Posts a ShowViewMgr message on the message bus; showing the video manager is
                // left to whichever receiver handles that message.
                MsgService.PostMsg(new ShowViewMgr() { bShow = true });

                vm?.ReportMyCardOption("视频管理");
            }
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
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
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
            }
        }

        private void EnterAssociation()
        {
            // The plugin load runs on a thread-pool thread, and only `SetBusData` is marshalled
            // back to the UI thread. Exceptions at both levels are swallowed without logging, so a
            // failed load just does nothing.
            System.Threading.Tasks.Task.Run(() =>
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
                // The avatar click is reported before the URL is built, so it is recorded even if
                // no page opens.
                WelriTo.ReportEventWithPropParam("click/head", "点击头像", null, "通用页面", "个人卡片");

                var url = "";
                if (FXService.Instance.bDevEnv)
                {
                    url = "https://test-i.streamhub.example/";
                }
                else
                {
                    url = "https://i.streamhub.example/";
                }
                string webTokenUri = LoginService.Instance.GetWebTokenUri(url);
                if (webTokenUri.Length != 0)
                {
                    parent?.HidePersonWnd();

                    var startInfo = new ProcessStartInfo(webTokenUri);
                    startInfo.UseShellExecute = true;
                    Process.Start(startInfo);
                }
                vm?.ReportMyCardOption("个人头像");
            }
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
            }
        }

        private void EditNick_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var url = "";
                if (FXService.Instance.bDevEnv)
                {
                    url = "https://test-i.streamhub.example/?m=HomeIndex&source=pc_personal_card#/userNick";
                }
                else
                {
                    url = "https://i.streamhub.example/?m=HomeIndex&source=pc_personal_card#/userNick";
                }
                string webTokenUri = LoginService.Instance.GetWebTokenUri(url);
                if (webTokenUri.Length != 0)
                {
                    parent?.HidePersonWnd();

                    var startInfo = new ProcessStartInfo(webTokenUri);
                    startInfo.UseShellExecute = true;
                    Process.Start(startInfo);
                }
                vm?.ReportMyCardOption("修改昵称");
            }
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
            }

            return;
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                parent?.HidePersonWnd();
                ExternalShowUserLevelH5Page();
            }
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
            }
        }

        private void ExternalShowUserLevelH5Page()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var r = FXService.Instance.UserId(true);
                    var sZenteRixUA = r.sZenteRixUA;
                    // Replaces everything after the last '&' in the UA string with "web". For
                    // example, "a&b&pc" becomes "a&b&web". If there is no '&', `LastIndexOf`
                    // returns -1 and `Substring` throws; the exception is logged and no page
                    // opens.
                    var last = sZenteRixUA.LastIndexOf('&');
                    // Both values are URL-encoded as UTF-8 because they are placed inside the
                    // query part of the URL's fragment.
                    var UAString = System.Web.HttpUtility.UrlEncode(sZenteRixUA.Substring(0, last) + "&web", System.Text.Encoding.UTF8);
                    var uid = System.Web.HttpUtility.UrlEncode(r.sGuid, System.Text.Encoding.UTF8);
                    var source = "5";
                    string url = "";
                    if (FXService.Instance.bDevEnv)
                    {
                        url = $"https://test-hd.streamhub.example/web/icenter-userlevel/test/index.html#/?from=1&sZenteRixUA={UAString}&sGuid={uid}&source={source}&lowercase=1";
                    }
                    else
                    {
                        url = $"https://hd.streamhub.example/web/icenter-userlevel/index.html#/?from=1&sZenteRixUA={UAString}&sGuid={uid}&source={source}&lowercase=1";
                    }

                    var newUrl = url;
                    // Only logged-in users get the token-wrapped URL; otherwise the plain URL is
                    // opened as is.
                    if (FXService.Instance.bLogined)
                    {
                        newUrl = LoginService.Instance.GetWebTokenUri(url);
                    }

                    // An empty token result aborts without opening anything.
                    if (string.IsNullOrEmpty(newUrl))
                    {
                        return;
                    }
                    var startInfo = new ProcessStartInfo(newUrl);
                    startInfo.UseShellExecute = true;
                    Process.Start(startInfo);
                }
                catch (Exception exception)
                {
                    PersonLog.Error(exception.Message);
                }
            });
        }

        private void RechargeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                parent?.HidePersonWnd();
                ExternalShowRechargeH5Page();
                vm?.ReportMyCardOption("充值");
            }
            catch (Exception exception)
            {
                PersonLog.Error(exception.Message);
            }
        }

        private void ExternalShowRechargeH5Page()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var type = "hyb";
                    var lp = 0L;
                    int gid = 0;
                    int package = 0;
                    string url = "https://hd.streamhub.example/web/payNew/index.html";
                    if (FXService.Instance.bDevEnv)
                    {
                        url = "https://test-hd.streamhub.example/web/payNew/test/index.html";
                    }
                    // The query values are fixed. The production result is
                    // ".../payNew/index.html?type=hyb&isNewPC=1&lp=0&package=0&gid=0".
                    url += string.Format("?type={0}&isNewPC=1&lp={1}&package={2}&gid={3}", type, lp, package, gid);

                    var newUrl = url;
                    if (FXService.Instance.bLogined)
                    {
                        newUrl = LoginService.Instance.GetWebTokenUri(url);
                    }

                    if (string.IsNullOrEmpty(newUrl))
                    {
                        return;
                    }

                    var startInfo = new ProcessStartInfo(newUrl);
                    startInfo.UseShellExecute = true;
                    Process.Start(startInfo);
                }
                catch (Exception exception)
                {
                    PersonLog.Error(exception.Message);
                }
            });
        }

        /// <summary>
        /// Public, and also reached from the level badge click. The development environment uses a
        /// different path segment as well as a different host.
        /// </summary>
        public void OpenConsumptionLevelWeb()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    string url = "https://hd.streamhub.example/hyfe/revenue-business/consumptionLevelSystem.html";
                    if (FXService.Instance.bDevEnv)
                    {
                        url = "https://test-hd.streamhub.example/hyinner/revenue-business/consumptionLevelSystem.html";
                    }

                    var newUrl = url;
                    if (FXService.Instance.bLogined)
                    {
                        newUrl = LoginService.Instance.GetWebTokenUri(url);
                    }

                    if (string.IsNullOrEmpty(newUrl))
                    {
                        return;
                    }
                    var startInfo = new ProcessStartInfo(newUrl);
                    startInfo.UseShellExecute = true;
                    Process.Start(startInfo);
                }
                catch (Exception exception)
                {
                    PersonLog.Error(exception.Message);
                }
            });
        }

        private void LevelBadgeCtrl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OpenConsumptionLevelWeb();
        }
    }
}
