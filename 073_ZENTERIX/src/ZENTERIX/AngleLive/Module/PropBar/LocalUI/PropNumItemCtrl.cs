/*
 * Button subclass that carries three extra dependency properties, PropCount, PropTip and
 * IsChecked, for its style or template to bind to; it adds no behavior of its own. The static
 * constructor registers the properties and points the default style key at this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.PropBar.LocalUI
{
    public class PropNumItemCtrl : Button
    {
        public string PropCount
        {
            get { return (string)GetValue(PropCountProperty); }
            set { SetValue(PropCountProperty, value); }
        }

        public string PropTip
        {
            get { return (string)GetValue(PropTipProperty); }
            set { SetValue(PropTipProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public static readonly DependencyProperty PropCountProperty;
        public static readonly DependencyProperty PropTipProperty;
        public static readonly DependencyProperty IsCheckedProperty;

        static PropNumItemCtrl()
        {
            PropCountProperty = DependencyProperty.Register("PropCount", typeof(string), typeof(PropNumItemCtrl));
            PropTipProperty = DependencyProperty.Register("PropTip", typeof(string), typeof(PropNumItemCtrl));
            // All three are registered with no metadata, so IsChecked starts false and the two
            // strings start null.
            IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(PropNumItemCtrl));

            // Without this override the control would pick up Button's default style; with it, WPF
            // looks for a style keyed by PropNumItemCtrl.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropNumItemCtrl), new FrameworkPropertyMetadata(typeof(PropNumItemCtrl)));
        }
    }
}
