/*
 * Shows a window whose embedded browser opens the address given to the constructor; closeBtn_Click
 * closes it and a pressed left button drags it. The constructor only stores the address, and
 * navigation waits for Loaded so the browser control is ready. Errors from navigating, dragging or
 * closing are caught and dropped.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// AccountSafeCheckWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AccountSafeCheckWnd : Window
    {
        private string sUrl = "";
        public AccountSafeCheckWnd(string _sUrl)
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
            sUrl = _sUrl;
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null or empty address leaves the browser blank; a malformed one makes the Uri
                // constructor throw, and the catch discards it.
                if (!System.String.IsNullOrEmpty(sUrl))
                {
                    this.accountCheckWeb.Navigate(new Uri(sUrl));
                }
            }
            catch (Exception)
            {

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
            catch (Exception)
            {
            }
        }
    }
}
