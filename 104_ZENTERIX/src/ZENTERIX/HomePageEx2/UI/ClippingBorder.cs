/*
 * A Border that clips its own content to a rounded rectangle the size of its rendered area, and
 * rebuilds the clip whenever BorderRadius or the render size changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.HomePageEx2.UI
{
    class ClippingBorder : Border
    {
        /// <summary>
        /// Defaults to zero on every corner, which gives a square clip.
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty =
        DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(ClippingBorder),
        new PropertyMetadata(new CornerRadius(0)));

        public CornerRadius BorderRadius
        {
            get { return (CornerRadius)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            //根据依赖属性变化自动调整裁剪区域
            base.OnPropertyChanged(e);
            if (e.Property == BorderRadiusProperty)
            {
                UpdateClip();
            }
        }

        /// <summary>
        /// Rebuilds the clip after layout so it follows the new ActualWidth and ActualHeight.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            //更新除了width和height由于surface的RenderSize大小发生了变化
            base.OnRenderSizeChanged(sizeInfo);
            UpdateClip();
        }

        //更新裁剪区域
        private void UpdateClip()
        {
            //根据自修改的依赖属性检查是否改变当前Border的Clip属性
            RectangleGeometry rectangle = new RectangleGeometry(
            new Rect(0, 0, this.ActualWidth, this.ActualHeight),
            this.BorderRadius.TopLeft, this.BorderRadius.TopLeft);
            //加上这一句效率会更高
            rectangle.Freeze();
            // Both radii come from TopLeft, so every corner is rounded by that value: BorderRadius
            // 8,0,0,0 clips all four corners at radius 8.
            this.Clip = rectangle;
        }
    }
}
