/*
 * Code-behind for the real-name layout; it only builds the component and turns on layout rounding,
 * so element edges snap to whole pixels.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// RealNameLayout.xaml 的交互逻辑
    /// </summary>
    public partial class RealNameLayout : System.Windows.Controls.UserControl
    {
        public RealNameLayout()
        {
            InitializeComponent();
            this.UseLayoutRounding = true; 
        }
    }
}
