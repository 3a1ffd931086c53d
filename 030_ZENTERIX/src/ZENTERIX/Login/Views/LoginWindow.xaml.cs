/*
 * Code-behind for the main login window, which binds to the shared view model held by LoginServer.
 * It resets that view model when the window initializes. When the account panel or the SMS panel
 * becomes visible, it reports a page view and records which panel it was in GoThirdOldPage. It
 * also resizes itself when the view model raises SetWindowsHeigh; that subscription is made in
 * Window_Loaded and removed in Window_Unloaded.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.MessageBus;
using GalaSoft.MvvmLight.Messaging;
using Zenterix.MessageBus.CmdLog;
using GalaSoft.MvvmLight.Threading;
using System.Timers;

namespace Zenterix.Login.Views
{
    public partial class LoginWindow : Window
    {

        public LoginWindow()
        {
            this.InitializeComponent();
            // LoginVm may be null here; the handlers below check for that before each use.
            this.DataContext = LoginServer.Instance().LoginVm;
        }
        /// <summary>
        /// Cleanup runs on the shared view model each time a new login window is initialized.
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            try
            {
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.Cleanup();
                }
            }
            catch
            {

            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            switch (e.ChangedButton)
            {
                default:
                    break;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch
            {

            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        private void AccountWin_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Comparing the string forms is true only when NewValue is boolean true, so only
                // becoming visible is reported; hiding does nothing.
                if (e.NewValue.ToString() == true.ToString())
                {
                    if (LoginServer.Instance().LoginVm != null)
                    {
                        LoginServer.Instance().LoginVm.LoginNormalEventReport("Pageview/AccountLogin", "");
                        // GoThirdOldPage records the last panel shown: 1 for account login, and 2
                        // for SMS login in MobileLoginGrid_IsVisibleChanged.
                        LoginServer.Instance().LoginVm.GoThirdOldPage = 1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        

        private void MobileLoginGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue.ToString() == true.ToString())
                {
                    if (LoginServer.Instance().LoginVm != null)
                    {
                        LoginServer.Instance().LoginVm.LoginNormalEventReport("Pageview/SMSLogin", "");
                        LoginServer.Instance().LoginVm.GoThirdOldPage = 2;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (LoginServer.Instance().LoginVm != null)
                {
                    // Removed again in Window_Unloaded, so the shared view model does not keep
                    // resizing a closed window.
                    LoginServer.Instance().LoginVm.SetWindowsHeigh += SetWindowsHeightAction;
                    LoginServer.Instance().LoginVm.LoginNormalEventReport("Show/Audience/Login", "展示/观众端/登录页");
                }

            }
            catch (Exception)
            {
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.SetWindowsHeigh -= SetWindowsHeightAction;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// "0" gives a 350-high window with both panels 286 high; "1" gives 380 and 316. The panels
        /// stay 64 below the window either way. Any other value leaves the sizes unchanged.
        /// </summary>
        private void SetWindowsHeightAction(string param)
        {
            try
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (param == "0")
                        {
                            this.Height = 350.0;
                            this.AccountWin.Height = 286.0;
                            this.MobileWin.Height = 286.0;
                        }
                        else if (param == "1")
                        {
                            this.Height = 380.0;
                            this.AccountWin.Height = 316.0;
                            this.MobileWin.Height = 316.0;
                        }


                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
