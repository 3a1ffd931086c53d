/*
 * Code-behind for a lobby view: after building the XAML tree, the constructor creates a
 * LobbyLayoutVM with this control and makes it the data context. The Loaded handler forwards to
 * that view model.
 */
using PeldaVo.Base.Room;
using BelvaTra.UI.Controls.Buttons;
using System.Windows;
using System.Windows.Controls;

namespace PeldaVo.MainFrame.Module.Lobby
{
    /// <summary>
    /// LobbyLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LobbyLayout : UserControl
    {
        private LobbyLayoutVM lobbyLayoutVM_ = null;

        public LobbyLayout()
        {
            InitializeComponent();

            this.DataContext = this.lobbyLayoutVM_ = new LobbyLayoutVM(this);
        }

        private void LobbyLoaded(object sender, RoutedEventArgs e)
        {
            lobbyLayoutVM_?.LobbyLoaded();
        }
    }
}
