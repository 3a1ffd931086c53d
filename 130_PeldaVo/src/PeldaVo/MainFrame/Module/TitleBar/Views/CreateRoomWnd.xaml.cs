/*
 * Code-behind for the room-creation window. It creates its CreateRoomVM, passing itself so the
 * view model can close it, and makes that view model its DataContext.
 */
using System.Windows;
using System.Windows.Input;

namespace PeldaVo.MainFrame.Module.TitleBar.Views
{
    /// <summary>
    /// Interaction logic for CreateRoomWnd.xaml
    /// </summary>
    public partial class CreateRoomWnd : BelvaTra.UI.Wnd.SWWindow
    {
        CreateRoomVM createRoomVM_;
        public CreateRoomWnd()
        {
            InitializeComponent();
            DataContext = createRoomVM_ = new CreateRoomVM(this);
        }

        /// <summary>
        /// DragMove lets the user drag the window by pressing on it. It throws when the left button
        /// is not down, and the catch absorbs that.
        /// </summary>
        private void OnLButtonDown(object sender, MouseButtonEventArgs e) {
            try {
                this.DragMove();
            }
            catch (System.Exception) {}
        }
        private void OnClickClose(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
