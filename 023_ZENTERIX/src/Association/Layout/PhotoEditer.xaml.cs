/*
 * Lets the user place a square crop frame over a displayed picture and publishes the cropped
 * pixels as the frame changes. SetSourceImage shows the picture, renders a 96-DPI Pbgra32 copy of
 * it and crops once. A press on a named handle Rectangle starts a resize, and a press inside
 * ImageArea starts a move. PreviewMouseMove then computes the new frame (through CalculateArea for
 * resizes), places ImageArea by its top-left margin and calls CutImage. CutImage scales the frame
 * from MainGrid coordinates to pixels of the copy and raises CutImageEvent; mouse-up and
 * mouse-leave end either gesture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// PhotoEditer.xaml 的交互逻辑
    /// </summary>
    public partial class PhotoEditer : UserControl
    {
        /// <summary>
        /// Thickness of the frame edge; CalculateArea shifts each anchor by half of it, so the
        /// anchored outer edge stays where it was during a resize.
        /// </summary>
        double borderWidth = 1;
        /// <summary>
        /// Mouse position in MainGrid coordinates at the press that started a move; each move adds
        /// the mouse offset from it to dragMoveLTPt.
        /// </summary>
        Point dragMoveMDPt = new Point(0, 0);
        /// <summary>
        /// Top-left of ImageArea in MainGrid coordinates at that same press, the base of every new
        /// position during a move.
        /// </summary>
        Point dragMoveLTPt = new Point(0, 0);
        /// <summary>
        /// 鼠标事件类型
        /// </summary>
        enum MouseActionEx
        {
            None,                           // None
            /// <summary>
            /// Set when the press lands on a handle Rectangle; the frame is then resized around the
            /// anchor chosen by mousePos.
            /// </summary>
            Drag,                           // Drag
            DragMove,                       // 拖动裁剪框，大小不变
        }

        /// <summary>
        /// 鼠标的位置
        /// </summary>
        enum DragDirection
        {
            None = 0,                       // 无效值
            LeftTop,                        // 上左
            Top,                            // 上中
            RightTop,                       // 上右
            Left,                           // 中左
            Right,                          // 中右
            LeftBottom,                     // 下左
            Bottom,                         // 下中
            RightBottom                     // 下右
        }
        /// <summary>
        /// Handle picked at the last press; None makes CalculateArea return null, so resize moves
        /// do nothing.
        /// </summary>
        DragDirection mousePos;
        /// <summary>
        /// Minimum distance the frame must keep from each edge of the control; a move or resize
        /// that would come closer is dropped whole, not clamped.
        /// </summary>
        double MaxMargin;
        /// <summary>
        /// Current gesture, set by PreviewMouseDown and cleared by PreviewMouseUp and MouseLeave.
        /// </summary>
        MouseActionEx mouseAction;
        BitmapImage bitSource;
        /// <summary>
        /// Its pixel size, not the displayed size, sets the scale CutImage uses.
        /// </summary>
        WriteableBitmap bitSourceCpy;                                   // 用于从Grid获取位图
        /// <summary>
        /// Raised with each new crop: after SetSourceImage and after every accepted move or resize.
        /// </summary>
        public event Action<BitmapSource> CutImageEvent;

        public PhotoEditer()
        {
            InitializeComponent();
            // Rounds layout sizes and positions to whole pixels, keeping the frame edges sharp.
            this.UseLayoutRounding = true;
        }

        public void SetSourceImage(BitmapImage image)
        {
            // Any exception here is swallowed without logging.
            try
            {
                this.SourceImage.Source = image;
                // bitSource must be set before CreateTmpBitmap, which reads it, and the copy must
                // exist before CutImage crops from it.
                this.bitSource = image;
                bitSourceCpy = CreateTmpBitmap();

                CutImage();
            }
            catch (Exception ex)
            {
            }
        }

        #region ImageArea区内的鼠标事件

        /// <summary>
        /// 注册事件。根据鼠标位置上下左右进行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Reset first so a press that is not on a known handle keeps no direction from the
                // previous gesture.
                mousePos = DragDirection.None;

                // 拉框
                if (e.OriginalSource.GetType() == typeof(Rectangle))
                {
                    // The handle is found by its Name; an unmatched name keeps mousePos at None,
                    // so the following moves change nothing.
                    switch (((e.OriginalSource as Rectangle) as FrameworkElement).Name)
                    {
                        case "R_LeftTop":
                            mousePos = DragDirection.LeftTop;
                            break;
                        case "R_Top":
                            mousePos = DragDirection.Top;
                            break;
                        case "R_RightTop":
                            mousePos = DragDirection.RightTop;
                            break;
                        case "R_Left":
                            mousePos = DragDirection.Left;
                            break;
                        case "R_Right":
                            mousePos = DragDirection.Right;
                            break;
                        case "R_LeftBottom":
                            mousePos = DragDirection.LeftBottom;
                            break;
                        case "R_Bottom":
                            mousePos = DragDirection.Bottom;
                            break;
                        case "R_RightBottom":
                            mousePos = DragDirection.RightBottom;
                            break;
                    }

                    // Drag is set for any Rectangle, whether its name matched or not.
                    mouseAction = MouseActionEx.Drag;
                }
                // 移动
                else
                {
                    // Both points are taken in MainGrid coordinates so a move can add the mouse
                    // offset to the starting corner.
                    dragMoveMDPt = e.GetPosition(MainGrid);
                    dragMoveLTPt = ImageArea.TransformToAncestor(MainGrid).Transform(new Point(0, 0));

                    // 判断是否在ImageArea 区内
                    if (dragMoveLTPt.X < dragMoveMDPt.X && dragMoveMDPt.X < dragMoveLTPt.X + ImageArea.ActualWidth
                        && dragMoveLTPt.Y < dragMoveMDPt.Y && dragMoveMDPt.Y < dragMoveLTPt.Y + ImageArea.ActualHeight)
                    {
                        // The test above is strict, so a press exactly on the frame edge starts no
                        // move; a press outside the frame and off every handle leaves mouseAction
                        // as it was, which after a mouse-up or leave is None.
                        mouseAction = MouseActionEx.DragMove;
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }

        /// <summary>
        /// 根据鼠标移动的位置判断操作模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                var mousePt = e.GetPosition(MainGrid);

                Point LT = ImageArea.TransformToAncestor(MainGrid).Transform(new Point(0, 0));

                // Cursor feedback uses an inclusive test, unlike the strict one in
                // PreviewMouseDown.
                if (LT.X <= mousePt.X && mousePt.X <= LT.X + ImageArea.ActualWidth && 
                    LT.Y <= mousePt.Y && mousePt.Y <= LT.Y + ImageArea.ActualHeight)
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                }

                // 操作处理
                if (mouseAction == MouseActionEx.Drag)
                {
                    // Passing true keeps the frame square whichever handle is dragged.
                    RectangleAreaModel model = CalculateArea(mousePt, true);
                    if (model == null)
                    {
                        return;
                    }

                    // A frame that would come within MaxMargin of any control edge is rejected, so
                    // the frame stops at its last valid size.
                    if (model.x < MaxMargin || model.y < MaxMargin ||
                        model.x + model.width + MaxMargin > this.ActualWidth || model.y + model.height + MaxMargin > this.ActualHeight)
                    {
                        return;
                    }

                    ImageArea.Width = model.width;
                    ImageArea.Height = model.height;
                    // With Left/Top alignment the margin's left and top place the frame's corner
                    // at model.x, model.y.
                    ImageArea.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
                    ImageArea.SetValue(VerticalAlignmentProperty, VerticalAlignment.Top);
                    ImageArea.SetValue(MarginProperty, new Thickness(model.x, model.y, 0, 0));

                    CutImage();
                }
                else if (mouseAction == MouseActionEx.DragMove)
                {
                    // New corner = starting corner + mouse offset; e.g. frame at (100, 50), press
                    // at (150, 80), mouse now at (170, 70) gives (120, 40).
                    var x = dragMoveLTPt.X + (mousePt.X - dragMoveMDPt.X);
                    var y = dragMoveLTPt.Y + (mousePt.Y - dragMoveMDPt.Y);

                    if (x < MaxMargin || y < MaxMargin ||
                        x + ImageArea.ActualWidth + MaxMargin > this.ActualWidth || y + ImageArea.ActualHeight + MaxMargin > this.ActualHeight)
                    {
                        return;
                    }

                    // Pinning Width and Height to the current actual size keeps the size unchanged
                    // when the alignment switches to Left/Top.
                    ImageArea.Width = ImageArea.ActualWidth;
                    ImageArea.Height = ImageArea.ActualHeight;
                    ImageArea.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
                    ImageArea.SetValue(VerticalAlignmentProperty, VerticalAlignment.Top);
                    ImageArea.SetValue(MarginProperty, new Thickness(x, y, 0, 0));

                    CutImage();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }

        /// <summary>
        /// 释放鼠标捕获
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Arrow;
                // Ends either gesture; later moves only update the cursor until the next press.
                mouseAction = MouseActionEx.None;
            }
            catch (Exception ex)
            {
            }
        }

        #endregion


        /// <summary>
        /// 鼠标离开控件与释放鼠标捕获
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Leaving the control also ends the gesture, so coming back with the button held
                // does not resume it.
                mouseAction = MouseActionEx.None;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 根据鼠标的当前位置，计算ImageArea位置与宽高
        /// </summary>
        /// <param name="mousePt">MainGrid下鼠标的位置</param>
        /// <param name="IsRectangle">是否配置计算方形</param>
        /// <returns></returns>
        private RectangleAreaModel CalculateArea(Point mousePt, bool IsRectangle)
        {
            try
            {
                // Current frame corner in MainGrid coordinates; each case anchors the edge or
                // corner opposite the handle and measures the new size from that anchor to the
                // mouse.
                var imageAreaLT = ImageArea.TransformToAncestor(MainGrid).Transform(new Point(0, 0));
                switch (mousePos)
                {
                    case DragDirection.LeftTop:
                        {
                            // Example with borderWidth 1: a 200 by 200 frame at (100, 50) gives
                            // RBPt (299.5, 249.5); mouse at (120, 60) gives width 299.5 − 120 + 1
                            // = 180.5, height 180.5 when IsRectangle is true, and top-left (119.5,
                            // 69.5), so the bottom-right corner stays at (300, 250).
                            Point RBPt = new Point(imageAreaLT.X + ImageArea.ActualWidth - borderWidth / 2, imageAreaLT.Y + ImageArea.ActualHeight - borderWidth / 2);

                            var width = RBPt.X - mousePt.X + borderWidth;
                            var height = IsRectangle ? width : RBPt.Y - mousePt.Y + borderWidth;
                            Point LTPt = new Point(RBPt.X + borderWidth / 2 - width, RBPt.Y + borderWidth / 2 - height);
                            return new RectangleAreaModel { x = LTPt.X, y = LTPt.Y, width = width, height = height };
                        }

                    case DragDirection.Top:
                        {
                            // Bottom edge stays fixed, and the frame stays centred horizontally on
                            // its old middle.
                            Point MidBottomPt = new Point(imageAreaLT.X + ImageArea.ActualWidth / 2, imageAreaLT.Y + ImageArea.ActualHeight - borderWidth / 2);

                            var height = MidBottomPt.Y - mousePt.Y + borderWidth;
                            var width = IsRectangle ? height : ImageArea.ActualWidth;
                            Point LeftTopPt = new Point(MidBottomPt.X - width / 2, MidBottomPt.Y + borderWidth / 2 - height);
                            return new RectangleAreaModel { x = LeftTopPt.X, y = LeftTopPt.Y, width = width, height = height };
                        }

                    case DragDirection.RightTop:
                        {
                            // Left-bottom corner is the anchor; the frame grows up and to the
                            // right.
                            Point LBPt = new Point(imageAreaLT.X + borderWidth / 2, imageAreaLT.Y + ImageArea.ActualHeight - borderWidth / 2);

                            var width = mousePt.X - LBPt.X + borderWidth;
                            var height = IsRectangle ? width : mousePt.Y - LBPt.Y + borderWidth;
                            Point LeftTopPt = new Point(LBPt.X - borderWidth / 2, LBPt.Y + borderWidth / 2 - height);
                            return new RectangleAreaModel { x = LeftTopPt.X, y = LeftTopPt.Y, width = width, height = height };
                        }


                    case DragDirection.Left:
                        {
                            // Right edge stays fixed, and the frame stays centred vertically.
                            Point MidRightPt = new Point(imageAreaLT.X + ImageArea.ActualWidth - borderWidth / 2, imageAreaLT.Y + ImageArea.ActualHeight / 2);

                            var width = MidRightPt.X - mousePt.X + borderWidth;
                            var height = IsRectangle ? width : ImageArea.ActualHeight;
                            Point LeftTopPt = new Point(MidRightPt.X + borderWidth / 2 - width, MidRightPt.Y - height / 2);
                            return new RectangleAreaModel { x = LeftTopPt.X, y = LeftTopPt.Y, width = width, height = height };
                        }


                    case DragDirection.Right:
                        {
                            // Left edge stays fixed, and the frame stays centred vertically.
                            Point MidLeftPt = new Point(imageAreaLT.X + borderWidth / 2, imageAreaLT.Y + ImageArea.ActualHeight / 2);

                            var width = mousePt.X - MidLeftPt.X + borderWidth;
                            var height = IsRectangle ? width : ImageArea.ActualHeight;
                            Point LeftTopPt = new Point(MidLeftPt.X - borderWidth / 2, MidLeftPt.Y - height / 2);
                            return new RectangleAreaModel { x = LeftTopPt.X, y = LeftTopPt.Y, width = width, height = height };
                        }


                    case DragDirection.LeftBottom:
                        {
                            // Right-top corner is the anchor; the frame grows down and to the
                            // left.
                            Point RTPt = new Point(imageAreaLT.X + ImageArea.ActualWidth - borderWidth / 2, imageAreaLT.Y + borderWidth / 2);

                            var width = RTPt.X - mousePt.X + borderWidth;
                            var height = IsRectangle ? width : mousePt.Y - RTPt.Y + borderWidth;
                            Point LeftTopPt = new Point(RTPt.X + borderWidth / 2 - width, RTPt.Y - borderWidth / 2);
                            return new RectangleAreaModel { x = LeftTopPt.X, y = LeftTopPt.Y, width = width, height = height };
                        }


                    case DragDirection.Bottom:
                        {
                            // Top edge stays fixed, and the frame stays centred horizontally.
                            Point MidTopPt = new Point(imageAreaLT.X + ImageArea.ActualWidth / 2, imageAreaLT.Y + borderWidth / 2);

                            var height = mousePt.Y - MidTopPt.Y + borderWidth;
                            var width = IsRectangle ? height : ImageArea.ActualWidth;
                            Point LeftTopPt = new Point(MidTopPt.X - width / 2, MidTopPt.Y - borderWidth / 2);
                            return new RectangleAreaModel { x = LeftTopPt.X, y = LeftTopPt.Y, width = width, height = height };
                        }


                    case DragDirection.RightBottom:
                        {
                            // The half-border offsets cancel, so the top-left corner stays exactly
                            // at imageAreaLT and only the size changes.
                            Point LTPt = new Point(imageAreaLT.X + borderWidth / 2, imageAreaLT.Y + borderWidth / 2);

                            var width = mousePt.X - LTPt.X + borderWidth;
                            var height = IsRectangle ? width : mousePt.Y - LTPt.Y + borderWidth;
                            Point LeftTopPt = new Point(LTPt.X - borderWidth / 2, LTPt.Y - borderWidth / 2);
                            return new RectangleAreaModel { x = LeftTopPt.X, y = LeftTopPt.Y, width = width, height = height };
                        }


                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

            // Null means no handle was picked or the calculation threw; the caller then skips the
            // move.
            return null;
        }


        /// <summary>
        /// Treats the pixel copy as covering the whole of MainGrid, maps the frame onto it by the
        /// size ratio, and raises CutImageEvent with the cropped pixels.
        /// </summary>
        private void CutImage()
        {
            WriteableBitmap resBmp = this.bitSourceCpy;               //用于从Grid中获取的位图，这个是固定的，即合成的图片
            try
            {
                if (this.bitSource == null)
                    return;

                int drawPixelWidth = 0;
                int drawPixelHeight = 0;
                int offsetX = 0;
                int offsetY = 0;

                var draw = ImageArea.TransformToAncestor(MainGrid).Transform(new Point(0, 0));     // 裁剪框左上角的点的坐标

                // Example: MainGrid 400 by 300, copy 1600 by 1200, frame 200 by 200 at (100, 50)
                // gives an 800 by 800 pixel rectangle at (400, 200); the casts drop fractions.
                drawPixelWidth = (int)(ImageArea.ActualWidth * 1 / MainGrid.ActualWidth * resBmp.PixelWidth);
                drawPixelHeight = (int)(ImageArea.ActualHeight * 1 / MainGrid.ActualHeight * resBmp.PixelHeight);
                offsetX = (int)(draw.X * 1 / MainGrid.ActualWidth * resBmp.PixelWidth);
                offsetY = (int)(draw.Y * 1 / MainGrid.ActualHeight * resBmp.PixelHeight);

                // 偏移量：控件上的点距离控件左顶点的偏移量
                Int32Rect srcRect = new Int32Rect(offsetX, offsetY, drawPixelWidth, drawPixelHeight);

                // Row length in whole bytes; at 32 bits per pixel an 800-pixel row takes 3200
                // bytes.
                int nSourceStride = (resBmp.Format.BitsPerPixel * srcRect.Width + 7) / 8;
                byte[] pixels = new byte[srcRect.Height * nSourceStride];                           // 这里的 nSourceStride == 目标图片每行的字节数
                // A rectangle reaching past the copy's bounds, or a null copy, throws; the error
                // is logged and no event is raised.
                resBmp.CopyPixels(srcRect, pixels, nSourceStride, 0);

                // The Pbgra32 bytes are read as Bgr32, which has the same byte order, so each
                // pixel's fourth byte is ignored.
                var result = BitmapSource.Create(drawPixelWidth, drawPixelHeight, 96, 96,
                    PixelFormats.Bgr32, null, pixels, nSourceStride);

                CutImageEvent?.Invoke(result);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }

        /// <summary>
        /// 生成一份原始图片的副本
        /// </summary>
        /// <returns></returns>
        private WriteableBitmap CreateTmpBitmap()
        {
            // Stays null if any step fails; CutImage then throws and logs instead of cropping.
            WriteableBitmap writeableBitmap = null;
            try
            {
                //创建一个bitmap同等大小的渲染
                Rect srcRect = new Rect(0, 0, bitSource.PixelWidth, bitSource.PixelHeight);
                // Drawing at 96 DPI at the picture's pixel size makes one unit one pixel, so the
                // copy has exactly the picture's pixel dimensions.
                writeableBitmap = new WriteableBitmap((int)srcRect.Width, (int)srcRect.Height, 96, 96, PixelFormats.Pbgra32, null);
                //创建一个数组用于存储源数据图片数据
                byte[] pixels = new byte[(int)srcRect.Width * (int)srcRect.Height * 4];
                // Rendering through a visual and RenderTargetBitmap turns the source into Pbgra32
                // whatever its format.
                DrawingVisual drawingVisual = new DrawingVisual();
                DrawingContext context = drawingVisual.RenderOpen();
                //绘制bitmap;
                context.DrawImage(bitSource, srcRect);
                context.Close();
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)srcRect.Width, (int)srcRect.Height, 96, 96, PixelFormats.Pbgra32);
                renderTargetBitmap.Render(drawingVisual);
                //获取数据到pixels
                int stride = (renderTargetBitmap.PixelWidth * renderTargetBitmap.Format.BitsPerPixel + 7) / 8;
                // The buffer of width × height × 4 bytes equals stride × height because the format
                // has 32 bits per pixel.
                renderTargetBitmap.CopyPixels(pixels, stride, 0);
                //Freeze提高性能
                renderTargetBitmap.Freeze();
                //写入之前，必须锁定
                writeableBitmap.Lock();
                Int32Rect rect = new Int32Rect(0, 0, (int)srcRect.Width, (int)srcRect.Height);
                writeableBitmap.WritePixels(rect, pixels, stride, 0);
                writeableBitmap.AddDirtyRect(rect);
                writeableBitmap.Unlock();
            }
            catch (Exception ex)
            {
            }
            return writeableBitmap;
        }
    }
}
