using System.Windows.Controls;

namespace Zenterix.WatchPageEx.Left
{
    /// <summary>
    /// The player side of the page: the video window is laid over PlayerContainer and kept in
    /// place through VideoChildWindow (WatchVM and WndPositionHelper reach it by Instance); the
    /// plug-ins' entries go to the ExtraView under it.
    /// </summary>
    public partial class LeftContainer : UserControl
    {
        public static LeftContainer Instance { get; private set; }

        public LeftContainer()
        {
            InitializeComponent();
            Instance = this;
            IsVisibleChanged += (s, e) => WndPositionHelper.Instance.SetLeftContainer(this);
        }
    }
}
