/*
 * Clips the border's content to a rounded rectangle sized to the rendered control, and rebuilds
 * the clip whenever BorderRadius changes and on every resize.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.VideoPage.UI
{
    class ClippingBorder : Border
    {
        public static readonly DependencyProperty BorderRadiusProperty =
            DependencyProperty.Register(
                "BorderRadius", typeof(CornerRadius), typeof(ClippingBorder),
                new PropertyMetadata(new CornerRadius(0)));

        public CornerRadius BorderRadius
        {
            get { return (CornerRadius)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == BorderRadiusProperty)
            {
                // Before the first layout ActualWidth and ActualHeight are 0, so this clip is
                // empty until the render-size change rebuilds it with the real size.
                UpdateClip();
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            UpdateClip();
        }

        private void UpdateClip()
        {
            // Only TopLeft is read, as both the X and Y radius, so all corners share one rounding;
            // 0 gives square corners.
            var geometry = new RectangleGeometry(
                  new Rect(0, 0, ActualWidth, ActualHeight),
                  BorderRadius.TopLeft, BorderRadius.TopLeft);

            geometry.Freeze();
            Clip = geometry;
        }
    }
}
