/*
 * Code-behind for a user control whose data context is the shared VideoManagerMainViewModel
 * instance; it loads its markup and enables layout rounding so edges land on whole pixels.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.UI;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views
{
    /// <summary>
    /// PublishFailView.xaml 的交互逻辑
    /// </summary>
    public partial class PublishFailView : UserControl
    {
        public PublishFailView()
        {
            this.DataContext = VideoManagerMainViewModel.Instance();
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
