/*
 * Handles the pay-to-watch overlay on the player: an unlock button that opens a payment window,
 * and two visibility handlers that report when the centered panel or the toast is shown. The
 * unlock path first requires login. It then picks a scene code and a source code from the view
 * model's limit type and expiry tip, builds the payment URL, and swaps in a token-bearing URL when
 * one is returned. Finally it posts a ShowPayVideoWnd message parented to the player toolbar
 * window. Scene "1" marks the centered panel and "2" the toast in the reported events.
 */
extern alias order;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BelvaTra;

using BelvaTra.UI.Controls.Buttons;
using Zenterix.VideoPage.Module.VodPlayer.ViewModel;

namespace Zenterix.VideoPage.Module.VodPlayer.PayViewRoom
{
    /// <summary>
    /// PayViewRoomView.xaml 的交互逻辑
    /// </summary>
    public partial class PayViewRoomView : UserControl
    {
        VodPlayerVM vm = VodPlayerVM.Instance;
        /// <summary>
        /// Codes sent as the scene value in reports and, for the toast code, also as the URL's
        /// source value.
        /// </summary>
        private const string ShowSite_Center = "1";
        private const string ShowSite_Toast = "2";
        public PayViewRoomView()
        {
            InitializeComponent();
            this.DataContext = this.vm;   
        }

        /// <summary>
        /// A click while logged out only opens the login prompt; the user must click again after
        /// logging in to reach the payment window.
        /// </summary>
        private void PayLiveUnlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!BelvaTra.FXService.Instance.bLogined)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }
                // Trace: a limit type other than TYPE_NOT_CHARGED gives source "2" with scene "1".
                // TYPE_NOT_CHARGED with a non-empty expiry tip gives source "" with scene "2".
                // TYPE_NOT_CHARGED with no tip leaves source "" and scene "1".
                string sScene = ShowSite_Center;
                string sSource = "";
                if (vm.ePayRoomLimitType != LivingConst.EPayRoomLimitType.TYPE_NOT_CHARGED)
                {
                    sSource = ShowSite_Toast;
                }
                else
                {
                    if (!string.IsNullOrEmpty(vm.sExpireTips))
                    {
                        sScene = ShowSite_Toast;
                    }
                }
                // The source parameter is appended with '&' directly after sVideoPayUrl; an empty
                // source still adds "&source=".
                string sUrl = vm.sVideoPayUrl + "&source=" + sSource;
                string login_url = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(sUrl);
                // When no token URL comes back, the plain payment URL is used.
                if (string.IsNullOrEmpty(login_url))
                {
                    login_url = sUrl;
                }
                // bClose is false, which is the opening request; the payment window is parented to
                // the toolbar window's Win32 handle.
                BelvaTra.MsgBus.MsgService.PostMsg(new order::VelreNex.WelriVo.ShowPayVideoWnd()
                {
                    bClose = false,
                    sPayUrl = login_url,
                    tParentHandle = new System.Windows.Interop.WindowInteropHelper(Zenterix.VideoPage.Module.VodPlayer.ViewModel.VodPlayerVM.Instance.m_videoToolBar).Handle
                });
                vm.bOpenPayWnd = true;
                List<Tuple<string, string>> dataList = new List<Tuple<string, string>>();
                dataList.Add(new Tuple<string, string>("vid", vm.lCurVid.ToString()));
                dataList.Add(new Tuple<string, string>("scene", sScene));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/unlock_payvideo", "", dataList, "视频窗口", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so its text is "True" or "False", which bool.Parse
                // accepts.
                bool bVisible = bool.Parse(e.NewValue.ToString());
                // Reports only when the panel becomes visible and the current video is a paid one;
                // becoming hidden reports nothing.
                if (bVisible && vm.bPayVideo)
                {
                    List<Tuple<string, string>> dataList = new List<Tuple<string, string>>();
                    dataList.Add(new Tuple<string, string>("vid", vm.lCurVid.ToString()));
                    dataList.Add(new Tuple<string, string>("scene", ShowSite_Center));
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/unlock_payvideo", "", dataList, "视频窗口", "播放器");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same as the centered-panel handler, but reports the toast scene code "2".
        /// </summary>
        private void Paylive_ToastIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bVisible = bool.Parse(e.NewValue.ToString());
                if (bVisible && vm.bPayVideo)
                {
                    List<Tuple<string, string>> dataList = new List<Tuple<string, string>>();
                    dataList.Add(new Tuple<string, string>("vid", vm.lCurVid.ToString()));
                    dataList.Add(new Tuple<string, string>("scene", ShowSite_Toast));
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/unlock_payvideo", "", dataList, "视频窗口", "播放器");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
