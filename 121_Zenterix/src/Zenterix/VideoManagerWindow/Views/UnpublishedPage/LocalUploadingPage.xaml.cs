/*
 * Lists uploads in progress: it binds to the view model from Instance() and gives each row Grid a
 * hover highlight on mouse enter and leave.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using BelvaTra.Report;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow.Views.UnpublishedPage
{
    /// <summary>
    /// LocalUploadingPage.xaml 的交互逻辑
    /// </summary>
    public partial class LocalUploadingPage : UserControl
    {
        public LocalUploadingPage()
        {
            this.DataContext = VideoManagerMainViewModel.Instance();
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void rootGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!(sender is Grid item)) return;

            // Opaque light gray while the pointer is over the row.
            item.Background = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
        }
        private void rootGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!(sender is Grid item)) return;

            // Alpha 1 looks clear but keeps a non-null brush, so empty areas of the row still
            // receive mouse events.
            item.Background = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
        }
    }
}
