/*
 * Progress view that only binds itself to the shared AnchorPageVM; it has no handlers of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.AnchorPage.ViewModel;

namespace Zenterix.AnchorPage.View
{
    /// <summary>
    /// DownloadingView.xaml 的交互逻辑
    /// </summary>
    public partial class DownloadingView : UserControl
    {
        public DownloadingView()
        {
            this.DataContext = AnchorPageVM.Instance;

            InitializeComponent();
        }
    }
}
