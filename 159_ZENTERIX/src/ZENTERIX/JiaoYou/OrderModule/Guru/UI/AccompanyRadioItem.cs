/*
 * A radio button that carries a caption, checked-state brushes and a corner radius as dependency
 * properties for its style to use. Grouping and mutual exclusion come from the RadioButton base
 * class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoYou.OrderModule.Guru.UI
{
    /// <summary>
    /// 单选单元控制
    /// </summary>
    class AccompanyRadioItem : RadioButton
    {
        static AccompanyRadioItem()
        {
            // Points WPF at a default style keyed by AccompanyRadioItem rather than the
            // RadioButton one, so the control's look depends on that style existing.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AccompanyRadioItem), new FrameworkPropertyMetadata(typeof(AccompanyRadioItem)));
        }

        #region DP
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AccompanyRadioItem));

        public SolidColorBrush CheckedForeground
        {
            get { return (SolidColorBrush)GetValue(CheckedForegroundProperty); }
            set { SetValue(CheckedForegroundProperty, value); }
        }
        /// <summary>
        /// Brush properties registered this way default to null when no value is set.
        /// </summary>
        public static readonly DependencyProperty CheckedForegroundProperty = DependencyProperty.Register("CheckedForeground", typeof(SolidColorBrush), typeof(AccompanyRadioItem));

        public SolidColorBrush CheckedBorderBrush
        {
            get { return (SolidColorBrush)GetValue(CheckedBorderBrushProperty); }
            set { SetValue(CheckedBorderBrushProperty, value); }
        }
        public static readonly DependencyProperty CheckedBorderBrushProperty = DependencyProperty.Register("CheckedBorderBrush", typeof(SolidColorBrush), typeof(AccompanyRadioItem));

        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }
        /// <summary>
        /// Without metadata, the corner radius defaults to a CornerRadius of all zeros, which gives
        /// square corners.
        /// </summary>
        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(AccompanyRadioItem));

        #endregion

    }
}
