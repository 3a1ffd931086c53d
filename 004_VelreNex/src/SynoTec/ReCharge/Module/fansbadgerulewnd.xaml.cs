/*
 * Shows a web page in a window that can be dragged by its top 50 pixels. The constructor builds a
 * WebViewAdapterOsr inside gdWeb, and Web_Navigate loads a given URL into it. Closing the window
 * by any route raises Closed, whose handler destroys the adapter.
 */
using System;
using System.Windows;
using System.Windows.Input;
using SynoTec.ReCharge.Module.Ui;
using SynoTec.MsgBus;

namespace SynoTec.ReCharge.Module
{
    /// <summary>
    /// FansBadgeRuleWnd.xaml 的交互逻辑
    /// </summary>
    public partial class FansBadgeRuleWnd
    {
        private readonly WebViewAdapterOsr _adapterWebView;

        public FansBadgeRuleWnd()
        {
            this.InitializeComponent();
            this.Closed += this.OnClosedEvent;
            // If creating the adapter fails, the error is logged and _adapterWebView stays null;
            // Web_Navigate's call then throws and is logged too.
            try
            {
                //采用osr模式兼容性更好
                this._adapterWebView = new WebViewAdapterOsr();
                this._adapterWebView.AddGridParrent(gdWeb);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnClosedEvent(object sender, EventArgs e)
        {
            _adapterWebView?.Destory();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // The close button brings the parent window to the front before closing this one.
            CenterInfo.Instance.SetForegroundParentWindow();
            this.Close();
        }

        public void Web_Navigate(string url)
        {
            try
            {
                _adapterWebView.NavigateUrl(url);
                LogHelper.LogInfo("FansBadgeRule: URL=" + url);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // Clicks below the top 50 pixels get only base handling and no drag.
                if (e.GetPosition(this).Y > 50)
                    return;
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
