/*
 * A room-id search control whose code-behind only loads the XAML layout and enables layout
 * rounding for pixel-aligned rendering.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus;
using BelvaTra.Dispatcher;

namespace Zenterix.SearchModel
{
    /// <summary>
    /// RoomIdSearchCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class RoomIdSearchCtrl : UserControl
    {
        public RoomIdSearchCtrl()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }
    }
}
