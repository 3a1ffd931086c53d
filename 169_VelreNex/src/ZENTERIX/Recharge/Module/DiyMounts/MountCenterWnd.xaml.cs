/*
 * Hosts a floating web view that loads the mount mall page for the room given at construction. It
 * picks a test or production address by the environment flag and prefers a token-bearing URI when
 * login supplies one. The room pid is stored in the constructor so that the load handler can build
 * the page query from it. Pressing the left button anywhere on the window drags it, and the close
 * button closes it.
 */
using System.Windows;
using System.Windows.Input;
using BelvaTra;
using System;
using BelvaTra.UI.Controls.Buttons;
using BelvaTra.UI.Controls;
using System.Windows.Controls;
using BelvaTra.WebViewProxy.UI.FloatControls;
using BelvaTra.WebViewProxy;
using BelvaTra.Login;


namespace Zenterix.ReCharge.Module.DiyMounts
{
    /// <summary>
    /// 坐骑中心二级窗口
    /// </summary>
    public partial class MountCenterWnd : Window
    {
        /// <summary>
        /// Created and added to gdWeb only when the window loads, so it stays null until then.
        /// </summary>
        private FloatWebViewCtrl _floatNobleWebview = null;
        //房间Pid，防止用户中途切换房间
        private long lPid { get; set; }
        public MountCenterWnd(long pid)
        {
            InitializeComponent();
            try
            {
                lPid = pid;
            }
            catch
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                #region 原生webview

                string url = "";
                if (FXService.Instance.bDevEnv)
                    url = $"http://test-hd.example/web/mount-mall/test/index.html?lpid={lPid}&from=1";
                else
                url = $"https://hd.example/web/mount-mall/index.html?lpid={lPid}&from=1";

                // An empty result means there is no token URI, and the plain address is used below
                // instead; for pid 123 the query part is lpid=123&from=1.
                string sUriToken = LoginService.Instance.GetWebTokenUri(url);
                _floatNobleWebview = new FloatWebViewCtrl();
                this.gdWeb.Children.Add(_floatNobleWebview);
                if (sUriToken.Length > 0)
                {
                    _floatNobleWebview.Navigate(sUriToken);
                    LogHelper.LogInfo("mount center url :" + url);
                }
                else
                {
                    _floatNobleWebview.Navigate(url);
                    LogHelper.LogInfo("mount center url :" + url);
                }
                #endregion
            }
            catch
            { }
        }

        #region 窗口拖动
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove works only while the left button is held down, so this check keeps it
                // from being called in any other state.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            { }
        }
    }
}
