/*
 * An FXCheckBase-derived control with one bindable Visibility value, IconVisibility, that its
 * template can use to show or hide an icon. Its default style is keyed to its own type.
 */
using BelvaTra.UI.Controls.Buttons;
using System.Windows;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class RightIconTextButton : FXCheckBase
    {
        public static readonly DependencyProperty IconVisibilityProperty;

        public Visibility IconVisibility
        {
            get
            {
                return (Visibility) GetValue(IconVisibilityProperty);
            }
            set
            {
                SetValue(IconVisibilityProperty, value);
            }
        }

        static RightIconTextButton()
        {
            // The property is registered without metadata, so its default is Visibility.Visible,
            // the enum's zero value, and the icon shows unless a binding or setter says otherwise.
            IconVisibilityProperty = DependencyProperty.Register("IconVisibility", typeof(Visibility), typeof(RightIconTextButton));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RightIconTextButton),
                new FrameworkPropertyMetadata(typeof(RightIconTextButton)));
        }
    }
}
