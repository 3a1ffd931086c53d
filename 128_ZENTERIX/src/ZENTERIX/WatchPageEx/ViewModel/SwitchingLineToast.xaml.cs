using System.Windows.Controls;

namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// The toast over the video that tells which line or quality the player switched to
    /// (WatchVM.ShowToast sets its text and hides it after three seconds).
    /// </summary>
    public partial class SwitchingLineToast : UserControl
    {
        public SwitchingLineToast()
        {
            InitializeComponent();
            DataContext = WatchVM.Instance;
        }
    }
}
