/*
 * A Button subclass with a single bool dependency property, IsExpand, which defaults to false,
 * plus a DefaultStyleKey override so WPF applies a style keyed by this type. Nothing here flips
 * IsExpand on click.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.NavContainer.Ui
{
    public class SubcribeButton : Button
    {
        public static readonly DependencyProperty IsExpandProperty;

        static SubcribeButton()
        {
            IsExpandProperty = DependencyProperty.Register("IsExpand", typeof(bool), typeof(SubcribeButton));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubcribeButton), new FrameworkPropertyMetadata(typeof(SubcribeButton)));
        }

        public bool IsExpand
        {
            get { return (bool)GetValue(IsExpandProperty); }
            set { SetValue(IsExpandProperty, value); }
        }
    }
}
