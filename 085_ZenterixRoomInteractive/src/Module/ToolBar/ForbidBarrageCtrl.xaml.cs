/*
 * Hosts the toolbar's barrage-ban view, binding it to the shared ToolBarViewModel singleton before
 * its XAML is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// ForbidBarrageCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class ForbidBarrageCtrl : UserControl
    {
        public ForbidBarrageCtrl()
        {
            this.DataContext = ToolBarViewModel.Instance;
            InitializeComponent();
        }
    }
}
