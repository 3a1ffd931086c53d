/*
 * Extends RadioButton with three brush-valued dependency properties for hover background, press
 * background and checked border, and points the default style key at its own type. WPF then looks
 * up a theme style keyed by DailyScheduleRadioButton instead of reusing the stock RadioButton
 * template, and that style is where these brushes can take effect.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.MatchPage.LocalUI
{
    /*
     *  自定义RadioButon
     *  类似TAB切换的效果
     */
    public class DailyScheduleRadioButton : RadioButton
    {
        public static readonly DependencyProperty HoverBackgroundProperty;
        public static readonly DependencyProperty PressBackgroundProperty;
        public static readonly DependencyProperty CheckBorderProperty;

        /// <summary>
        /// The properties are registered without metadata, so each reads null until a style, setter
        /// or binding supplies a brush. Overriding DefaultStyleKey in the static constructor makes
        /// the override apply before any instance is created.
        /// </summary>
        static DailyScheduleRadioButton()
        {
            HoverBackgroundProperty =
                DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(DailyScheduleRadioButton));
            PressBackgroundProperty =
                DependencyProperty.Register("PressBackground", typeof(SolidColorBrush), typeof(DailyScheduleRadioButton));
            CheckBorderProperty =
                DependencyProperty.Register("CheckBorder", typeof(SolidColorBrush), typeof(DailyScheduleRadioButton));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DailyScheduleRadioButton),
                new FrameworkPropertyMetadata(typeof(DailyScheduleRadioButton)));
        }
 
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public SolidColorBrush PressBackground
        {
            get { return (SolidColorBrush)GetValue(PressBackgroundProperty); }
            set { SetValue(PressBackgroundProperty, value); }
        }

        public SolidColorBrush CheckBorder
        {
            get { return (SolidColorBrush)GetValue(CheckBorderProperty); }
            set { SetValue(CheckBorderProperty, value); }
        }
    }
}
