using System.Windows;
using Zenterix.GameAcceleratorProxy.ViewModels;

namespace Zenterix.GameAcceleratorProxy
{
    /// <summary>
    /// The booster entry of the title bar, shown while the server config allows it.
    /// </summary>
    public partial class EntryLayout
    {
        public EntryLayout()
        {
            InitializeComponent();
            DataContext = MainViewModel.Instance;
        }

        private void Entry_OnClick(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.OpenAccelerator("");
        }
    }
}
