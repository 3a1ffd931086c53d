using System.Windows.Controls;

namespace Zenterix.ClassPage.UserControls
{
    /// <summary>
    /// One game card; its DataContext is a GameItem.
    /// </summary>
    public partial class GameView : UserControl
    {
        public GameView()
        {
            InitializeComponent();
        }
    }
}
