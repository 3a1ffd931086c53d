/*
 * Code-behind for the team-play lobby view; it only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaVo.MainFrame.Module.Lobby.Views
{
    /// <summary>
    /// Interaction logic for TeamPlayLobbyView.xaml
    /// </summary>
    public partial class TeamPlayLobbyView : UserControl
    {
        public TeamPlayLobbyView()
        {
            InitializeComponent();
        }
    }
}
