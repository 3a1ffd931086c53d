/*
 * Code-behind for the failure view. The constructor only loads its XAML and turns on layout
 * rounding for pixel-aligned rendering.
 */
using System.Windows;
using System.Windows.Controls;


namespace Zenterix.AnchorFrame.Layout
{
    /// <summary>
    /// FailureLayout.xaml 的交互逻辑
    /// </summary>
    public partial class FailureLayout
    {
        public FailureLayout()
        {
            this.InitializeComponent();

            this.UseLayoutRounding = true;
        }
    }
}
