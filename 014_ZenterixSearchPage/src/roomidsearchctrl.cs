/*
 * Code-behind for the room-id search control: it only builds the XAML and turns on layout
 * rounding.
 */
using System.Windows.Controls;

namespace Zenterix.SearchPage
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
