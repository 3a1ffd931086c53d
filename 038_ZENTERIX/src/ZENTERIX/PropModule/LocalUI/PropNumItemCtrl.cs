/*
 * Extends Button with a count string, a tip string and a checked flag, all stored as dependency
 * properties for a style found through the overridden default style key. IsChecked is this class's
 * own property, not ToggleButton's, so clicking never changes it; whatever code handles the click
 * must set it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropModule.LocalUI
{
    public class PropNumItemCtrl : Button
    {
        public static readonly DependencyProperty PropCountProperty;
        public static readonly DependencyProperty PropTipProperty;
        public static readonly DependencyProperty IsCheckedProperty;

        static PropNumItemCtrl()
        {
            // PropCount is a string, not a number, so the displayed text is whatever the caller
            // formats.
            PropCountProperty = DependencyProperty.Register("PropCount", typeof(string), typeof(PropNumItemCtrl));
            PropTipProperty = DependencyProperty.Register("PropTip", typeof(string), typeof(PropNumItemCtrl));
            // A bool registered without metadata defaults to false, so an unset item reads as
            // unchecked.
            IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(PropNumItemCtrl));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropNumItemCtrl), new FrameworkPropertyMetadata(typeof(PropNumItemCtrl)));
        }

        public string PropCount
        {
            get
            {
                return (string)base.GetValue(PropCountProperty);
            }
            set
            {
                base.SetValue(PropCountProperty, value);
            }
        }

        public string PropTip
        {
            get
            {
                return (string)base.GetValue(PropTipProperty);
            }
            set
            {
                base.SetValue(PropTipProperty, value);
            }
        }

        public bool IsChecked
        {
            get
            {
                return (bool)base.GetValue(IsCheckedProperty);
            }
            set
            {
                base.SetValue(IsCheckedProperty, value);
            }
        }
    }
}
