/*
 * Shows a short tip banner drawn over a background image: it slides and fades in, holds, then
 * fades out. ShowHavestText renders the text and background once into a cached bitmap and starts a
 * 30 ms timer. Each tick is marshalled to the UI thread, where it advances a frame counter and
 * invalidates the control. OnRender maps the counter to a stage through GetFrameStage and draws
 * the cache with that frame's offset and opacity, until the last stage stops the timer and drawing
 * ends. Once loaded, the control registers itself on the SubscribeViewModel singleton.
 */
using GalaSoft.MvvmLight.Threading;
using Zenterix.Subscribe.ViewModel;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.Subscribe.Layout
{
    /// <summary>
    /// 预约更新提示框
    /// </summary>
    public partial class UpdateTipsCtrl : UserControl
    {

        #region const value
        /// <summary>
        /// Frame boundaries: frames 0–10 enter, 11–45 stay and 46–55 leave, and from 56 on nothing
        /// is drawn. At 30 ms per tick the whole tip lasts about 1.7 s.
        /// </summary>
        private const int iFrameEnter = 10; //入场动画
        private const int iFrameStay = 45; //停留动画
        private const int iFrameLeave = 55; //离开动画
        /// <summary>
        /// Current frame, reset by ShowHavestText and advanced only on the UI thread by OnTimer.
        /// </summary>
        int _iFrameCount = 0;
        public const double _emSize = 16; //字体大小
        /// <summary>
        /// 背景图大小
        /// </summary>
        public Size _frameBkSize;
        string _tips = ""; //内容
        Typeface _typeface = new Typeface("微软雅黑");
        BitmapImage _frameBk = null; //背景图
        WriteableBitmap _bitmapCache = null;//缓存
        /// <summary>
        /// Elapsed fires on a thread-pool thread, which is why OnTimer dispatches its work to the
        /// UI.
        /// </summary>
        Timer _timer = new Timer(30);
        #endregion

        #region code
        public UpdateTipsCtrl()
        {
            InitializeComponent();
            this.Loaded += PanelLayout_Loaded;
            try
            {
                string strImageUrl = string.Format("pack://application:,,,/Zenterix.Subscribe;Component/Resources/updateTipsFrameBk.png"); //背景图
                _frameBk = new BitmapImage(new Uri(strImageUrl));
                _timer.Elapsed += OnTimer;
                _timer.AutoReset = true;
                // Stored for OnRender's destination rectangle, so the banner is drawn at the
                // background image's own size.
                _frameBkSize.Width = _frameBk.Width;
                _frameBkSize.Height = _frameBk.Height;
            }
            catch (Exception)
            {
            }
        }

        private void PanelLayout_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Publishes this instance on the view-model singleton once the control has loaded.
                SubscribeViewModel.Instance().updateTipsCtrl = this;
            }
            catch (Exception)
            {
            }
        }

        public int GetFrameStage(int iFrameIndex)
        {
            try
            {
                if (iFrameIndex >= 0 && iFrameIndex <= iFrameEnter)
                {
                    return 0;
                }
                if (iFrameIndex <= iFrameStay)
                {
                    return 1;
                }
                if (iFrameIndex <= iFrameLeave)
                {
                    return 2;
                }
                return 3;
            }
            catch (Exception)
            {
            }
            return 3;
        }

        public void ShowHavestText(string tips)
        {
            try
            {

                // Restarting from frame 0 means that a call during a running animation replays the
                // entrance with the new text.
                _iFrameCount = 0;
                _tips = tips;
                _bitmapCache = CreateBulletBitmap();
                this.InvalidateVisual();

                if (!_timer.Enabled)
                {
                    _timer.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        public void OnTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                // Changes to the control and the counter must happen on the UI thread, so the tick
                // body is queued there.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        _iFrameCount++;
                        this.InvalidateVisual();
                        // The timer stops at stage 3 after the invalidate, so the final render
                        // draws nothing and clears the banner.
                        if (GetFrameStage(_iFrameCount) == 3)
                        {
                            _timer.Stop();
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        private WriteableBitmap CreateBulletBitmap()
        {
            // If any step throws, the catch returns whatever was assigned here, which may be null.
            WriteableBitmap mapWriteableBitmap = null;
            try
            {
                Rect rect = new Rect(0, 0, _frameBk.Width, _frameBk.Height); //这里会取图像大小
                mapWriteableBitmap = new WriteableBitmap(
                    (int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32, null);

                // Pbgra32 uses 4 bytes per pixel, so a 300×40 background needs 48,000 bytes.
                byte[] pixels = new byte[(int)rect.Width * (int)rect.Height * 4];

                DrawingVisual visual = new DrawingVisual();
                DrawingContext context = visual.RenderOpen();

                context.DrawImage(_frameBk, rect);

                SolidColorBrush solidFont = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));

                FormattedText formatText = new FormattedText(
                    _tips,
                    System.Globalization.CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    _typeface,
                    _emSize,
                    solidFont);

                int offX = 0;
                if (formatText.WidthIncludingTrailingWhitespace < _frameBk.Width)
                {
                    // Centres the text across the background: a 300-wide background and 120-wide
                    // text give offX = 90. Text wider than the background starts at x = 0.
                    offX = (int)(_frameBk.Width - formatText.WidthIncludingTrailingWhitespace) / 2;
                }
                Point pText = new Point(offX, 15);

                context.DrawText(formatText, pText);
                context.Close();
                RenderTargetBitmap bitmap = new RenderTargetBitmap(
                    (int)rect.Width,
                    (int)rect.Height,
                    96,
                    96,
                    PixelFormats.Pbgra32);
                bitmap.Render(visual);

                // Bytes per row, rounded up to whole bytes. With 32 bits per pixel this is width ×
                // 4, e.g. 1,200 for 300 pixels.
                int stride = (bitmap.PixelWidth * bitmap.Format.BitsPerPixel + 7) / 8;

                bitmap.CopyPixels(pixels, stride, 0);

                bitmap.Freeze();

                // Copies the rendered pixels into the WriteableBitmap, and AddDirtyRect marks the
                // whole area as changed before Unlock.
                mapWriteableBitmap.Lock();
                Int32Rect rectCache = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                mapWriteableBitmap.WritePixels(rectCache, pixels, stride, 0);
                mapWriteableBitmap.AddDirtyRect(rectCache);
                mapWriteableBitmap.Unlock();
            }
            catch (Exception)
            {
            }
            return mapWriteableBitmap;
        }

        private Point GetFramePoint(int iFrameIndex)
        {
            try
            {
                int nStage = GetFrameStage(iFrameIndex);
                if (nStage == 0)
                {
                    // The banner slides upward during entry: frame 0 sits 20 px down, frame 5 at
                    // 10 px and frame 10 at 0.
                    return new Point(0, (iFrameEnter - iFrameIndex) * 2);
                }
                return new Point(0, 0);
            }
            catch (Exception)
            {
            }
            return new Point(0, 0);
        }

        private double GetFrameAlpha(int iFrameIndex)
        {
            try
            {
                int nStage = GetFrameStage(iFrameIndex);
                switch (nStage)
                {
                    case 0:
                        {
                            // Fades in from 60/255 ≈ 0.24 at frame 0 to 250/255 ≈ 0.98 at frame
                            // 10.
                            double tmp = 60 + 19 * (iFrameIndex);
                            return tmp / 255;
                        }
                    case 2:
                        {
                            // Fades out from 225/255 ≈ 0.88 at frame 46 to 0 at frame 55.
                            double tmp = 25 * (iFrameLeave - iFrameIndex);
                            return tmp / 255;
                        }
                    default:
                        break;
                }
                return 1.0f;
            }
            catch (Exception)
            {
            }
            return 1.0f;
        }
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);
                int nStage = GetFrameStage(_iFrameCount);
                // Past frame 55 nothing is drawn, which leaves the control blank until the next
                // tip.
                if (nStage == 3)
                {
                    return;
                }

                Point p = GetFramePoint(_iFrameCount);
                // PushOpacity applies the frame alpha to this one draw, and Pop restores the
                // previous opacity.
                dc.PushOpacity(GetFrameAlpha(_iFrameCount));
                dc.DrawImage(_bitmapCache, new Rect(p, _frameBkSize));
                dc.Pop();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
