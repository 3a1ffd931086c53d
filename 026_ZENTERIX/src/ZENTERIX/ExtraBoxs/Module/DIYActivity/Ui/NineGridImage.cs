/*
 * An Image that draws its Source as a nine-slice: corners keep their size, edges stretch along one
 * axis, and the centre stretches both ways to fill the control. NineGridMargins gives the slice
 * widths in the image's own width and height units, and changing it invalidates the visual so
 * OnRender redraws. OnRender passes the whole control rectangle to DrawImageNineGrid. That method
 * clamps the margins, builds matching source viewboxes and destination rectangles, and draws nine
 * brush-filled rectangles under a pixel-snapping guideline set. When IsNineGrid is false, the
 * static method instead draws the image stretched whole.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Ui
{
    public class NineGridImage : System.Windows.Controls.Image
    {
        static NineGridImage()
        {
            // No default value is given, so the margins start at zero on each side and the centre
            // piece covers the whole image.
            NineGridMarginsProperty = DependencyProperty.Register("NineGridMargins", typeof(Thickness), typeof(NineGridImage), new PropertyMetadata(new PropertyChangedCallback(ThicknessPropertyChanged)));
            // Makes WPF look for a style keyed by NineGridImage rather than reusing the one for
            // Image.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NineGridImage), new FrameworkPropertyMetadata(typeof(NineGridImage)));
        }
        public static readonly DependencyProperty NineGridMarginsProperty;

        public Thickness NineGridMargins
        {
            get { return (Thickness)GetValue(NineGridMarginsProperty); }
            set { SetValue(NineGridMarginsProperty, value); }
        }

        private static void ThicknessPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is NineGridImage self)
            {
                // The margins are read only in OnRender, not by layout, so a change must force a
                // redraw.
                self.InvalidateVisual();
            }
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                // Nothing is drawn without a source, and drawing errors are caught so they don't
                // propagate out of the render pass.
                if (Source == null) return;
                // The current Source object is drawn as it is on every render.
                var Image = Source;
                DrawImageNineGrid(dc, Image, new Rect(0, 0, ActualWidth, ActualHeight), NineGridMargins);
            }
            catch (Exception)
            {   
            }
        }

        /// <summary>
        /// 用于Render的九宫格绘制
        /// </summary>
        /// <param name="dc">绘制的上下文</param>
        /// <param name="Image">绘制的内容图像</param>
        /// <param name="renderRect">绘制的区域边界框</param>
        /// <param name="ImageMargin">绘制图像对应的九宫格数据</param>
        public static void DrawImageNineGrid(DrawingContext dc, ImageSource Image, Rect renderRect,
             Thickness ImageMargin, bool IsNineGrid = true, double ImageOpacity = 1)
        {
            var ImageSource = Image;

            if (ImageSource != null)
            {
                var opacity = ImageOpacity;

                if (IsNineGrid)
                {
                    // Each margin is limited to both the image size and the target size, so slices
                    // cannot overlap or go negative.
                    var margins = Clamp(ImageMargin, new System.Windows.Size(ImageSource.Width, ImageSource.Height), renderRect.Size);

                    // Guidelines at the slice edges let WPF snap those lines to device pixels,
                    // which avoids seams between neighbouring pieces.
                    var xGuidelines = new double[] { 0, margins.Left,
                        renderRect.Width - margins.Right, renderRect.Width };
                    var yGuidelines = new double[] { 0, margins.Top,
                        renderRect.Height - margins.Bottom, renderRect.Height };
                    var vectors = new GuidelineSet(xGuidelines, yGuidelines);
                    vectors.Freeze();
                    dc.PushGuidelineSet(vectors);

                    //计算每个图像切片对应的viewbox位置数组
                    var viewboxX = new double[]
                    {
                     0,
                     margins.Left / ImageSource.Width,
                     (ImageSource.Width - margins.Right) / ImageSource.Width,
                     1
                    };

                    var viewboxY = new double[]
                    {
                     0,
                     margins.Top / ImageSource.Height,
                     (ImageSource.Height - margins.Bottom) / ImageSource.Height,
                     1
                    };

                    //计算每个图像切片应该绘制的位置数组
                    var renderLeft = new double[]
                    {
                     renderRect.Left,
                     renderRect.Left + margins.Left,
                     renderRect.Right - margins.Right,
                     renderRect.Right
                    };

                    var renderTop = new double[]
                    {
                     renderRect.Top,
                     renderRect.Top + margins.Top,
                     renderRect.Bottom - margins.Bottom,
                     renderRect.Bottom
                    };

                    //绘制每个图像切片对应的位置
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            var brush = new ImageBrush(ImageSource);
                            brush.Opacity = opacity;
                            brush.Viewbox = new Rect(viewboxX[j], viewboxY[i],
                                Math.Max(viewboxX[j + 1] - viewboxX[j], 0), Math.Max(viewboxY[i + 1] - viewboxY[i], 0));
                            dc.DrawRectangle(brush, null, new Rect(renderLeft[j], renderTop[i],
                                Math.Max((renderLeft[j + 1] - renderLeft[j]), 0), Math.Max(renderTop[i + 1] - renderTop[i], 0)));
                        }
                    }
                    // Pops the guideline set pushed above, so later drawing in the same context is
                    // not snapped to these lines.
                    dc.Pop();
                }
                else
                {
                    //绘制背景图
                    var bgbrush = new ImageBrush(ImageSource);
                    bgbrush.Opacity = opacity;
                    dc.DrawRectangle(bgbrush, null, renderRect);
                }
            }
        }

        //将margin限制在一定范围内
        private static Thickness Clamp(Thickness margin, System.Windows.Size firstMax, System.Windows.Size secondMax)
        {
            // Left and top are clamped first, and right and bottom get only what remains, so
            // opposite margins never exceed either size. Example: image width 100, target width
            // 50, left 40, right 30 gives left 40 and right min(30, 60, 10) = 10.
            var left = Clamp(margin.Left, firstMax.Width, secondMax.Width);
            var top = Clamp(margin.Top, firstMax.Height, secondMax.Height);
            var right = Clamp(margin.Right, firstMax.Width - left, secondMax.Width - left);
            var bottom = Clamp(margin.Bottom, firstMax.Height - top, secondMax.Height - top);
            return new Thickness(left, top, right, bottom);
        }

        //将单个数据限定在一定范围内
        private static double Clamp(double value, double firstMax, double secondMax)
        {
            // Returns the smallest of value and the two maxima, but never below 0. Value -5 gives
            // 0, and value 70 with maxima 100 and 50 gives 50.
            return Math.Max(0, Math.Min(Math.Min(value, firstMax), secondMax));
        }
    }
}
