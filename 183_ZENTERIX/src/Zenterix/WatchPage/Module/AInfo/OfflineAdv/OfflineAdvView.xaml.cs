/*
 * Outer container of the offline ad: it binds to the same OfflineAdvViewModel singleton that
 * FirstPage uses, and FirstPage searches for this view to find the Grid it expands into.
 */
using System.Windows;
using System.Windows.Controls;
using ZenterixMedia;
using Zenterix.WatchPage.Module.Global.AVTransition;
using Zenterix.WatchPage.ViewModel;
using System.Windows.Media.Animation;
using Zenterix.WatchPage.Module.Global;
using System.Timers;
using Zenterix.WatchPage.ViewModel.ForPageTransition;

namespace Zenterix.WatchPage.Module.AInfo.OfflineAdv
{
    /// <summary>
    /// OfflineAdvView.xaml 的交互逻辑
    /// </summary>
    public partial class OfflineAdvView : UserControl
    {
        public OfflineAdvView()
        {
            this.InitializeComponent();
            this.DataContext = OfflineAdvViewModel.Instance;
        }
    }
}
