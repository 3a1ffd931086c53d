/*
 * The module's root control. It binds to the same AnchorVM singleton as AnchorToolLayout, so both
 * show one shared state.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYou.ViewModel;

namespace Zenterix.JiaoYou
{
    /// <summary>
    /// JiaoYouRootLayout.xaml 的交互逻辑
    /// </summary>
    public partial class JiaoYouRootLayout : UserControl
    {
        public JiaoYouRootLayout()
        {
            DataContext = AnchorVM.Instance();
            InitializeComponent();
        }
    }
}
