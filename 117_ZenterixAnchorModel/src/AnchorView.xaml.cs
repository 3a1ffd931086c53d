/*
 * Hosts the anchor page: it sets the shared AnchorViewModel singleton as DataContext before
 * InitializeComponent, so XAML bindings resolve against it, and after loading it places the
 * interactive layout's single view into layoutInteractive.
 */
using BelvaTra.UILibrary.Helper;
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomInteractive;
using Zenterix.RoomExtra;
using System.Windows.Forms.Integration;

namespace Zenterix.AnchorModel
{
    /// <summary>
    /// AnchorView.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorView : UserControl
    {
        public AnchorView()
        {
            DataContext = ViewModel.AnchorViewModel.Instance;
            InitializeComponent();
            Loaded += AnchorView_Loaded;
        }

        private void AnchorView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs on Loaded rather than in the constructor, so the named panel already
                // exists; any failure while mounting the view is swallowed.
                ViewMgr.GoInstanceView(layoutInteractive, InteractiveLayout.ViewInstance);
            }
            catch { }
        }
    }
}
