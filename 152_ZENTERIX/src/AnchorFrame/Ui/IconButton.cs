/*
 * Button with four image slots, for the normal, hover, pushed and disabled looks, each a
 * dependency property so templates and bindings can use them. The static constructor points the
 * default style key at this type. The look and the switching between images therefore come from a
 * style keyed by IconButton, not from code here.
 */
#region Using directives

using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
#endregion

namespace Zenterix.AnchorFrame.Ui
{
    public class IconButton : Button
    {
        /// <summary>
        /// Registered without metadata, so each image is null until set.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(IconButton));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(IconButton));
        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(IconButton));
        public static readonly DependencyProperty DisableIconProperty = DependencyProperty.Register("DisableIcon", typeof(BitmapImage), typeof(IconButton));

        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        /// <summary>
        /// These wrappers only call GetValue and SetValue. XAML and bindings set the dependency
        /// property directly, so code added to a setter would not run for them.
        /// </summary>
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }
        public BitmapImage PushIcon
        {
            get { return (BitmapImage)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }
        public BitmapImage DisableIcon
        {
            get { return (BitmapImage)GetValue(DisableIconProperty); }
            set { SetValue(DisableIconProperty, value); }
        }
    }
}
