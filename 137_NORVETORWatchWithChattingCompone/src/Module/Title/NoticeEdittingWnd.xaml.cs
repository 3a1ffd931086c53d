/*
 * Modal dialog for editing the room notice, bound to a WatchWithChattingVM given to ShowWindow;
 * two buttons only close it, and the third saves the text before closing.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Title
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for NoticeEdittingWnd.xaml
    /// </summary>
    public partial class NoticeEdittingWnd : Window
    {
        private WatchWithChattingVM watchWithChattingVM_;
        public NoticeEdittingWnd()
        {
            InitializeComponent();
        }

        public void ShowWindow(WatchWithChattingVM vm)
        {
            watchWithChattingVM_ = vm;
            DataContext = watchWithChattingVM_;
            // ShowDialog blocks until the window closes, so the view model has to be set before
            // it.
            ShowDialog();
        }

        private void FXIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        private void FXTextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        private void FXTextButton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Requires ShowWindow to have set the view model. Only a room owner's text is
                // copied into roomNotice and sent by ModifyNotice; for anyone else the dialog just
                // closes.
                if (watchWithChattingVM_.isRoomOwner)
                {
                    watchWithChattingVM_.roomNotice = RoomNoticeText.Text;

                    watchWithChattingVM_.ModifyNotice();
                }
                Close();
            }
            catch
            {
            }
        }
    }
}
