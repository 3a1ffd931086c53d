/*
 * User control whose XAML bindings resolve against GameHallVM.Instance, set as its data context
 * right after the markup loads; it has no other code-behind logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Zenterix.ChatView.Module.GameHall;
using BelvaTra.MsgBus;
using VelreNex.SolvoVo;
using Zenterix.MediaPlay;
using BelvaTra;

namespace Zenterix.ChatView.Module.GameWebSite
{
    /// <summary>
    /// WebSiteCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class WebSiteCtrl : UserControl
    {
        public WebSiteCtrl()
        {
            InitializeComponent();
            DataContext = GameHallVM.Instance;
        }
    }
}
