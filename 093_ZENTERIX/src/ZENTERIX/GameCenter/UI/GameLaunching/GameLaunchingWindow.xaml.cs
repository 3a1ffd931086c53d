namespace Zenterix.GameCenter.UI.GameLaunching
{
    /// <summary>
    /// The small window shown at the screen's corner while mobile games start.
    /// </summary>
    public partial class GameLaunchingWindow
    {
        public GameLaunchingWindow()
        {
            InitializeComponent();
        }
    }
}
