/*
 * Plays a short fly-in effect for gift notices. Each instance registers for PropFlyNotice messages
 * when it is built. A notice with a non-zero count is passed to the UI thread, where
 * ShowSendGiftAnim builds a horizontal panel holding the prop image and, for counts of one or
 * more, an outlined "xN" bitmap. GetThreePointInPath turns the notice's screen position into a
 * curve toward the horizontal centre of PropFlyCvs. The panel flies along that curve for one
 * second, fades out over 1.5 seconds and is then removed from the canvas.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Zenterix.Converter.Interface;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.MsgBus.UPWork;
using BelvaTra.Dispatcher;

namespace Zenterix.RoomExtra.Module.SendGiftAnim
{
    /// <summary>
    /// 送礼动画界面
    /// </summary>
    public partial class SendGiftAnimationLayout : UserControl
    {
        /// <summary>
        /// Lazy runs the factory on the first read of ViewInstance and, in its default mode, only
        /// once even when several threads ask at the same time.
        /// </summary>
        private static readonly Lazy<SendGiftAnimationLayout> lazy = new Lazy<SendGiftAnimationLayout>(() => new SendGiftAnimationLayout());
        public static SendGiftAnimationLayout ViewInstance { get { return lazy.Value; } }

        /// <summary>
        /// 像素单位
        /// </summary>
        private double _pixelPerDip = 1;
        /// <summary>
        /// 字体
        /// </summary>
        private Typeface _typeface = new Typeface("微软雅黑");

        /// <summary>
        /// 构造函数
        /// </summary>
        public SendGiftAnimationLayout()
        {
            InitializeComponent();
                  
            // Registration is queued as a task on SchedulerHelper.Current rather than run inline.
            // The handler is keyed by the full type name of PropFlyNotice, and the lambda passed
            // last checks that MiniVideo.g_roomPlayMode is 0.
            Task.Factory.StartNew(() => {
                UIDispatcher.Instance.RegisterAsync(typeof(PropFlyNotice).ToString(), OnShowSendGiftAnim, () => MiniVideo.g_roomPlayMode == 0);
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
        }

        /// <summary>
        /// 回调
        /// </summary>
        private void OnShowSendGiftAnim(object obj)
        {
            PropFlyNotice noticeObj;
            try
            {
                noticeObj = obj as PropFlyNotice;
                // Notices that are not PropFlyNotice, or that have a count of 0, are dropped. A
                // negative count still animates the image but gets no count label, because
                // ShowSendGiftAnim adds the label only for counts of 1 or more.
                if (noticeObj == null || noticeObj.PropCount == 0)
                {
                    return;
                }
                // WPF elements belong to the dispatcher thread that created them, so building the
                // animation is queued on this control's dispatcher; exceptions on both sides are
                // swallowed.
                this.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        ShowSendGiftAnim(noticeObj);
                    }
                    catch { }
                });
            }
            catch
            { }
        }
        /// <summary>
        /// 展示送礼动画
        /// </summary>
        private void ShowSendGiftAnim(PropFlyNotice notice)
        {
            StackPanel rootPanel;
            try
            {
                // The panel's TransformGroup holds a TranslateTransform at index 0, which the
                // property paths below address. The prop image becomes child 0, so the count label
                // added later is child 1.
                rootPanel = InitRootPanel();//初始化根布局
                //动画图像的相关
                Image animImg = GetPropertyImage(notice.PropId);
                rootPanel.Children.Add(animImg);

                double stX = 0, stY = 0, midX = 0, midY = 0, endX = 0, endY = 0;
                // Gives a start at the notice position, an end at the canvas's horizontal centre
                // and half the start's height, and a middle point beside the end;
                // GetThreePointInPath traces an example.
                GetThreePointInPath(notice.X, notice.Y, out stX, out stY, out midX, out midY, out endX, out endY);
                //添加轨迹
                System.Windows.Media.PolyBezierSegment pbs = new System.Windows.Media.PolyBezierSegment();
                // Three points in a PolyBezierSegment make one cubic Bézier whose first control
                // point equals the start, so the curve leaves the start bending toward the middle
                // point and finishes at the end point.
                pbs.Points.Add(new Point(stX, stY));
                pbs.Points.Add(new Point(midX, midY));
                pbs.Points.Add(new Point(endX, endY));
                PathFigure pf = new PathFigure();
                pf.StartPoint = new Point(stX, stY);
                pf.Segments.Add(pbs);
                PathGeometry pg = new PathGeometry();
                pg.Figures.Add(pf);
                //礼物动画滑移的建立
                double allTimeSpan = 1.0;
                // X and Y are animated separately from the same geometry, each taking its own
                // coordinate of the moving point; the property path resolves only because
                // InitRootPanel puts a TranslateTransform first in the panel's TransformGroup.
                DoubleAnimationUsingPath dda = new DoubleAnimationUsingPath();
                dda.Duration = TimeSpan.FromSeconds(allTimeSpan);
                dda.Source = PathAnimationSource.X;
                Storyboard.SetTargetProperty(dda, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.X)"));
                dda.PathGeometry = pg;
                dda.Freeze();
                DoubleAnimationUsingPath ddb = new DoubleAnimationUsingPath();
                ddb.Duration = TimeSpan.FromSeconds(allTimeSpan);
                ddb.Source = PathAnimationSource.Y;
                Storyboard.SetTargetProperty(ddb, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.Y)"));
                ddb.PathGeometry = pg;
                ddb.Freeze();
                // Fades the whole panel, count label included, from 1 to 0 over 1.5 s starting
                // when the flight ends at 1 s. The storyboard therefore lasts 2.5 s, and its
                // Completed handler then takes the panel off the canvas.
                DoubleAnimation doubleAnimationOpacity = new DoubleAnimation();
                doubleAnimationOpacity.Duration = TimeSpan.FromSeconds(1.5);
                doubleAnimationOpacity.BeginTime = TimeSpan.FromSeconds(allTimeSpan);
                doubleAnimationOpacity.From = 1;
                doubleAnimationOpacity.To = 0;
                Storyboard.SetTargetProperty(doubleAnimationOpacity, new PropertyPath(OpacityProperty));
                //第二个动画的建立
                DoubleAnimation doubleAnimationOpacity1 = new DoubleAnimation();
                // Used only for the count label, which starts at opacity 0. The label jumps to 1
                // over 10 ms when the flight ends, so the count shows on arrival and then fades
                // with the panel.
                doubleAnimationOpacity1.Duration = TimeSpan.FromSeconds(0.01);
                doubleAnimationOpacity1.BeginTime = TimeSpan.FromSeconds(allTimeSpan);
                doubleAnimationOpacity1.From = 0;
                doubleAnimationOpacity1.To = 1;
                Storyboard.SetTargetProperty(doubleAnimationOpacity1, new PropertyPath(OpacityProperty));
                //启动动画
                Storyboard storyboard = new Storyboard();
                storyboard.Children.Add(dda);
                storyboard.Children.Add(ddb);
                storyboard.Children.Add(doubleAnimationOpacity);
                storyboard.Completed += delegate(object sender, EventArgs argc)
                {
                    try
                    {
                        PropFlyCvs.Children.Remove(rootPanel);
                    }
                    catch { }
                };
                //开始时添加轨迹动画根组件
                PropFlyCvs.Children.Add(rootPanel);
                // Begin with rootPanel as the target makes the property paths resolve against the
                // panel itself, which has just been added to the canvas.
                storyboard.Begin(rootPanel);
                //添加送礼数量
                if (notice.PropCount >= 1)
                {
                    AddPropCount(notice.PropCount, rootPanel);
                    var innerStoryBoard = new Storyboard();
                    innerStoryBoard.Children.Add(doubleAnimationOpacity1);
                    // Child 1 is the count image added just above. It animates on its own
                    // storyboard, which has no Completed handler, so the panel's removal follows
                    // only the main storyboard.
                    innerStoryBoard.Begin(rootPanel.Children[1] as FrameworkElement);
                }
            }
            catch { }
        }
        /// <summary>
        /// 初始化根布局面板
        /// </summary>
        /// <returns></returns>
        private StackPanel InitRootPanel()
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = System.Windows.Controls.Orientation.Horizontal;

            TransformGroup transformGroup = new TransformGroup();
            transformGroup.Children.Add(new TranslateTransform());
            panel.RenderTransform = transformGroup;
            return panel;
        }
        /// <summary>
        /// 获取礼物道具的图像
        /// </summary>
        /// <param name="PropId">道具的ID</param>
        /// <returns></returns>
        private Image GetPropertyImage(int PropId)
        {
            Image probImg = new Image()
            {
                Source = PropertyImpl.GetPropertyImageById(PropId),
                Stretch = System.Windows.Media.Stretch.Uniform
            };
            probImg.Width = 36;
            probImg.Height = 36;
            return probImg;
        }
        /// <summary>
        /// 获取解析的坐标点
        /// </summary>
        /// <param name="NoticeX">送礼特效位置</param>
        /// <param name="NoticeY">送礼特效位置</param>
        /// <returns></returns>
        private void GetThreePointInPath(double NoticeX,double NoticeY, out double stX, out double stY, out double midX, out double midY, out double endX, out double endY)
        {
            // Notice coordinates are screen positions, made local by converting them from screen
            // to this control's coordinates. An X outside the control's span moves to 80% of its
            // width: width 500 gives local 400.
            Point point = base.PointFromScreen(new Point(NoticeX, NoticeY));
            if (point.X < 0 || point.X > base.ActualWidth)
            {
                point.X = base.ActualWidth * 0.8;
            }
            stX = point.X;
            stY = point.Y;//直尺量的距离要以画面为准
            // The end sits at the canvas's horizontal centre and at half the start's local height.
            // Example: a start of (400, 200) on a canvas 500 wide gives an end of (250, 100).
            endX = PropFlyCvs.ActualWidth / 2;
            endY = point.Y / 2;
            // In the example dx is 150 and dy is 100, so height is about 180.3 and rad is about
            // 0.588 (tan 0.667, sin 0.555, cos 0.832).
            double height = Math.Sqrt((endY - stY)*(endY - stY) + (endX - stX)*(endX - stX));//三角形的斜边
            double rad = Math.Atan(Math.Abs(endY - stY) / Math.Abs(endX - stX));//初始点到终点的角度
            //中间弧球心距离直角点的距离
            double b = height * 0.3 / Math.Tan(rad);
            //中间弧线半径
            double radMid = height / 2 - b;
            //中间点距离球心的x轴和y轴的距离
            double addMidY = radMid * Math.Sin(rad) + b / Math.Cos(rad);
            // Continuing the example: b ≈ 81.1 and radMid ≈ 9.0, so addMidY ≈ 102.5 and addMidX ≈
            // 7.5.
            double addMidX = radMid * Math.Cos(rad);
            midX = endX;
            midY = endY;
            // The middle point moves sideways by addMidY toward the start's side of the end, and
            // down by addMidX. In the example the start is right of the end, so mid ≈ (352.5,
            // 107.5).
            if (stX < endX)
            {
                midX = midX - addMidY;
                midY = midY + addMidX;
            }
            else
            {
                midX = midX + addMidY;
                midY = midY + addMidX;
            }
        }
        /// <summary>
        /// 添加送礼数量
        /// </summary>
        /// <param name="propCount"></param>
        /// <param name="rootPanel"></param>
        private void AddPropCount(int propCount, StackPanel rootPanel)
        {
            if (propCount < 1)
            {
                return;
            }
            //这里的代码参考了VoicePlay中TextControl 中StormText绘制文本的实现
            Image image = new Image();
            // Starts invisible until ShowSendGiftAnim's second storyboard raises it at 1 s.
            // Stretch None keeps the bitmap at its rendered pixel size, aligned to the bottom
            // beside the prop image.
            image.Opacity = 0;
            image.Stretch = System.Windows.Media.Stretch.None;
            image.VerticalAlignment = VerticalAlignment.Bottom;
            image.Source = getBitmapByProdCount(propCount);
            rootPanel.Children.Add(image);
        }

        /// <summary>
        /// 生成bitmap
        /// </summary>
        /// <param name="prodCount"></param>
        /// <returns></returns>
        private WriteableBitmap getBitmapByProdCount(int prodCount)
        {
            SolidColorBrush brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
            // The text is "x" followed by the count (12 gives "x12"), at 25 DIPs and weight 800.
            // The black brush is replaced inside CreateTextBitmap, which sets its own foreground
            // colours.
            FormattedText tx = new FormattedText("x" + prodCount.ToString(), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 25.0, brush, _pixelPerDip);
            tx.SetFontWeight(FontWeight.FromOpenTypeWeight(800));
            return CreateTextBitmap(tx, 0xFA1C9E, 0xFFFFFF);
        }

        /// <summary>
        /// 创建文本的bitmap
        /// </summary>
        /// <param name="textFormatted"></param>
        /// <param name="fontColor"></param>
        /// <param name="shadowFontColor"></param>
        /// <returns></returns>
        private WriteableBitmap CreateTextBitmap(FormattedText textFormatted, uint fontColor, uint shadowFontColor)
        {
            WriteableBitmap writeableBitmapTarget = null;
            try
            {
                // The text is drawn at (2,2) with 2 pixels spare on each side for the outline
                // offsets. Example: width 40 and baseline 24 give a 44 × 36 bitmap.
                Rect rect = new Rect(2, 2, textFormatted.WidthIncludingTrailingWhitespace + 4,
                                     textFormatted.Baseline + textFormatted.Baseline / 3 + 4);
                writeableBitmapTarget = new WriteableBitmap((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32, null);
                byte[] bytearr = new byte[(int)rect.Width * (int)rect.Height * 4];
                DrawingVisual dv = new DrawingVisual();
                DrawingContext dc = dv.RenderOpen();
                Point location = rect.TopLeft;

                // Each uint is split by shifting and truncating to a byte: 0xFA1C9E gives R 0xFA,
                // G 0x1C and B 0x9E. Alpha is always 255.
                SolidColorBrush shadowFontBrush = new SolidColorBrush(Color.FromArgb(255, (byte)(shadowFontColor >> 16), (byte)(shadowFontColor >> 8), (byte)(shadowFontColor)));
                SolidColorBrush fontbrush = new SolidColorBrush(Color.FromArgb(255, (byte)(fontColor >> 16), (byte)(fontColor >> 8), (byte)(fontColor)));
                location = rect.TopLeft;
                // The outline colour is drawn four times, at (3,2), (1,2), (2,3) and (2,1), one
                // pixel around the origin, which forms an outline. The fill is then drawn on top
                // at (2,2).
                location.Offset(1, 0);
                textFormatted.SetForegroundBrush(shadowFontBrush);
                dc.DrawText(textFormatted, location);
                location.Offset(-2, 0);
                dc.DrawText(textFormatted, location);
                location.Offset(1, 1);
                dc.DrawText(textFormatted, location);
                location.Offset(0, -2);
                dc.DrawText(textFormatted, location);
                textFormatted.SetForegroundBrush(fontbrush);
                dc.DrawText(textFormatted, location = rect.TopLeft);
                dc.Close();
                RenderTargetBitmap renderBitmap = new RenderTargetBitmap(
                        (int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32);
                renderBitmap.Render(dv);
                // Stride rounds the bits in a row up to whole bytes. At 32 bits per pixel a
                // 44-pixel row is 176 bytes, which matches the buffer size of width × height × 4;
                // both bitmaps use Pbgra32 at 96 DPI, so the bytes copy across unchanged.
                int stride = (renderBitmap.PixelWidth * renderBitmap.Format.BitsPerPixel + 7) / 8;
                renderBitmap.CopyPixels(bytearr, stride, 0);
                renderBitmap.Freeze();
                writeableBitmapTarget.Lock();
                Int32Rect rectin = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                writeableBitmapTarget.WritePixels(rectin, bytearr, stride, 0);
                writeableBitmapTarget.AddDirtyRect(rectin);
                writeableBitmapTarget.Unlock();
            }
            catch (Exception)
            {
            }
            // Exceptions above are swallowed. The result is null if the failure came before the
            // bitmap was created; otherwise it is a bitmap that may have been left blank.
            return writeableBitmapTarget;
        }
    }
    
}
