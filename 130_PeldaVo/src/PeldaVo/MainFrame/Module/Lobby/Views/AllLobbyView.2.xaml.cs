/*
 * Code-behind for the all-rooms lobby view, which LobbyLayoutVM creates and places in the lobby
 * panel.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UI;
using PeldaVo.MainFrame.Module.Lobby.Models;

namespace PeldaVo.MainFrame.Module.Lobby.Views
{
    /// <summary>
    /// AllLobbyView.xaml 的交互逻辑
    /// </summary>
    public partial class AllLobbyView : UserControl
    {
        public AllLobbyView()
        {
            InitializeComponent();
        }
    }
}
