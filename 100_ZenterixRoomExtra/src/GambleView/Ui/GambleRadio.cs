/*
 * A RadioButton that stores three images, for its normal, hover and selected looks, as dependency
 * properties. The class only stores them, so the template of its default style, which is keyed on
 * GambleRadio, decides which image is shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.GambleView.Ui
{
    public class GambleRadio : RadioButton
    {
        public static readonly DependencyProperty NormalIconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty SelectedIconProperty;

        /// <summary>
        /// Runs once before the type is first used, so the properties exist before any instance
        /// reads them. They are registered without metadata, so each image is null until set. The
        /// last call makes WPF search the theme for a GambleRadio style instead of the RadioButton
        /// one.
        /// </summary>
        static GambleRadio()
        {
            NormalIconProperty = DependencyProperty.Register("NormalIcon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(GambleRadio));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(GambleRadio));
            SelectedIconProperty = DependencyProperty.Register("SelectedIcon", typeof(System.Windows.Media.Imaging.BitmapImage), typeof(GambleRadio));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(GambleRadio), new FrameworkPropertyMetadata(typeof(GambleRadio)));
        }

        public System.Windows.Media.Imaging.BitmapImage NormalIcon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(NormalIconProperty); }
            set { SetValue(NormalIconProperty, value); }
        }

        public System.Windows.Media.Imaging.BitmapImage HoverIcon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public System.Windows.Media.Imaging.BitmapImage SelectedIcon
        {
            get { return (System.Windows.Media.Imaging.BitmapImage)GetValue(SelectedIconProperty); }
            set { SetValue(SelectedIconProperty, value); }
        }
    }
}
