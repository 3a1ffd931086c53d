/*
 * Binds every element of the panel to the shared GameHallVM instance, which is assigned after
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.GameHall.UI
{
    /// <summary>
    /// GamePanel.xaml 的交互逻辑
    /// </summary>
    public partial class GamePanel
    {
        public GamePanel()
        {
            InitializeComponent();
            DataContext = GameHallVM.Instance;
        }
    }
}
