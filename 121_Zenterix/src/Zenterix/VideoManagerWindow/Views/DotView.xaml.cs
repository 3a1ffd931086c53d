/*
 * Code-behind for a user control that only loads its XAML markup and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views
{
    /// <summary>
    /// DotView.xaml 的交互逻辑
    /// </summary>
    public partial class DotView : UserControl
    {
        public DotView()
        {
            InitializeComponent();
        }
    }
}
