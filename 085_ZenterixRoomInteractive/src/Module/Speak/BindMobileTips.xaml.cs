/*
 * A dismissable tip that binds to the shared SpeakViewModel and offers a button that opens the
 * mobile binding page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.Module.Speak
{
    /// <summary>
    /// BindMobleTips.xaml 的交互逻辑
    /// </summary>
    public partial class BindMobileTips : UserControl
    {
        #region 事件

        /// <summary>
        /// 构造函数
        /// </summary>
        public BindMobileTips()
        {
            this.InitializeComponent();
            // Bindings in the XAML resolve against the shared SpeakViewModel instance, not a
            // per-control model.
            this.DataContext = Zenterix.RoomInteractive.Speak.SpeakViewModel.Instance;
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The control is only hidden, so its owner can show it again by resetting
                // Visibility.
                this.Visibility = Visibility.Collapsed;
            }
            catch (Exception){}
        }

        private void BindBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Opens the binding page through LoginService, and the tip stays visible.
                LoginService.Instance.OpenMobileBindWebPage();
            }
            catch (Exception) {}
        }
        #endregion
    }
}
