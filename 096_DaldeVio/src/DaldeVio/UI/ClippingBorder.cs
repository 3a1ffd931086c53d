/*
 * Clips a Border's content to a rounded rectangle the size of the control. The clip is rebuilt
 * whenever BorderRadius changes or the rendered size changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DaldeVio.UI
{
    internal class ClippingBorder : Border
    {
        public static readonly DependencyProperty BorderRadiusProperty =
            DependencyProperty.Register(
                nameof(BorderRadius),
                typeof(CornerRadius),
                typeof(ClippingBorder),
                new PropertyMetadata(new CornerRadius(0)));

        public CornerRadius BorderRadius
        {
            get => (CornerRadius)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == BorderRadiusProperty)
            {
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
            // Only BorderRadius.TopLeft is used, as both the X and Y radius, so all four corners
            // are cut the same. For example, TopLeft 8 on a 100×40 control gives a 100×40 clip
            // with corners rounded by 8 units.
            var geometry = new RectangleGeometry(
                new Rect(0, 0, ActualWidth, ActualHeight),
                BorderRadius.TopLeft,
                BorderRadius.TopLeft);

            // Freezing makes the geometry read-only, so it can be shared without change tracking.
            geometry.Freeze();
            Clip = geometry;
        }
    }
}
