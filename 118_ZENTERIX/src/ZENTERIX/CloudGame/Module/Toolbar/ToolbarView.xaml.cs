/*
 * Toolbar user control that builds its own ToolBarVm from the propLayout element and the shared
 * CGModelInstance interface lookup. It binds that view model as its data context. Clicks either
 * open the game-apply or volume popups, or go straight to the view model's refuse-all call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel;

namespace Zenterix.CloudGame.Module.Toolbar
{
    public partial class ToolbarView : UserControl
    {
        private ToolBarVm _vm;
        public ToolbarView()
        {
            InitializeComponent();

            // propLayout is created by InitializeComponent, so this line must come after it.
            _vm = new ToolBarVm(propLayout, CGModelInstance.Instance.QueryInterface);
            this.DataContext = _vm;
        }

        private void OnGameApplyBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                this.GameApplyListPopup.IsOpen = true;
            }
            catch
            {

            }
        }

        private void OnClickRefuseAllApplyMic(object sender, MouseButtonEventArgs e)
        {
            _vm.RefuseAllGameApply();
        }

        private void OnAudioVolumeChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        private void OnAudioVolumeBtnClick(object sender, RoutedEventArgs e)
        {
            this.VolumePopup.IsOpen = true;
        }
    }
}
