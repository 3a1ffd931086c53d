/*
 * RadioButton that stores three images as dependency properties for its normal, hover and selected
 * looks. It only holds the values: a control template has to bind to them for anything to show.
 * The static constructor points the default style key at GambleRadio, so the theme style for this
 * type replaces RadioButton's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.GambleView.Ui
{
    public class GambleRadio : RadioButton
    {
        public BitmapImage NormalIcon
        {
            get { return (BitmapImage)GetValue(NormalIconProperty); }
            set { SetValue(NormalIconProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so the default is null and a change causes no layout or
        /// render invalidation by itself.
        /// </summary>
        public static readonly DependencyProperty NormalIconProperty =
            DependencyProperty.Register("NormalIcon", typeof(BitmapImage), typeof(GambleRadio));

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(GambleRadio));

        public BitmapImage SelectedIcon
        {
            get { return (BitmapImage)GetValue(SelectedIconProperty); }
            set { SetValue(SelectedIconProperty, value); }
        }

        public static readonly DependencyProperty SelectedIconProperty =
            DependencyProperty.Register("SelectedIcon", typeof(BitmapImage), typeof(GambleRadio));

        static GambleRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GambleRadio), new FrameworkPropertyMetadata(typeof(GambleRadio)));
        }
    }
}
