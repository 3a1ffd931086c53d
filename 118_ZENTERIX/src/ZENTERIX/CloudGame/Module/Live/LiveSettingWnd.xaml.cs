/*
 * Live settings window that uses its GamePlayerProxy as DataContext, so its bindings read and
 * write the proxy. The user can drag it, copy the live URL text with a toast confirmation, and
 * close it. Closing pushes the live info back through the proxy.
 */
using Zenterix.CloudGame.Module.GamePlayer;
using Zenterix.CloudGame.Utility;
using PeldaVo.Base.Utility;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.CloudGame.Module.Live
{
    /// <summary>
    /// LiveSettingWnd.xaml 的交互逻辑
    /// </summary>
    public partial class LiveSettingWnd : Window
    {
        private GamePlayerProxy _vm;

        internal LiveSettingWnd(GamePlayerProxy vm)
        {
            InitializeComponent();

            DataContext = vm;

            _vm = vm;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void OnCopyClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clipboard access can throw when another process holds the clipboard, and the
                // catch logs the message instead of letting it escape.
                Clipboard.SetDataObject(tbLiveUrl.Text);
                var toast = new Toast();
                // GetWindow on a Window returns that window, so the toast is owned by this
                // settings window.
                toast.SetOwner(Window.GetWindow(this));
                toast.SetContent("复制成功");
                toast.Show();

            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message);
            }
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                // ChangeLiveInfo runs after Close, so the proxy applies the settings each time the
                // user closes through this button; failures are only logged.
                _vm?.ChangeLiveInfo();
            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message);
            }
        }
    }
}
