/*
 * Only builds the XAML-defined elements; unlike the other pages here, it sets no DataContext or
 * layout rounding.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.PublishManager
{
    /// <summary>
    /// UploadHistoryPage.xaml 的交互逻辑
    /// </summary>
    public partial class UploadHistoryPage : UserControl
    {
        public UploadHistoryPage()
        {
            InitializeComponent();
        }
    }
}
