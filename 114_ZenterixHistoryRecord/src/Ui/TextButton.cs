/*
 * Button with bindable brushes for the hovered background, the pressed background and the hovered
 * foreground. These let one style give each instance its own colors.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.HistoryRecord.Ui
{
    public class TextButton : Button
    {
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }
        /// <summary>
        /// Registered with no metadata, so each brush is null until it is set.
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

        /// <summary>
        /// Points the default style key at TextButton so that the template from its own type-keyed
        /// style applies. That template is where these brush properties can be bound.
        /// </summary>
        static TextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton), new FrameworkPropertyMetadata(typeof(TextButton)));
        }
    }
}
