using Zenterix.GameCenter.GamePage.GameUser.ViewModel;

namespace Zenterix.GameCenter.GamePage.GameUser
{
    /// <summary>
    /// The "my games" side of the game center: GameUserVm puts its pages (my games, reserved
    /// games) into PageGrid.
    /// </summary>
    public partial class GameUserEntryLayout
    {
        public GameUserEntryLayout()
        {
            InitializeComponent();
            DataContext = GameUserVm.Instance;
            GameUserVm.Instance.InitGameUserEntryLayout(this);
        }
    }
}
