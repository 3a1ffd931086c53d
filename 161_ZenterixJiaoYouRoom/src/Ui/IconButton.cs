/*
 * Defines a button that carries three bitmap slots (normal, hover, pressed) as dependency
 * properties, so a control template can bind to them and swap them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYouRoom.Ui
{

    public class IconButton : Button
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
           "Icon", typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register(
           "HoverIcon", typeof(BitmapImage), typeof(IconButton));

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register(
           "PushIcon", typeof(BitmapImage), typeof(IconButton));

        /// <summary>
        /// Makes WPF look up the default style keyed by this type rather than Button's, so the
        /// template that shows the icons comes from that style.
        /// </summary>
        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton),
               new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. XAML and bindings write the
        /// dependency property directly, so logic added here would be skipped.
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
    }
}
