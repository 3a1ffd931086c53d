/*
 * Radio button that takes its default style from a resource keyed by its own type and adds
 * ArrowVisibility for that template to bind.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.NaviBar.UI
{
    public class ClassMarkRadio : RadioButton
    {
        /// <summary>
        /// No default is given, so it takes default(Visibility), which is Visible.
        /// </summary>
        public static readonly DependencyProperty ArrowVisibilityProperty =
            DependencyProperty.Register("ArrowVisibility", typeof(Visibility), typeof(ClassMarkRadio), new PropertyMetadata());

        static ClassMarkRadio()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ClassMarkRadio),
                new FrameworkPropertyMetadata(typeof(ClassMarkRadio)));
        }
        public Visibility ArrowVisibility
        {
            get { return (Visibility)GetValue(ArrowVisibilityProperty); }
            set { SetValue(ArrowVisibilityProperty, value); }
        }
    }
}
