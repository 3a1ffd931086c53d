/*
 * Code-behind for a user control that takes the shared VideoManagerMainViewModel instance as its
 * data context, loads its markup and enables layout rounding for pixel-aligned edges.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views
{
    /// <summary>
    /// PublishedView.xaml 的交互逻辑
    /// </summary>
    public partial class PublishedView : UserControl
    {
        public PublishedView()
        {
            this.DataContext = VideoManagerMainViewModel.Instance();
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
