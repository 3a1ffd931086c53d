/*
 * A RadioButton subclass that adds four styling properties: underline height and color, plus hover
 * and selected foregrounds. It contains no drawing logic of its own; these values take effect only
 * where a style or template binds to them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow.UI
{
    public class UnderlineRadioButton : RadioButton
    {
        /// <summary>
        /// No metadata is given, so unset values take the type defaults: 0.0 for the height and
        /// null for the brushes.
        /// </summary>
        public static readonly DependencyProperty UnderlineHeightProperty = 
            DependencyProperty.Register("UnderlineHeight", typeof(double), typeof(UnderlineRadioButton));

        public static readonly DependencyProperty UnderlineColorProperty =
            DependencyProperty.Register("UnderlineColor", typeof(Brush), typeof(UnderlineRadioButton));

        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register("HoverForeground", typeof(Brush), typeof(UnderlineRadioButton));

        public static readonly DependencyProperty SelectedForegroundProperty =
           DependencyProperty.Register("SelectedForeground", typeof(Brush), typeof(UnderlineRadioButton));


        public double UnderlineHeight
        {
            get { return (double)GetValue(UnderlineHeightProperty); }
            set { SetValue(UnderlineHeightProperty, value); }
        }

        public Brush UnderlineColor
        {
            get { return (Brush)GetValue(UnderlineColorProperty); }
            set { SetValue(UnderlineColorProperty, value); }
        }

        public Brush HoverForeground
        {
            get { return (Brush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }
        public Brush SelectedForeground
        {
            get { return (Brush)GetValue(SelectedForegroundProperty); }
            set { SetValue(SelectedForegroundProperty, value); }
        }

        /// <summary>
        /// Makes WPF look up the default style keyed by this type instead of RadioButton's. The
        /// properties above therefore depend on that style existing.
        /// </summary>
        static UnderlineRadioButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UnderlineRadioButton), new FrameworkPropertyMetadata(typeof(UnderlineRadioButton)));
        }
    }
}
