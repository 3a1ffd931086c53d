/*
 * A check box that adds a caption, checked-state brushes and a corner radius as dependency
 * properties for a style or template to bind. The class itself never reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoYou.OrderModule.Guru.UI
{
    /// <summary>
    /// 复选单元控制
    /// </summary>
    class AccompanyCheckItem : CheckBox
    {
        static AccompanyCheckItem()
        {
            // Overriding the default style key makes WPF look up a style keyed by this type
            // instead of the plain CheckBox style. Without such a style the control has no
            // template to show.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AccompanyCheckItem), new FrameworkPropertyMetadata(typeof(AccompanyCheckItem)));
        }

        #region DP

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, Text defaults to null and has no change callback; the two
        /// brush properties below likewise default to null, and the corner radius to zero.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AccompanyCheckItem));

        public SolidColorBrush CheckedForeground
        {
            get { return (SolidColorBrush)GetValue(CheckedForegroundProperty); }
            set { SetValue(CheckedForegroundProperty, value); }
        }
        public static readonly DependencyProperty CheckedForegroundProperty = DependencyProperty.Register("CheckedForeground", typeof(SolidColorBrush), typeof(AccompanyCheckItem));

        public SolidColorBrush CheckedBorderBrush
        {
            get { return (SolidColorBrush)GetValue(CheckedBorderBrushProperty); }
            set { SetValue(CheckedBorderBrushProperty, value); }
        }
        public static readonly DependencyProperty CheckedBorderBrushProperty = DependencyProperty.Register("CheckedBorderBrush", typeof(SolidColorBrush), typeof(AccompanyCheckItem));

        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }
        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(AccompanyCheckItem));

        #endregion
    }
}
