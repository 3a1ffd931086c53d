using Zenterix.GameCenter.GamePage.ViewModel;

namespace Zenterix.GameCenter.GamePage.GameView.Page
{
    /// <summary>
    /// The games of one class (tag), as GameVm lists them.
    /// </summary>
    public partial class GameClassPage
    {
        public GameClassPage()
        {
            InitializeComponent();
            DataContext = GameVm.Instance;
        }
    }
}
