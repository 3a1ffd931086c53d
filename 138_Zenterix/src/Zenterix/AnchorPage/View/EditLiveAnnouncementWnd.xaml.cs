/*
 * Dialog for editing the live announcement. It uses the shared JiaoyouVM instance as its
 * DataContext and asks it to fetch the current text on open. Save submits the text box contents
 * and closes at once, without waiting for the reply.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.AnchorPage.ViewModel;

namespace Zenterix.AnchorPage.View
{
    /// <summary>
    /// EditLiveAnnouncementWnd.xaml 的交互逻辑
    /// </summary>
    public partial class EditLiveAnnouncementWnd : Window
    {
        public EditLiveAnnouncementWnd()
        {
            InitializeComponent();
            this.DataContext = JiaoyouVM.Instance;
            JiaoyouVM.Instance.FetchLiveAnnouncement();
        }

        // 关闭弹出框
        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            JiaoyouVM.Instance.ReqModifyLiveAnnouncement(content.Text);
            this.Close();
        }
        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void TextChange(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Shows the typed length against the box limit; for example, 12 characters with
                // MaxLength 200 gives "12/200".
                contextCount.Text = $"{content.Text.Length}/{content.MaxLength}";
            }
            catch { }
        }
    }
}
