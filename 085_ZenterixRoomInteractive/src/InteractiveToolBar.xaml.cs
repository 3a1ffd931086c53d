/*
 * Code-behind for a toolbar user control that only loads its XAML through InitializeComponent.
 */
using System.Windows.Controls;


namespace Zenterix.RoomInteractive
{
    /// <summary>
    /// InteractiveToolBar.xaml 的交互逻辑
    /// </summary>
    public partial class InteractiveToolBar : UserControl
    {
        public InteractiveToolBar()
        {
            InitializeComponent();
        }
    }
}
