/*
 * RadioButton subclass with its own default style key and a single HoverForeground property. That
 * property is null by default and is typed SolidColorBrush, so gradient and other brush kinds
 * can't be assigned.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;


namespace Zenterix.RoomRankView.Ui
{
    public class RadioText : RadioButton
    {
        static RadioText()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadioText), new FrameworkPropertyMetadata(typeof(RadioText)));
        }

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(RadioText));
        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

    }
}
