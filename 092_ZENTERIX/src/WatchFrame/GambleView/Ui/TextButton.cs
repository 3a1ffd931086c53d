/*
 * Button that adds brushes for hover background, pressed background and hover foreground, plus a
 * corner radius, all as dependency properties. It holds values only; the default style keyed to
 * TextButton through the static constructor decides when each brush applies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.WatchFrame.GambleView.Ui
{
    public class TextButton : Button
    {
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        /// <summary>
        /// Typed as SolidColorBrush rather than Brush, so gradient or image brushes cannot be
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton));
       
        public SolidColorBrush PushedBackground
        {
            get { return (SolidColorBrush)GetValue(PushedBackgroundProperty); }
            set { SetValue(PushedBackgroundProperty, value); }
        }

        public static readonly DependencyProperty PushedBackgroundProperty =
            DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton));

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton));
     
        public CornerRadius Corner
        {
            get { return (CornerRadius)GetValue(CornerProperty); }
            set { SetValue(CornerProperty, value); }
        }

        /// <summary>
        /// CornerRadius is a struct, so with no metadata the default is a zero radius on all four
        /// corners, giving square corners unless set.
        /// </summary>
        public static readonly DependencyProperty CornerProperty =
            DependencyProperty.Register("Corner", typeof(CornerRadius), typeof(TextButton));

        static TextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }
    }
}
