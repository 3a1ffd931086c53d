/*
 * Clips a Border's children to a rounded rectangle, so content such as images cannot paint past
 * the rounded corners. The clip is rebuilt whenever BorderRadius changes or the element is
 * resized.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Person.LocalUI
{
    class ClippingBorder : Border
    {
        // 添加自定义依赖属性（关键！）
        public static readonly DependencyProperty BorderRadiusProperty =
            DependencyProperty.Register(
                "BorderRadius",
                typeof(CornerRadius),
                typeof(ClippingBorder),
                new PropertyMetadata(new CornerRadius(0)));

        public CornerRadius BorderRadius
        {
            get => (CornerRadius)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        /// <summary>
        /// OnPropertyChanged fires for every dependency property, so this filter keeps the clip
        /// from being rebuilt on unrelated changes.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == BorderRadiusProperty)
            {
                UpdateClip();
            }
        }
        /// <summary>
        /// Needed because the clip rectangle comes from ActualWidth and ActualHeight, which are 0
        /// before the first layout pass and change with every resize.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            UpdateClip();
        }

        /// <summary>
        /// Only TopLeft is read, for both the X and the Y radius, so every corner gets the same
        /// radius: CornerRadius(8,0,0,0) clips all four corners at 8. The new geometry is frozen,
        /// making it read-only, and each call replaces it with a fresh one.
        /// </summary>
        private void UpdateClip()
        {
            var clip = new RectangleGeometry(
                new Rect(0, 0, ActualWidth, ActualHeight),
                BorderRadius.TopLeft,
                BorderRadius.TopLeft
            );
            clip.Freeze();
            Clip = clip;
        }

    }
}
