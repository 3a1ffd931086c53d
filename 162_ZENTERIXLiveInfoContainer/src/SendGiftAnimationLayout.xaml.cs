/*
 * Plays a flight animation for each PropFlyNotice that arrives on the message bus. Each notice
 * gets its own horizontal panel. The panel holds the prop image and, when the count is positive, a
 * rendered count label. It flies along a cubic Bezier curve from the notice's screen point toward
 * the horizontal centre of PropFlyCvs, then fades out and is removed. GetThreePointInPath supplies
 * the curve points, and getBitmapByProdCount with CreateTextBitmap draws the outlined count text
 * into a bitmap. All element work runs through the dispatcher helper, and exceptions are
 * swallowed, so a bad notice only loses its own animation.
 */
using GalaSoft.MvvmLight.Threading;
using Zenterix.Converter.Interface;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWatchView;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// 高价礼物飞行动画
    /// </summary>
    public partial class SendGiftAnimationLayout : UserControl
    {
        /// <summary>
        /// Font family used by every count label drawn in getBitmapByProdCount.
        /// </summary>
        Typeface _typeface = new Typeface("微软雅黑");

        public SendGiftAnimationLayout()
        {
            InitializeComponent();
            // Registration happens at construction; a failure to register is swallowed and leaves
            // the control with no animations.
            InitAction();
        }

        void InitAction()
        {
            try
            {
                CommImpl.Impl.Register(typeof(PropFlyNotice), (o) =>
                {
                    PropFlyHandle(o);
                });
            }
            catch
            {
            }
        }

        void PropFlyHandle(object o)
        {
            // CheckBeginInvokeOnUI runs the work at once when already on the UI thread and queues
            // it otherwise, because the WPF elements built below may only be touched on that
            // thread.
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                try
                {
                    PropFlyNotice notice = o as PropFlyNotice;
                    // A count of zero ends handling with no animation; a negative count still
                    // flies the image but gets no count label below.
                    if (notice == null || notice.PropCount == 0)
                        return;
                    // A fresh panel per notice lets overlapping gifts animate independently. Its
                    // TransformGroup must hold a TranslateTransform at index 0 for the X and Y
                    // property paths to resolve.
                    StackPanel rootPanel = InitRootPanel();
                    Image propImg = GetPropertyImage(notice.PropId);
                    rootPanel.Children.Add(propImg);
                    double st_X = 0;
                    double st_Y = 0;
                    double mid_X = 0;
                    double mid_Y = 0;
                    double end_X = 0;
                    double end_Y = 0;
                    // All three points come back in this control's coordinate space.
                    GetThreePointInPath(notice.X, notice.Y, out st_X, out st_Y,
                        out mid_X, out mid_Y, out end_X, out end_Y);

                    // A PolyBezierSegment reads its points in threes: two control points and an
                    // end point. These three therefore make one cubic curve, and repeating the
                    // start as the first control point leaves the mid point alone to bend it.
                    PolyBezierSegment polyBezierSegment = new PolyBezierSegment();
                    polyBezierSegment.Points.Add(new Point(st_X, st_Y));
                    polyBezierSegment.Points.Add(new Point(mid_X, mid_Y));
                    polyBezierSegment.Points.Add(new Point(end_X, end_Y));

                    PathFigure pathFigure = new PathFigure();
                    pathFigure.StartPoint = new Point(st_X, st_Y);
                    pathFigure.Segments.Add(polyBezierSegment);

                    PathGeometry pathGeometry = new PathGeometry();
                    pathGeometry.Figures.Add(pathFigure);

                    double durationSpan = 1;

                    // X and Y are animated separately from the same geometry, each taking one
                    // coordinate of the path position over the same 1 second; Freeze makes each
                    // animation unmodifiable once built.
                    DoubleAnimationUsingPath doubleAnimationX = new DoubleAnimationUsingPath();
                    doubleAnimationX.Duration = TimeSpan.FromSeconds(durationSpan);
                    doubleAnimationX.Source = PathAnimationSource.X;
                    Storyboard.SetTargetProperty(doubleAnimationX, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.X)"));
                    doubleAnimationX.PathGeometry = pathGeometry;
                    doubleAnimationX.Freeze();

                    DoubleAnimationUsingPath doubleAnimationY = new DoubleAnimationUsingPath();
                    doubleAnimationY.Duration = TimeSpan.FromSeconds(durationSpan);
                    doubleAnimationY.Source = PathAnimationSource.Y;
                    Storyboard.SetTargetProperty(doubleAnimationY, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.Y)"));
                    doubleAnimationY.PathGeometry = pathGeometry;
                    doubleAnimationY.Freeze();

                    // The fade of the whole panel starts as the flight ends, taking opacity from 1
                    // to 0 between 1 s and 2.5 s, so the storyboard lasts 2.5 s before Completed
                    // fires.
                    DoubleAnimation doubleAnimationOpacity = new DoubleAnimation();
                    doubleAnimationOpacity.Duration = TimeSpan.FromSeconds(1.5);
                    doubleAnimationOpacity.BeginTime = TimeSpan.FromSeconds(durationSpan);
                    doubleAnimationOpacity.From = 1;
                    doubleAnimationOpacity.To = 0;
                    Storyboard.SetTargetProperty(doubleAnimationOpacity, new PropertyPath("Opacity"));

                    // Used in its own storyboard on the count image, which starts at Opacity 0. At
                    // the 1 s mark it snaps to 1 over 10 ms, so the count appears as the image
                    // lands.
                    DoubleAnimation doubleAnimationOpacity1 = new DoubleAnimation();
                    doubleAnimationOpacity1.Duration = TimeSpan.FromSeconds(0.01);
                    doubleAnimationOpacity1.BeginTime = TimeSpan.FromSeconds(durationSpan);
                    doubleAnimationOpacity1.From = 0;
                    doubleAnimationOpacity1.To = 1;
                    Storyboard.SetTargetProperty(doubleAnimationOpacity1, new PropertyPath("Opacity"));

                    Storyboard storyboard = new Storyboard
                    {
                        Children =
                        {
                            doubleAnimationX,doubleAnimationY,doubleAnimationOpacity
                        },
                    };
                    // Removing the panel on completion keeps finished panels from piling up in
                    // PropFlyCvs; removal errors are ignored.
                    storyboard.Completed += (sender, argc) =>
                    {
                        try
                        {
                            PropFlyCvs.Children.Remove(rootPanel);
                        }
                        catch
                        {
                        }
                    };

                    PropFlyCvs.Children.Add(rootPanel);
                    // The animations name no target element, so Begin with rootPanel as the
                    // containing object resolves their property paths against rootPanel.
                    storyboard.Begin(rootPanel);//开始动画

                    if (notice.PropCount >= 1)
                    {
                        AddPropCount(notice.PropCount, rootPanel);
                        Storyboard bitAniSb = new Storyboard
                        {
                            Children =
                            {
                                doubleAnimationOpacity1
                            },
                        };
                        // Index 1 is the count image that AddPropCount just appended after the
                        // prop image at index 0. It is always there at this point because both
                        // this block and AddPropCount require a count of at least 1.
                        bitAniSb.Begin(rootPanel.Children[1] as FrameworkElement);//开始动画
                    }
                }
                catch (Exception e)
                {

                }
            }));
        }

        /// <summary>
        /// 初始化根面板
        /// </summary>
        /// <returns></returns>
        StackPanel InitRootPanel()
        {
            StackPanel rootPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
            TransformGroup transformGroup = new TransformGroup();
            transformGroup.Children.Add(new TranslateTransform());
            rootPanel.RenderTransform = transformGroup;
            return rootPanel;
        }

        /// <summary>
        /// 获取道具图片
        /// </summary>
        /// <param name="PropId"></param>
        /// <returns></returns>
        Image GetPropertyImage(int PropId)
        {
            // Fixed at 36 by 36 with uniform stretch, so any source keeps its aspect ratio inside
            // that box.
            Image propIamge = new Image()
            {
                Source = PropertyImpl.GetPropertyImageById(PropId),
                Stretch = Stretch.Uniform,
                Width = 36,
                Height = 36
            };
            return propIamge;
        }

        /// <summary>
        /// 获取道具飞行动画所需坐标
        /// </summary>
        /// <param name="NoticeX"></param>
        /// <param name="NoticeY"></param>
        void GetThreePointInPath(double NoticeX, double NoticeY, out double stX, out double stY,
            out double midX, out double midY, out double endX, out double endY)
        {
            // The screen coordinates turned into local ones.
            Point pt = this.PointFromScreen(new Point(NoticeX, NoticeY));
            // A point left or right of this control is pulled to 80% of its width; Y is kept even
            // when it falls outside the control.
            if (pt.X < 0 || pt.X > this.ActualWidth)
            {
                pt.X = this.ActualWidth * 0.8;
            }

            stX = pt.X;
            stY = pt.Y;
            // The flight ends at the horizontal centre of PropFlyCvs, at half the start height.
            endX = PropFlyCvs.ActualWidth / 2;
            endY = pt.Y / 2;

            // Line is the start-to-end distance and theta that line's angle from horizontal,
            // between 0 and π/2. R and r set how far the control point is pushed off the line.
            // Example: start (400, 200) and end (200, 100) give Line ≈ 223.6, theta ≈ 0.4636 rad,
            // R ≈ 134.2, r ≈ -22.4, add1 ≈ 140.0 and add2 ≈ -20.0.
            double Line = Math.Sqrt((endY - stY) * (endY - stY) + (endX - stX) * (endX - stX));
            double theta = Math.Atan(Math.Abs(endY - stY) / Math.Abs(endX - stX));
            double R = Line * 0.3 / Math.Tan(theta);
            double r = Line / 2 - R;
            double add1 = r * Math.Sin(theta) + R / Math.Cos(theta);
            double add2 = r * Math.Cos(theta);

            midX = endX;
            midY = endY;
            // In the example stX 400 is not below endX 200, so the else branch runs and gives a
            // mid point of (340, 80).
            if (stX < endX)//右入左出
            {
                midX = midX - add1;
                midY = midY + add2;
            }
            else//左入右出
            {
                midX = midX + add1;
                midY = midY + add2;
            }
        }

        void AddPropCount(int propCount, StackPanel rootPanel)
        {
            if (propCount < 1)
                return;

            // The label starts fully transparent and bottom-aligned beside the prop image; Stretch
            // None shows the bitmap at its pixel size.
            Image pic = new Image() { Opacity = 0, Stretch = System.Windows.Media.Stretch.None, VerticalAlignment = System.Windows.VerticalAlignment.Bottom };
            pic.Source = getBitmapByProdCount(propCount);
            rootPanel.Children.Add(pic);
        }

        WriteableBitmap getBitmapByProdCount(int prodCount)
        {
            SolidColorBrush shadowFontSb = new SolidColorBrush(Color.FromArgb(255, 0x00, 0x00, 0x00));
            // The text is "x" followed by the count, so 5 becomes "x5", at size 25 and weight 800.
            // The brush given here is replaced by both colours inside CreateTextBitmap.
            FormattedText numberText = new FormattedText("x" + prodCount.ToString(),
              System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 25, shadowFontSb);
            numberText.SetFontWeight(FontWeight.FromOpenTypeWeight(800));
            // Both uint colours are packed 0xRRGGBB values: the first fills the text and the
            // second draws its outline.
            return CreateTextBitmap(numberText, 0xFA1C9E, 16777215);
        }

        WriteableBitmap CreateTextBitmap(FormattedText textFormatted, uint fontColor, uint shadowFontColor)
        {
            WriteableBitmap textBitmap = null;
            try
            {
                // The text is placed 2 pixels in and padded by 4 so the one-pixel outline copies
                // fit. The height is the baseline plus a third of it plus 4, and the int casts
                // below truncate fractions.
                Rect textRect = new Rect(2, 2, textFormatted.WidthIncludingTrailingWhitespace + 4,
                  textFormatted.Baseline + textFormatted.Baseline / 3 + 4);

                // 创建位图
                textBitmap = new WriteableBitmap((int)(textRect.Width),
                  (int)(textRect.Height), 96, 96, PixelFormats.Pbgra32, null);

                // Pbgra32 uses 4 bytes per pixel, so a 50 by 30 bitmap needs 6000 bytes.
                byte[] pxData = new byte[(int)textRect.Width * (int)textRect.Height * 4];
                // 创建绘图
                DrawingVisual drawingVisual = new DrawingVisual();
                DrawingContext drawingContext = drawingVisual.RenderOpen();

                // 绘制文字
                Point pt = textRect.TopLeft;

                // Each channel is taken by shift and mask, so 0x123456 gives red 0x12, green 0x34
                // and blue 0x56; alpha is always 255.
                SolidColorBrush shadowFontSb = new SolidColorBrush(Color.FromArgb(255,
                  (byte)(shadowFontColor >> 16 & 0xff), (byte)(shadowFontColor >> 8 & 0xff),
                  (byte)(shadowFontColor & 0xff)));

                SolidColorBrush fontSb = new SolidColorBrush(Color.FromArgb(255,
                  (byte)(fontColor >> 16 & 0xff), (byte)(fontColor >> 8 & 0xff),
                  (byte)(fontColor & 0xff)));

                Point ballPt = textRect.TopLeft;
                textFormatted.SetForegroundBrush(shadowFontSb);
                // The outline is the text drawn four times at (3,2), (1,2), (2,3) and (2,1). The
                // fill drawn last at (2,2) covers the centre and leaves a one-pixel edge.
                ballPt.Offset(1, 0);
                drawingContext.DrawText(textFormatted, ballPt);
                ballPt.Offset(-2, 0);
                drawingContext.DrawText(textFormatted, ballPt);
                ballPt.Offset(1, 1);
                drawingContext.DrawText(textFormatted, ballPt);
                ballPt.Offset(0, -2);
                drawingContext.DrawText(textFormatted, ballPt);

                // SetForegroundBrush changes the caller's FormattedText, which keeps the fill
                // brush afterwards.
                textFormatted.SetForegroundBrush(fontSb);
                drawingContext.DrawText(textFormatted, pt);
                // The context must be closed before the visual is rendered, or its drawing
                // commands are not committed.
                drawingContext.Close();

                // 渲染到位图
                RenderTargetBitmap targetBitmap = new RenderTargetBitmap((int)(textRect.Width),
                  (int)(textRect.Height), 96, 96, PixelFormats.Pbgra32);

                targetBitmap.Render(drawingVisual);

                // 步长，每行多少字节
                int stride = (targetBitmap.PixelWidth * targetBitmap.Format.BitsPerPixel + 7) / 8;

                targetBitmap.CopyPixels(pxData, stride, 0);
                targetBitmap.Freeze();

                // The whole area is written and marked dirty between Lock and Unlock so the new
                // pixels get displayed.
                textBitmap.Lock();
                var textRectInt32 = new Int32Rect(0, 0, (int)(textRect.Width), (int)(textRect.Height));
                textBitmap.WritePixels(textRectInt32, pxData, stride, 0);

                textBitmap.AddDirtyRect(textRectInt32);
                textBitmap.Unlock();
            }
            catch (Exception e)
            {

            }
            // After an exception this is null if the bitmap was not yet created, otherwise the
            // bitmap as far as it had been filled.
            return textBitmap;
        }
    }
}
