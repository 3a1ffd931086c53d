/*
 * A public check box that exposes a caption, a hover text brush and a border corner radius as
 * dependency properties for its default style to bind.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.JiaoYou.OrderModule.Guru.UI
{
    /// <summary>
    /// 复选单元控制
    /// </summary>
    public class RefundCheckItem : CheckBox
    {
        static RefundCheckItem()
        {
            // Replaces the inherited CheckBox style key with this type, so the look comes only
            // from a style keyed by RefundCheckItem.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RefundCheckItem), new FrameworkPropertyMetadata(typeof(RefundCheckItem)));
        }
                
        #region DP

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(RefundCheckItem));

        public SolidColorBrush HoverForeground
        {
            get { return (SolidColorBrush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }
        /// <summary>
        /// No metadata is given, so HoverForeground is null until set, and nothing in the class
        /// reacts to pointer hover itself.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(SolidColorBrush), typeof(RefundCheckItem));

        public CornerRadius BorderCornerRadius
        {
            get { return (CornerRadius)GetValue(BorderCornerRadiusProperty); }
            set { SetValue(BorderCornerRadiusProperty, value); }
        }
        public static readonly DependencyProperty BorderCornerRadiusProperty = DependencyProperty.Register("BorderCornerRadius", typeof(CornerRadius), typeof(RefundCheckItem));

        #endregion
    }
}
