/*
 * Hosts the advertising panels: binds the shared AdvertiseVm singleton as data context, then adds
 * one pre-roll view and one offline view to their grids.
 */
using System.Windows.Controls;

namespace Zenterix.WatchPageEx.Advertise.View
{
    /// <summary>
    /// AdvToolWndLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AdvToolWndLayout : UserControl
    {
        public AdvToolWndLayout()
        {
            InitializeComponent();

            DataContext = AdvertiseVm.Instance;
            gdPreRoll.Children.Add(new PreRollAdvView());
            gdOffline.Children.Add(new OfflineAdvView());
        }
    }
}
