/*
 * Result panel that sends a game-SDK report through the shared view model each time its award
 * button becomes visible.
 */
using BelvaTra.Log;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.GameSdk
{
    /// <summary>
    /// GameSdkResult.xaml 的交互逻辑
    /// </summary>
    public partial class GameSdkResult : UserControl
    {
        public GameSdkResult()
        {
            InitializeComponent();
        }

        private void QrCodeAwardBtn_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isVisible;
                // NewValue is the boxed visibility flag, and a failed parse leaves isVisible
                // false, so nothing is reported.
                bool.TryParse(e.NewValue.ToString(), out isVisible);
                if (isVisible)
                {
                    TVViewModel.Instance().ReportGameSdkOnTv(false);
                }
            }
            catch(Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message,2);
            }
        }
    }
}
