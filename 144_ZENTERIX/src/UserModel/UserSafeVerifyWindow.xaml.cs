/*
 * Hosts the safety verification page in an embedded browser and closes when the page reports it is
 * done. Loading navigates to the page wrapped with a web token, unloading blanks the browser, and
 * every handler swallows its exceptions.
 */
using Zenterix.MsgBus;
using System;
using System.Windows;
using System.Windows.Input;
namespace Zenterix.UserModel
{
    public partial class UserSafeVerifyWindow : Window
    {
        private UserSaveVerifyScript jsScript = new UserSaveVerifyScript();
        public UserSafeVerifyWindow()
        {
            InitializeComponent();
            // The scripting object and its close callback are wired in the constructor, before
            // Window_Loaded navigates, so the page can reach them from its first load.
            jsScript.EventVerifySDKCallback = OnVerifySDKCallback;
            this.webCtrl.ObjectForScripting = (object)jsScript;
        }

        private void OnVerifySDKCallback(string sData)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                string uri = "https://verify.streamhost.example/p/safe_redirect/safe_redirect.html";
                // In the test environment the test page is used instead. Either page then goes
                // through GetWebtokenUri before navigation.
                if (BelvaTra.Kit.Config.Impl.IsInTestEnvironment())
                {
                    uri = "http://verify-test.streamhost.example/p/safe_redirect/safe_redirect.html";
                }
                string tokenUri = CenterInfo.Instance.GetWebtokenUri(uri);
                this.webCtrl.Navigate(new Uri(tokenUri));
            }
            catch
            {
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.webCtrl.Navigate(new Uri("about:blank"));
            }
            catch
            {
            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, hence the state check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    base.DragMove();
                }
            }
            catch
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }
    }
}
