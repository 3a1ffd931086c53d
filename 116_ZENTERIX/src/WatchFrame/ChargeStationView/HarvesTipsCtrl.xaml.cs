/*
 * Shows a short tip text on a framed background as a timed animation. ShowHavestText renders the
 * text into a cached bitmap and starts a 30 ms System.Timers timer. Each tick is marshalled to the
 * UI thread, advances the frame counter and repaints, and OnRender draws the cached bitmap with an
 * opacity and offset chosen from the frame's stage. The timer stops once the counter reaches the
 * final stage, and the Loaded handler registers the control with the shared view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Timers;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.ChargeStationView.ViewModel;

namespace Zenterix.WatchFrame.ChargeStationView {
    /// <summary>
    /// HarvesTipsCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class HarvesTipsCtrl : UserControl {
        private string _tips = "";
        private Typeface _typeface = new Typeface("微软雅黑");

        /// <summary>
        /// System.Timers raises Elapsed on a pool thread, so OnTimer posts its work to the UI
        /// dispatcher before touching the counter or the visual.
        /// </summary>
        private Timer _timer = new Timer(30);
        private const int iFrameEnter = 5;
        private const int iFrameStay = 30;
        private const int iFrameLeave = 10;
        private int _iFrameCount = 0;
        public const double _emSize = 14;
        public Size _frameBkSize;

        private BitmapImage _frameBk;
        private WriteableBitmap _bitmapCache;
        
        public HarvesTipsCtrl() {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(PanelLayout_Loaded);
            try {
                // If the background image fails to load, the exception is swallowed before the
                // timer handler is attached, so the counter never advances; the image size also
                // fixes the size of the cached bitmap and of the draw rectangle.
                _frameBk = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.ChargeStationView;Component/Resources/normal/tipsFrameBk.png"));

                _timer.Elapsed += OnTimer;
                _timer.AutoReset = true;

                _frameBkSize.Width = _frameBk.Width;
                _frameBkSize.Height = _frameBk.Height;

            } catch (Exception ex) {
            }
        }

        private void PanelLayout_Loaded(object sender, RoutedEventArgs e) {
            try {
                // Hands this instance to the singleton view model so code holding the view model
                // can reach it.
                ChargeStationViewModel.Instance()._harvesTipsCtrl = this;
            } catch {
            }
        }


        public int GetFrameStage(int iFrameIndex) {
            try {
                // Indices 0 to 5 are stage 0 (entering), 6 to 30 are stage 1 (staying), and
                // anything above 30 is stage 3, which stops the timer and suppresses drawing.
                if (iFrameIndex >= 0 && iFrameIndex <= iFrameEnter)
                    return 0;
                else if (iFrameIndex <= iFrameStay)
                    return 1;
                else if (iFrameIndex <= iFrameLeave)
                    return 2;
                else
                    return 3;
            } catch{
            }

            return 3;
        }

        public void ShowHavestText(string tips) {
            DispatcherHelper.CheckBeginInvokeOnUI(() => {
                try {
                    // Resetting to frame 0 replays the entrance even while a previous tip is still
                    // showing; the timer is started only when it is not already running, so
                    // repeated calls do not add extra ticks.
                    _iFrameCount = 0;
                    _tips = tips;

                    _bitmapCache = CreateBulletBitmap();

                    this.InvalidateVisual();
                    if (!_timer.Enabled) {
                        _timer.Start();
                    }
                } catch{
                }
            });
        }

        /// <summary>
        /// 定时器事件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public void OnTimer(object source, ElapsedEventArgs e) {
            try {
                DispatcherHelper.CheckBeginInvokeOnUI(() => {
                    try {
                        _iFrameCount++;
                        this.InvalidateVisual();

                        // At 30 ms per tick the count reaches 31 after about 0.93 s; that tick
                        // stops the timer, and OnRender draws nothing from then on.
                        if (GetFrameStage(_iFrameCount) == 3) {
                            _timer.Stop();
                        }
                    } catch(Exception ex) {

                    }
                });
            } catch (Exception ex) {
            }
        }

        private WriteableBitmap CreateBulletBitmap() {
            WriteableBitmap outMap = null;
            try {
                Rect rc = new Rect(0, 0, _frameBk.Width,  _frameBk.Height);
                outMap = new WriteableBitmap(
                (int)rc.Width,
                (int)rc.Height,
                96, 96,
                PixelFormats.Pbgra32, null);
                byte[] pixels = new byte[(int)rc.Width * (int)rc.Height * 4];

                DrawingVisual dv = new DrawingVisual();
                DrawingContext drawingCtx = dv.RenderOpen();

                //背景边框
                drawingCtx.DrawImage(_frameBk, rc);

                // 埴充字体
                SolidColorBrush brush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)) {
                    Opacity = 1
                };
                FormattedText ft = new FormattedText(_tips, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, _emSize, brush);
                int ihorizontalPos = 0;
                // Text narrower than the frame is centred, so a 120-pixel text in a 200-pixel
                // frame starts at x 40; wider text starts at x 0 and is cut off at the bitmap
                // edge. The top is fixed at y 6.
                if (ft.WidthIncludingTrailingWhitespace < _frameBk.Width) {
                    ihorizontalPos = (int)(_frameBk.Width - ft.WidthIncludingTrailingWhitespace)/2;
                }
                Point pt = new Point(ihorizontalPos, 6);
                drawingCtx.DrawText(ft, pt);

                drawingCtx.Close();

                RenderTargetBitmap rtb = new RenderTargetBitmap((int)rc.Width,                                	// Width
                                                                (int)rc.Height,                               	// Height
                                                                96,                                             // DpiX
                                                                96,                                             // DpiY
                                                                PixelFormats.Pbgra32);                          // PixelFormat
                rtb.Render(dv);
                // With 4 bytes per pixel the stride is the frame width times 4, matching the pixel
                // buffer.
                int stride = (rtb.PixelWidth * rtb.Format.BitsPerPixel + 7) / 8;
                rtb.CopyPixels(pixels, stride, 0);
                rtb.Freeze();

                outMap.Lock();
                Int32Rect rect = new Int32Rect(0, 0, (int)rc.Width, (int)rc.Height);
                outMap.WritePixels(rect, pixels, stride, 0);
                outMap.AddDirtyRect(rect);
                outMap.Unlock();
            } catch (Exception ex) {
            }
            return outMap;
        }

        private Point GetFramePoint(int iFrameIndex) {
            try {
                if (GetFrameStage(iFrameIndex)  == 0 )
                    return new Point(0, (iFrameEnter-iFrameIndex) * 2);
                return new Point(0, 0);
            } catch (Exception ex) {
            }

            return new Point(0, 0);
        }

        private double GetFrameAlpha(int iFrameIndex) {
            try {
                switch (GetFrameStage(iFrameIndex)) {
                    case 0:
                        // Entry opacity rises from 60/255 (about 0.24) at frame 0 to 155/255
                        // (about 0.61) at frame 5; stage 1 falls through to full opacity.
                        return (60 + 19 * iFrameIndex) / 255d;
                    case 2:
                        return 25 * (iFrameLeave - iFrameIndex) / 255d;
                }
            } catch (Exception ex) {
            }

            return 1f;
        }



        protected override void OnRender(DrawingContext dc) {
            try {
                base.OnRender(dc);

                // Nothing is drawn once the animation has ended; otherwise the opacity is pushed
                // around the single DrawImage and popped so it does not carry over to later
                // drawing.
                if (GetFrameStage(_iFrameCount) == 3)
                    return;

                dc.PushOpacity(GetFrameAlpha(_iFrameCount));                     //透明通道
                dc.DrawImage(_bitmapCache, new Rect(GetFramePoint(_iFrameCount),  _frameBkSize));
                dc.Pop();
            } catch (Exception ex) {
            }
        }
    }
}
