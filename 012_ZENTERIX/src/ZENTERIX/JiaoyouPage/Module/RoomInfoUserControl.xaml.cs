/*
 * Only builds its XAML content; it sets no DataContext, so its bindings use whatever context it
 * inherits from its parent.
 */
using BelvaTra.UI.Controls.Buttons;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// RoomInfoUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class RoomInfoUserControl : UserControl
    {
        public RoomInfoUserControl()
        {
            InitializeComponent();
        }
    }
}
