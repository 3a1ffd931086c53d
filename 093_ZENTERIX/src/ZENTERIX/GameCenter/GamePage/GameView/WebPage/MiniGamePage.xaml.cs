/*
 * Hosts the mini game page and binds to the GamePageVm singleton, not the GameViewVm used by the
 * sibling views.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.GameCenter.GamePage.ViewModel;

namespace Zenterix.GameCenter.GamePage.GameView.WebPage
{
    /// <summary>
    /// MiniGamePage.xaml 的交互逻辑
    /// </summary>
    public partial class MiniGamePage : UserControl
    {
        public MiniGamePage()
        {
            InitializeComponent();
            DataContext = GamePageVm.Instance;
        }
    }
}
