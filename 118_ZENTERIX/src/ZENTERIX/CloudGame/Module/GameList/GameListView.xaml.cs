/*
 * Code-behind for a WPF user control that loads its XAML markup and then binds a GameListViewModel
 * built from the control and the shared query interface.
 */
using System.Windows.Controls;
using Zenterix.CloudGame.ViewModel;


namespace Zenterix.CloudGame.Module.GameList
{
    /// <summary>
    /// GameListView.xaml 的交互逻辑
    /// </summary>
    public partial class GameListView : UserControl
    {
        public GameListView()
        {
            InitializeComponent();
            DataContext = new GameListViewModel(this, CGModelInstance.Instance.QueryInterface);
        }

    }
}
