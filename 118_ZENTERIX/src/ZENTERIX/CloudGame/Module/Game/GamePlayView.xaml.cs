/*
 * Code-behind that builds the view from its XAML and binds it to a GamePlayViewModel given this
 * view and CGModelInstance.Instance.QueryInterface.
 */
using Zenterix.CloudGame.Interface;
using Zenterix.CloudGame.ViewModel;
using System.Windows.Controls;

namespace Zenterix.CloudGame.Module.Game
{
    /// <summary>
    /// GamePlayView.xaml 的交互逻辑
    /// </summary>
    public partial class GamePlayView : UserControl
    {
        public GamePlayView()
        {
            this.InitializeComponent();
            this.DataContext = new GamePlayViewModel(this, CGModelInstance.Instance.QueryInterface);
        }
    }
}
