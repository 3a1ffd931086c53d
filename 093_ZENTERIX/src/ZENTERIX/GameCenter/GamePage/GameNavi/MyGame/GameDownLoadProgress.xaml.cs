using Zenterix.GameCenter.GamePage.GameNavi.ViewModel;

namespace Zenterix.GameCenter.GamePage.GameNavi.MyGame
{
    /// <summary>
    /// The download progress the host shows through CreateElement (LoadGameProgressView).
    /// </summary>
    public partial class GameDownLoadProgress
    {
        public GameDownLoadProgress()
        {
            InitializeComponent();
            DataContext = GameProgressVm.Instance;
        }
    }
}
