/*
 * Code-behind that only loads the XAML for the anchor room lobby view; no logic here.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaVo.MainFrame.Module.Lobby.Views
{
    /// <summary>
    /// Interaction logic for AnchorRoomLobbyView.xaml
    /// </summary>
    public partial class AnchorRoomLobbyView : UserControl
    {
        public AnchorRoomLobbyView()
        {
            InitializeComponent();
        }
    }
}
