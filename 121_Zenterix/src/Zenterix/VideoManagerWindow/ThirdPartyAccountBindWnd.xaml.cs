/*
 * Hosts a web page for binding a third-party account. The page signals success by calling the
 * script callback object, and the window then sets bBindAccountSuccess and closes itself. The URL
 * is stored in the constructor and navigated to only once the window has loaded. Weibo gets a
 * smaller layout than the other account types.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.UI;
using System.ComponentModel;
using Zenterix.VideoManagerWindow.ViewModel;

using Wup;
using System.Collections.Concurrent;
using QuaneRex;

namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// ThirdPartyAccountBindWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ThirdPartyAccountBindWnd : Window
    {
        private string _sUrl = "";

        /// <summary>
        /// This callback is the window's ObjectForScripting. The page's success call reaches
        /// OnBindAccountSuccess through its event.
        /// </summary>
        ThirdPartyAccountBindJsCallback _jsCallBack = new ThirdPartyAccountBindJsCallback();
        public bool bBindAccountSuccess = false;
        public ThirdPartyAccountBindWnd(string sUrl, VideoManagerMainViewModel.ThirdPartyAccountType eType)
        {
            InitializeComponent();

            this.UseLayoutRounding = true;

            _sUrl = sUrl;
            _jsCallBack.EventBindAccountSuccess += OnBindAccountSuccess;
            BindWeb.ObjectForScripting = _jsCallBack;
            // In both layouts the window is 2 wider and 36 taller than the browser: 700×380 in
            // 702×416 for Weibo, and 960×500 in 962×536 otherwise.
            if (eType == VideoManagerMainViewModel.ThirdPartyAccountType.kWeiBo)
            {
                BindWeb.Width = 700;
                this.Width = 702;
                BindWeb.Height = 380;
                this.Height = 416;
            }
            else
            {
                BindWeb.Width = 960;
                this.Width = 962;
                BindWeb.Height = 500;
                this.Height = 536;
            }
            this.Closing += ThirdPartyAccountBindWnd_Closing;
        }

        void ThirdPartyAccountBindWnd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// The caller reads bBindAccountSuccess after the window closes. It stays false when the
        /// user closes the window any other way.
        /// </summary>
        private void OnBindAccountSuccess(string sType)
        {
            try
            {
                bBindAccountSuccess = true;
                Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {

            }
        }

        private void TitleLayout_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty URL leaves the browser blank. A malformed URL throws in the Uri
                // constructor and is swallowed.
                if (_sUrl.Length > 0)
                {
                    BindWeb.Navigate(new Uri(_sUrl));
                }
            }
            catch
            {

            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        
    }
}
