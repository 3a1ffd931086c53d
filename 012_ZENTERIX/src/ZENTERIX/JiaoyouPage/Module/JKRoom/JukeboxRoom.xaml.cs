/*
 * Code-behind for a user control that only loads its XAML content and holds no further logic.
 */
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.Module.JKRoom
{
    /// <summary>
    /// JukeboxRoom.xaml 的交互逻辑
    /// </summary>
    public partial class JukeboxRoom : UserControl
    {
        public JukeboxRoom()
        {
            InitializeComponent();
        }
    }
}
