/*
 * Code-behind for a user control bound to the shared VideoManagerMainViewModel instance, kept in a
 * field as well as set as data context, with layout rounding enabled after the markup loads.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views
{
    /// <summary>
    /// PublishManagerView.xaml 的交互逻辑
    /// </summary>
    public partial class PublishManagerView : UserControl
    {
        private VideoManagerMainViewModel vm;
        public PublishManagerView()
        {
            vm = VideoManagerMainViewModel.Instance();
            this.DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
