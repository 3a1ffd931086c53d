/*
 * Modal dialog for editing a room notice. ShowWindow binds the given title view model as the data
 * context and blocks in ShowDialog until one of the three button handlers closes the window. Two
 * handlers only close it. The third first sends the typed notice text through ModifyNotice, but
 * only when the view model marks the user as room owner.
 */
using System.Windows;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.ViewModel;

namespace Zenterix.CloudGame.Module.Title
{
    public partial class NoticeEdittingWnd : Window
    {
        private TitleViewModel _vm;
        public NoticeEdittingWnd()
        {
            InitializeComponent();
        }

        public void ShowWindow(TitleViewModel titleVM)
        {
            _vm = titleVM;
            this.DataContext = _vm;
            ShowDialog();
        }

        private void FXIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {

            }
        }

        private void FXTextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {

            }
        }

        private void FXTextButton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Non-owners close the dialog with no change. Any exception, including one raised
                // when ShowWindow was never called, is swallowed and the window stays open.
                if (_vm.bIsRoomOwner)
                {
                    _vm.ModifyNotice(RoomNoticeText.Text);
                }

                this.Close();
            }
            catch
            {

            }
        }
    }
}
