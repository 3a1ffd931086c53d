/*
 * Code-behind for a user control that binds to the shared VideoManagerMainViewModel instance,
 * loads its markup, and turns on layout rounding so edges snap to whole device pixels.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.UI;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views
{
    /// <summary>
    /// ModerateView.xaml 的交互逻辑
    /// </summary>
    public partial class ModerateView : UserControl
    {
        public ModerateView()
        {
            this.DataContext = VideoManagerMainViewModel.Instance();
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
