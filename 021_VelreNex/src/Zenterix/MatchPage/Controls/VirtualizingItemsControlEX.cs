/*
 * Adds two double dependency properties: an extent height that defaults to 0 and a top margin that
 * defaults to 340. It also adds a plain page-offset field.
 */
using BelvaTra.UI.Controls.VirtualizingWrapPanel;
using System.Windows;

namespace Zenterix.MatchPage.Controls
{
    public class VirtualizingItemsControlEX : VirtualizingItemsControl
    {
        public double ExtentHeight_EX
        {
            get { return (double)GetValue(ExtentHeightProperty); }
            set { SetValue(ExtentHeightProperty, value); }
        }
        public static readonly DependencyProperty ExtentHeightProperty = DependencyProperty.Register("ExtentHeight_EX", typeof(double), typeof(VirtualizingItemsControl), new FrameworkPropertyMetadata(0.0d));

        public double dMarginTop
        {
            get { return (double)GetValue(MariginToptProperty); }
            set { SetValue(MariginToptProperty, value); }
        }
        /// <summary>
        /// Must stay above MariginToptProperty. Static initializers run in textual order, so placed
        /// below it the default would register as 0.
        /// </summary>
        public static readonly double dMarginTopInit = 340;
        public static readonly DependencyProperty MariginToptProperty = DependencyProperty.Register("dMarginTop", typeof(double), typeof(VirtualizingItemsControl), new FrameworkPropertyMetadata(dMarginTopInit));

        /// <summary>
        /// A plain field, so changes raise no property notification and bindings cannot use it.
        /// </summary>
        public double realPageOffset = 0;
    }
}
