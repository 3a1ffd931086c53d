/*
 * Animates a prop icon flying across a canvas each time the shared send-prop view model raises its
 * show-gift action, then fades it out and removes it. Each call builds a horizontal panel with a
 * translate transform and adds the prop image. When the count is at least 1 it also adds an
 * outlined "x count" text bitmap. It works out start, control and end points from the given screen
 * coordinates. A storyboard then moves the panel along that Bezier path for one second and fades
 * it over the next 1.5 seconds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule
{
    public partial class SendGiftAnimationLayout : UserControl
    {
        /// <summary>
        /// Device-independent pixel scale handed to FormattedText; the constructor replaces this
        /// default.
        /// </summary>
        double _pixelPerDip = 1;

        public SendGiftAnimationLayout()
        {
            InitializeComponent();
            this.DataContext = ViewModel.SendPropVm.Instance;
            // The action's arguments are screen x, screen y, item count and prop id, in the order
            // OnShowGiftAnimation takes them.
            ViewModel.SendPropVm.Instance.ActShowGift += new Action<double, double, int, int>(OnShowGiftAnimation);
            _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
        }

        private StackPanel InitRootPanel()
        {
            StackPanel cell = new StackPanel
            {
                Orientation = Orientation.Horizontal
            };
            // The TranslateTransform must stay at index 0 of the group, because the storyboard's
            // property paths target Children[0].
            TransformGroup rt = new TransformGroup();
            rt.Children.Add(new TranslateTransform());
            cell.RenderTransform = rt;
            return cell;
        }

        /// <summary>
        /// 显示道具图片
        /// </summary>
        /// <param name="PropId"></param> 道具Id
        private Image GetPropertyImage(int PropId)
        {
            Image httpImage = new Image()
            {
                Source = ViewModel.EffectVM.Instance.GetPropImageById(PropId),
                Stretch = Stretch.Uniform,
                Width = 36,
                Height = 36
            };
            return httpImage;
        }

        /// <summary>
        /// 显示道具个数
        /// </summary>
        private void AddPropCount(int propCount, StackPanel rootPanel)
        {
            // A count below 1 adds nothing, so the panel keeps only the prop image.
            if (propCount < 1)
            {
                return;
            }
            Image propCountNumImg = new Image();
            // Starts invisible; the caller's second storyboard snaps it to full opacity when the
            // flight ends.
            propCountNumImg.Opacity = 0;
            propCountNumImg.Stretch = Stretch.None;
            propCountNumImg.VerticalAlignment = VerticalAlignment.Bottom;
            propCountNumImg.Source = getBitmapByProdCount(propCount);
            rootPanel.Children.Add(propCountNumImg);
        }

        private WriteableBitmap getBitmapByProdCount(int prodCount)
        {
            SolidColorBrush shadowColorBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            // This black brush is replaced by SetForegroundBrush while CreateTextBitmap draws.
            FormattedText formattedText = new FormattedText("x" + prodCount.ToString(), System.Globalization.CultureInfo.CurrentUICulture,
                                                                FlowDirection.LeftToRight, new Typeface("微软雅黑"), 25, shadowColorBrush, _pixelPerDip);
            formattedText.SetFontWeight(FontWeight.FromOpenTypeWeight(800));
            // Colours are packed 24-bit RGB integers, which CreateTextBitmap splits into channels.
            return this.CreateTextBitmap(formattedText, 16391326, 16777215);
        }


        /// <summary>
        /// Draws the text onto a DrawingVisual, renders it to a RenderTargetBitmap, and copies
        /// those pixels into a new WriteableBitmap. If an exception is thrown, the result is null
        /// or the bitmap allocated before the failure.
        /// </summary>
        private WriteableBitmap CreateTextBitmap(FormattedText textFormatted, uint fontColor, uint shadowFontColor)
        {
            // 位图
            WriteableBitmap writabelbmp = null;
            try
            {
                // 因为写入像素会覆盖模糊边界上的像素，所以需要扩大一下
                // 否则大小刚好的话，在writePixels会导致文本下方1像素和右边1像素丢失
                Rect rect = new Rect(2, 2, (int)textFormatted.WidthIncludingTrailingWhitespace + 4, (int)(textFormatted.Baseline + textFormatted.Baseline / 3) + 4);

                // 分配内存 
                writabelbmp = new WriteableBitmap((int)rect.Width, (int)rect.Height, 96.0, 96.0, PixelFormats.Pbgra32, null);
                // The buffer holds four bytes per Pbgra32 pixel. For example, text 30 wide with
                // baseline 27 gives a 34 by (27 + 9 + 4) = 40 rect, so 34 * 40 * 4 = 5440 bytes.
                byte[] pixels = new byte[(int)rect.Width * (int)rect.Height * 4];

                // text      
                DrawingVisual dv = new DrawingVisual();
                DrawingContext dc = dv.RenderOpen();
                Point p1 = rect.TopLeft;
                // Each channel is taken by shifting right 16, 8 or 0 bits and masking with 255,
                // and alpha is fixed at 255.
                SolidColorBrush shadowColorBursh = new SolidColorBrush(Color.FromArgb(255, (byte)(shadowFontColor >> 16 & (uint)byte.MaxValue), (byte)(shadowFontColor >> 8 & (uint)byte.MaxValue), (byte)(shadowFontColor & (uint)byte.MaxValue)));
                SolidColorBrush solidColorBrush = new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte)(fontColor >> 16 & (uint)byte.MaxValue), (byte)(fontColor >> 8 & (uint)byte.MaxValue), (byte)(fontColor & (uint)byte.MaxValue)));
                Point p2 = rect.TopLeft;
                textFormatted.SetForegroundBrush(shadowColorBursh);
                // Starting at (2,2), the four shadow passes land at (3,2), (1,2), (2,3) and (2,1),
                // giving a one-pixel outline around the glyphs.
                p2.Offset(1.0, 0.0);
                dc.DrawText(textFormatted, p2);
                p2.Offset(-2.0, 0.0);
                dc.DrawText(textFormatted, p2);
                p2.Offset(1.0, 1.0);
                dc.DrawText(textFormatted, p2);
                p2.Offset(0.0, -2.0);
                dc.DrawText(textFormatted, p2);
                // The fill is drawn last, at the unshifted top-left, so it covers the middle of
                // the outline.
                textFormatted.SetForegroundBrush(solidColorBrush);
                dc.DrawText(textFormatted, p1);
                // The context must be closed before rendering; otherwise the visual has no
                // committed content.
                dc.Close();

                // 从DrawingVisual渲染透明背景的图片 
                RenderTargetBitmap bmp = new RenderTargetBitmap((int)rect.Width, (int)rect.Height, 96.0, 96.0, PixelFormats.Pbgra32);
                bmp.Render(dv);

                // 将内存Clone给Byte数组
                int stride = (bmp.PixelWidth * bmp.Format.BitsPerPixel + 7) / 8;
                bmp.CopyPixels(pixels, stride, 0);
                bmp.Freeze();

                // 写入像素
                writabelbmp.Lock();
                Int32Rect rectDst = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                writabelbmp.WritePixels(rectDst, pixels, stride, 0);
                writabelbmp.AddDirtyRect(rectDst);
                writabelbmp.Unlock();
            }
            catch (Exception)
            {
            }
            return writabelbmp;
        }

        /// <summary>
        /// 显示道具动画
        /// </summary>
        private void OnShowGiftAnimation(double x, double y, int itemCount, int itemType)
        {
            // The Completed handler captures this variable to remove the same panel from the
            // canvas.
            StackPanel root = null;
            try
            {
                root = InitRootPanel();

                // itemType is used as the prop id for the image lookup.
                Image iImg = GetPropertyImage(itemType);
                root.Children.Add(iImg);

                double stX = 0;
                double stY = 0;
                double midX = 0;
                double midY = 0;
                double endX = 0;
                double endY = 0;

                GetThreePointInPath(x, y, out stX, out stY, out midX, out midY, out endX, out endY);

                //创建贝塞尔曲线
                var polyBezierSegment = new PolyBezierSegment();
                // With three points the segment is one cubic curve: its first control point equals
                // the start, the second is the computed mid point, and it ends at the end point.
                polyBezierSegment.Points.Add(new Point(stX, stY));   //起始点 控制点1  控制点2
                polyBezierSegment.Points.Add(new Point(midX, midY));
                polyBezierSegment.Points.Add(new Point(endX, endY));

                PathFigure pf = new PathFigure();
                pf.StartPoint = new Point(stX, stY);
                pf.Segments.Add(polyBezierSegment);

                PathGeometry pg = new PathGeometry();
                pg.Figures.Add(pf);

                // The same duration sets the flight length and the fade's begin time, so fading
                // starts exactly when the panel lands.
                double duration = 1;
                /*
                    Source 属性 决定了X 还是 Y
                */
                DoubleAnimationUsingPath _doubleAnimation = new DoubleAnimationUsingPath();
                _doubleAnimation.Duration = TimeSpan.FromSeconds(duration);
                // Source X drives TranslateTransform.X from the path's x coordinate; the animation
                // below does the same for y.
                _doubleAnimation.Source = PathAnimationSource.X;
                Storyboard.SetTargetProperty(_doubleAnimation, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.X)"));
                _doubleAnimation.PathGeometry = pg;
                _doubleAnimation.Freeze();
                DoubleAnimationUsingPath _xDoubleAnimation = new DoubleAnimationUsingPath();
                _xDoubleAnimation.Duration = TimeSpan.FromSeconds(duration);
                _xDoubleAnimation.Source = PathAnimationSource.Y;
                Storyboard.SetTargetProperty(_xDoubleAnimation, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.Y)"));
                _xDoubleAnimation.PathGeometry = pg;
                _xDoubleAnimation.Freeze();

                // Fades the whole panel, count image included, from 1 to 0 over 1.5 s after
                // landing. The storyboard therefore completes at 2.5 s.
                DoubleAnimation oPathAnimOpacity = new DoubleAnimation();
                oPathAnimOpacity.Duration = TimeSpan.FromSeconds(1.5);
                oPathAnimOpacity.BeginTime = TimeSpan.FromSeconds(duration);
                oPathAnimOpacity.From = 1.0d;
                oPathAnimOpacity.To = 0.0d;

                Storyboard.SetTargetProperty(oPathAnimOpacity, new PropertyPath("Opacity"));

                // This animation is kept out of the main storyboard and is begun on the count
                // image alone.
                DoubleAnimation oPathAnimOpacity2 = new DoubleAnimation();
                oPathAnimOpacity2.Duration = TimeSpan.FromSeconds(0.01);
                oPathAnimOpacity2.BeginTime = TimeSpan.FromSeconds(duration);
                oPathAnimOpacity2.From = 0.0d;
                oPathAnimOpacity2.To = 1.0d;

                Storyboard.SetTargetProperty(oPathAnimOpacity2, new PropertyPath("Opacity"));

                Storyboard storyboard = new Storyboard();
                storyboard.Children.Add(_doubleAnimation);
                storyboard.Children.Add(_xDoubleAnimation);
                storyboard.Children.Add(oPathAnimOpacity);
                storyboard.Completed += new EventHandler((sender, argc) =>
                {
                    try
                    {
                        // Errors from the removal are swallowed, so a failed removal leaves the
                        // panel on the canvas.
                        PropFlyCvs.Children.Remove(root);
                    }
                    catch
                    {

                    }
                });

                // The panel is added to the canvas before the storyboard begins, so it is visible
                // for the whole flight.
                PropFlyCvs.Children.Add(root);
                storyboard.Begin(root);

                if (itemCount >= 1)
                {
                    AddPropCount(itemCount, root);
                    Storyboard storyboard1 = new Storyboard();
                    storyboard1.Children.Add(oPathAnimOpacity2);
                    // Index 1 is the count image, because the prop image was added first at index
                    // 0.
                    storyboard1.Begin(root.Children[1] as FrameworkElement);
                }
            }
            catch
            {

            }
        }

        private void GetThreePointInPath(double NoticeX, double NoticeY, out double stX, out double stY, out double midX, out double midY, out double endX, out double endY)
        {
            // Converts the screen point into this control's coordinates. PointFromScreen throws if
            // the control has no presentation source; the caller's catch absorbs that.
            Point p = this.PointFromScreen(new Point(NoticeX, NoticeY));

            // An x outside the control's span is replaced by a point at 80% of its width.
            if (p.X < 0 || p.X > this.ActualWidth)
            {
                //很成特殊有些业务没有传递出来在窗口内的x,暂时使用控制器宽度
                p.X = this.ActualWidth * 0.8;
            }
            stX = p.X;
            stY = p.Y;
            // The curve ends at the horizontal centre of the canvas, at half the start height.
            endX = PropFlyCvs.ActualWidth / 2;
            endY = p.Y / 2.0f;
            #region 计算贝塞尔曲线三个点
            double len = Math.Sqrt((endY - stY) * (endY - stY) + (endX - stX) * (endX - stX));
            // The angle of the start-to-end line against the horizontal, between 0 and π/2.
            double tan = Math.Atan(Math.Abs(endY - stY) / Math.Abs(endX - stX));
            //低于停止点的高度
            double a = len * 0.3 / Math.Tan(tan);
            //垂足中点距离
            double b = len / 2 - a;

            // Example: start (100,200) and canvas width 400 give end (200,100), len 141.4 and
            // angle π/4. Then a = 42.4 and b = 28.3, so midX_Cal = 20 + 60 = 80 and midY_Cal = 20.
            double midX_Cal = b * Math.Sin(tan) + a / Math.Cos(tan);
            double midY_Cal = b * Math.Cos(tan);
            midX = endX;
            midY = endY;

            // The control point is offset toward the start's side. In the example, stX < endX, so
            // mid = (200 − 80, 100 + 20) = (120,120).
            if (stX < endX)
            {
                midX = midX - midX_Cal;
                midY = midY + midY_Cal;
            }
            else
            {
                midX = midX + midX_Cal;
                midY = midY + midY_Cal;
            }
            #endregion
        }
    }
}
