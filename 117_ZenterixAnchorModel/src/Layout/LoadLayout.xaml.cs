/*
 * User control with no logic beyond building the content defined in its XAML.
 */
using System.Windows.Controls;

namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// LoadLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LoadLayout : UserControl
    {
        public LoadLayout()
        {
            InitializeComponent();
        }
    }
}
