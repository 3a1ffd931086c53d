/*
 * Shows a tip bound to the player view-model singleton, whose button asks for the stream-rate
 * popup through the ActPopupRateStream delegate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;

using BelvaTra.UI.Controls.Buttons;
using Zenterix.VideoPage.Module.VodPlayer.ViewModel;

namespace Zenterix.VideoPage.Module.VodPlayer.VideoChangeRate
{
    /// <summary>
    /// VideoChangeRateTip.xaml 的交互逻辑
    /// </summary>
    public partial class VideoChangeRateTip : UserControl
    {
        public VideoChangeRateTip()
        {
            InitializeComponent();
            this.DataContext = VodPlayerVM.Instance;
        }

        private void changeRateBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {         
                // Nothing happens if no handler has been assigned to the delegate.
                VodPlayerVM.Instance.ActPopupRateStream?.Invoke();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
