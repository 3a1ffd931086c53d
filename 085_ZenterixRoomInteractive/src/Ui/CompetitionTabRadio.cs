/*
 * A RadioButton for tab-style choices that adds a normal icon and a hover icon as dependency
 * properties for its style to show. DefaultStyleKey is redirected so WPF applies a style keyed by
 * CompetitionTabRadio. Both images default to null, and buttons in one group still exclude each
 * other as radio buttons do.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Ui
{
    public class CompetitionTabRadio : RadioButton
    {
        static CompetitionTabRadio()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompetitionTabRadio), new FrameworkPropertyMetadata(typeof(CompetitionTabRadio)));
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(CompetitionTabRadio));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(CompetitionTabRadio));
    }
}
