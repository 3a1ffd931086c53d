/*
 * WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;


namespace Zenterix.ChatView.Module.FansBadgeEx
{
    /// <summary>
    /// 粉丝体系常访粉丝模块
    /// </summary>
    public partial class FansChatUserControl : UserControl
    {
        public FansChatUserControl()
        {
            // Loads the paired XAML, which builds the control's visual content.
            InitializeComponent();
        }

    }
}
