using Zenterix.GameCenter.GamePage.ViewModel;

namespace Zenterix.GameCenter.GamePage.GameDetails
{
    /// <summary>
    /// A game's details page: its activities and screenshots, as GameVm holds them.
    /// </summary>
    public partial class GameDetailsPage
    {
        public GameDetailsPage()
        {
            InitializeComponent();
            DataContext = GameVm.Instance;
        }
    }
}
