/*
 * Only binds to the view model from Instance() before building its XAML, then turns on layout
 * rounding.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.UnpublishedPage
{
    /// <summary>
    /// SearchPage.xaml 的交互逻辑
    /// </summary>
    public partial class SearchPage : UserControl
    {
        public SearchPage()
        {
            this.DataContext = VideoManagerMainViewModel.Instance();
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
