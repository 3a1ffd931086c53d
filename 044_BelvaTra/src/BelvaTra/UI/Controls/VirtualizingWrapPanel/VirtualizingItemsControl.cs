using System.Windows;
using System.Windows.Controls;

namespace BelvaTra.UI.Controls.VirtualizingWrapPanel
{
    /// <summary>
    /// Items control that by default lays its items out in a VirtualizingWrapPanel inside a
    /// ScrollViewer named "ScrollViewer".
    /// </summary>
    public class VirtualizingItemsControl : ItemsControl
    {
        static VirtualizingItemsControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VirtualizingItemsControl), new FrameworkPropertyMetadata(typeof(VirtualizingItemsControl)));
        }
    }
}
