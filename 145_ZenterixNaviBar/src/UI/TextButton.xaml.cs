/*
 * Button that adds brushes for the hover background, pressed background and hover text for its own
 * default style to bind. None of the three has a default value, so each stays null until set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.NaviBar.UI
{
    public class TextButton : Button
    {
        #region 属性列表

        public static readonly DependencyProperty HoverBackgroundProperty =
           DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(TextButton), new PropertyMetadata());

        /// <summary>
        /// Kept separate from HoverBackground, so a pressed look can differ from the hover look and
        /// either can be set alone.
        /// </summary>
        public static readonly DependencyProperty PushedBackgroundProperty =
        DependencyProperty.Register("PushedBackground", typeof(SolidColorBrush), typeof(TextButton), new PropertyMetadata());

        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(TextButton), new PropertyMetadata());
        #endregion

        /// <summary>
        /// Runs once per type, before the first TextButton is used, and switches the default style
        /// key to this type.
        /// </summary>
        static TextButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextButton),
                new FrameworkPropertyMetadata(typeof(TextButton)));
        }
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }
        public SolidColorBrush PushedBackground
        {
            get { return (SolidColorBrush)GetValue(PushedBackgroundProperty); }
            set { SetValue(PushedBackgroundProperty, value); }
        }
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }
    }
}
