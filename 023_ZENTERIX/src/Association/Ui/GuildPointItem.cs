/*
 * A Button with two boolean dependency properties, OrangeState and GotState, that a style can use
 * as triggers; the class holds no logic. The static constructor registers both with a false
 * default and redirects the default style key to this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Association.Ui
{
    public class GuildPointItem : Button
    {
        public static readonly DependencyProperty OrangeStateProperty;
        public static readonly DependencyProperty GotStateProperty;

        static GuildPointItem()
        {
            // The default in PropertyMetadata must be a bool, because Register throws when the
            // default's type does not match the registered type.
            OrangeStateProperty = DependencyProperty.Register("OrangeState", typeof(bool), typeof(GuildPointItem), new PropertyMetadata(false));
            GotStateProperty = DependencyProperty.Register("GotState", typeof(bool), typeof(GuildPointItem), new PropertyMetadata(false));

            // Without this line the control uses Button's default template, and both flags would
            // have no visible effect.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GuildPointItem), new FrameworkPropertyMetadata(typeof(GuildPointItem)));
        }

        public bool OrangeState
        {
            get
            {
                return (bool)GetValue(OrangeStateProperty);
            }
            set
            {
                SetValue(OrangeStateProperty, value);
            }
        }

        public bool GotState
        {
            get
            {
                return (bool)GetValue(GotStateProperty);
            }
            set
            {
                SetValue(GotStateProperty, value);
            }
        }
    }
}
