/*
 * A Popup subclass whose content comes from its XAML partial; the constructor only loads that
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zenterix.ChatView.Module.ToolBar.BulletFilter
{
    public partial class BulletGuideTip : System.Windows.Controls.Primitives.Popup
    {
        public BulletGuideTip()
        {
            InitializeComponent();
        }
    }

 
}
