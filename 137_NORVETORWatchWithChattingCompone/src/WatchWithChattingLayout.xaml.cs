/*
 * Code-behind for the watch-and-chat control: it creates its view model as the data context and
 * handles room title editing, movie selection, notice popup hover and notice editing. Title edits
 * are committed when the title box loses focus, so Enter and the finish button work by moving
 * focus away from the box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using NORVETOR.WatchWithChattingComponent.Module.Title;

using BelvaTra;

namespace NORVETOR.WatchWithChattingComponent
{
    /// <summary>
    /// WatchWithChattingLayout.xaml 的交互逻辑
    /// </summary>
    public partial class WatchWithChattingLayout : UserControl
    {
        /// <summary>
        /// Created once in the constructor; every handler below reads or writes the title, editing
        /// flag and owner flag on this same instance.
        /// </summary>
        private WatchWithChattingVM watchWithChattingVM_;

        public WatchWithChattingLayout()
        {
            InitializeComponent();
            // The view model receives this control, and the same instance serves as both the
            // binding source and the field.
            DataContext = watchWithChattingVM_ = new WatchWithChattingVM(this);
        }

        #region 房间标题编辑相关
        /// <summary>
        /// The text is copied into the view model before ModifyTitle runs, and only then is editing
        /// turned off; any exception is swallowed, which leaves the flag unchanged.
        /// </summary>
        private void OnTitleLostFocused(object sender, RoutedEventArgs e)
        {
            try
            {
                watchWithChattingVM_.roomTitle = RoomTitleText.Text;
                watchWithChattingVM_.ModifyTitle();
                watchWithChattingVM_.isEdittingTitle = false;
            }
            catch { }
        }

        private void OnClickEditTitle(object sender, MouseButtonEventArgs e)
        {
            try
            {
                watchWithChattingVM_.isEdittingTitle = true;
                RoomTitleText.Focus();
                // Selecting all text means the first keystroke replaces the old title.
                RoomTitleText.SelectAll();
            }
            catch { }
        }

        private void OnRoomTitletBoxKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    // Moving focus away from the text box raises its lost-focus handler, which
                    // commits the title.
                    GameTypeBkg.Focus();
                }
            }
            catch { }
        }

        private void OnClickFinishEditTitleBtn(object sender, RoutedEventArgs e)
        {
            try { 
                GameTypeBkg.Focus(); //发生点界面外，触发失去焦点事件
            }
            catch { }
        }
        #endregion

        private void OnClickSelectMovie(object sender, RoutedEventArgs e)
        {
            // Modal: this call blocks until the movie window closes.
            new Module.MovieHub.MovieHubWin()
            {
                Owner = Application.Current.MainWindow
            }.ShowDialog();
        }

        #region 通知相关
        private void NoticeStackPanel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                NoticePopup.IsOpen = true;
            }
            catch { }
        }

        private void NoticeStackPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                NoticePopup.IsOpen = false;
            }
            catch { }
        }

        private void NoticeEditButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Users who are not the room owner get no editor and no message.
                if (!watchWithChattingVM_.isRoomOwner)
                    return;

                new NoticeEdittingWnd()
                {
                    Owner = FXService.Instance.GetTopWnd()
                }.ShowWindow(watchWithChattingVM_);
            }
            catch { }
        }
        #endregion
    }
}
