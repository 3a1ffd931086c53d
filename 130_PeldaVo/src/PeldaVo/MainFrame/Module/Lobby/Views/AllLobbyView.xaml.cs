/*
 * Code-behind for a lobby view that only loads its XAML; whatever it does lives in the markup.
 */
using PeldaVo.MainFrame.Module.Lobby;
using System.Windows;
using System.Windows.Controls;

namespace PeldaVo.MainFrame.Module.Lobby.Views
{
    /// <summary>
    /// Interaction logic for AllLobbyView.xaml
    /// </summary>
    public partial class AllLobbyView : UserControl
    {
        public AllLobbyView()
        {
            InitializeComponent();
        }
    }
}
