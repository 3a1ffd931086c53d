/*
 * Code-behind for the cloud-game lobby page. Its pager handler asks the view model for a page of
 * cloud-game rooms and stores the returned page count.
 */
using System.Windows.Controls;
using System.Windows;
using PeldaVo.MainFrame.Module.Lobby;
using PeldaVo.MainFrame.Module.Lobby.Controls;

namespace PeldaVo.MainFrame.Module.Lobby.Views
{
    /// <summary>
    /// Interaction logic for CloudGameLobbyView.xaml
    /// </summary>
    public partial class CloudGameLobbyView : UserControl
    {
        public int page = 0;
        public CloudGameLobbyView()
        {
            InitializeComponent();
        }
        private async void OnPagesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Control ctrl = e.OriginalSource as Control;
                if (ctrl is Control)
                {
                    // Tag holds a 1-based page number: Tag "3" requests index 2, and a returned 4
                    // sets cloudGameMaxPage to 5. A bad Tag or a missing view model ends in the
                    // catch.
                    int iPage = int.Parse(ctrl.Tag.ToString()) - 1;
                    var vm = DataContext as LobbyLayoutVM;
                    int maxPage = await vm.ReqGetTypeRoomList(LobbyLayoutVM.RoomType.CLOUD_GAME_RROM, iPage);
                    vm.cloudGameMaxPage = maxPage + 1;
                }
            }
            catch
            {

            }
        }
    }
}
