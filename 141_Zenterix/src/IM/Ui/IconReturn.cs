/*
 * A RadioButton subclass holding three images, Icon, HoverIcon and PushIcon, which a style keyed
 * by this type can choose between for the normal, mouse-over and pressed states; the class stores
 * them but does no switching itself.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class IconReturn : RadioButton
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty PushIconProperty;

        /// <summary>
        /// All three images default to null, and nothing here falls back to Icon when HoverIcon or
        /// PushIcon is unset, so any fallback has to come from the style.
        /// </summary>
        static IconReturn()
        {
            IconReturn.IconProperty = DependencyProperty.Register("Icon", typeof (ImageSource), typeof (IconReturn));
            IconReturn.HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof (ImageSource),
                                                                        typeof (IconReturn));
            IconReturn.PushIconProperty = DependencyProperty.Register("PushIcon", typeof (ImageSource),
                                                                       typeof (IconReturn));
            // Without this override the control would keep the standard RadioButton style, which
            // makes no use of the three image properties.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (IconReturn),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (IconReturn)));
        }

        public ImageSource Icon
        {
            get { return (ImageSource) base.GetValue(IconProperty); }
            set { base.SetValue(IconProperty, value); }
        }

        public ImageSource HoverIcon
        {
            get { return (ImageSource) base.GetValue(HoverIconProperty); }
            set { base.SetValue(HoverIconProperty, value); }
        }

        public ImageSource PushIcon
        {
            get { return (ImageSource) base.GetValue(PushIconProperty); }
            set { base.SetValue(PushIconProperty, value); }
        }
    }
}
