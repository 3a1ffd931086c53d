/*
 * User control with no code-behind logic; all of its content comes from its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// ReadyLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ReadyLayout : UserControl
    {
        public ReadyLayout()
        {
            InitializeComponent();
        }
    }
}
