/*
 * Guide window tied to a GamePlayerProxy. The user can drag it with the left mouse button. Its
 * guide button closes it and then asks the proxy to show the verify window, and its close button
 * only closes it.
 */
using Zenterix.CloudGame.Module.GamePlayer;
using Zenterix.CloudGame.Utility;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.CloudGame.Module.Live
{
    /// <summary>
    /// LiveGuideWnd.xaml 的交互逻辑
    /// </summary>
    public partial class LiveGuideWnd : Window
    {
        private GamePlayerProxy _vm;
        internal LiveGuideWnd(GamePlayerProxy vm)
        {
            InitializeComponent();

            _vm = vm;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so the check and the empty catch
                // keep a failed drag inside the handler.
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 点击认证
        /// </summary>
        private void OnGuideBtnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
            // Close runs first, so the guide is gone before the verify window opens; a null proxy
            // just skips this step.
            _vm?.ShowVerifyWnd();
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
