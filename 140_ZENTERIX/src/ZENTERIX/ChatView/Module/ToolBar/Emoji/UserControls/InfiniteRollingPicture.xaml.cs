/*
 * Scrolls a strip of images horizontally without end. Start renders the image list once into a
 * frozen bitmap of alternating rows, a 100 ms timer advances a pixel offset, and OnRender tiles
 * that bitmap across the control, shifted by the offset. The bitmap is rebuilt only when the image
 * list differs from the last one, and Stop just pauses the timer, keeping the offset and the
 * bitmap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Timers;
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.UserControls
{
    /// <summary>
    /// InfiniteRollingPicture.xaml 的交互逻辑
    /// </summary>
    public partial class InfiniteRollingPicture : UserControl
    {
        /// <summary>
        /// System.Timers.Timer fires on a thread-pool thread, so OnTimer passes its work to the UI
        /// thread.
        /// </summary>
        private Timer _timer = new Timer(100);
        private int _totalOffset = 0;
        List<BitmapImage> _curImgsList;
        RenderTargetBitmap _wholeImage;

        public InfiniteRollingPicture()
        {
            InitializeComponent();

            _timer.Elapsed += OnTimer;
            _timer.AutoReset = true;
        }
        public void Start(List<BitmapImage> imgs, int rows, double height)
        {
            try
            {
                if(imgs?.Count > 0)
                {
                    // CompareImgsList returns true when the lists differ. Only image URIs are
                    // compared, so a call with the same images but different rows or height keeps
                    // the old bitmap and offset.
                    if(CompareImgsList(imgs))
                    {
                        _totalOffset = 0;
                        _wholeImage = GenerateWholeImage(imgs, rows, height);
                    }

                    // The list is recorded and scrolling started only if a bitmap exists, so a
                    // failed first build leaves the timer stopped.
                    if(_wholeImage != null)
                    {
                        _curImgsList = imgs;
                        _timer.Start();
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message, 2);
            }
        }
        public void Stop()
        {
            _timer.Stop();
        }
        private bool CompareImgsList(List<BitmapImage> imgs)
        {
            try
            {
                if(_curImgsList == null || _curImgsList.Count != imgs.Count)
                {
                    return true;
                }

                for (int i = 0; i < imgs.Count; i++)
                {
                    if (_curImgsList[i].UriSource != imgs[i].UriSource)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch { }

            // Any exception while comparing counts as a difference and forces a rebuild.
            return true;
        }
        void OnTimer(object sender, EventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Moving 4 pixels on each 100 ms tick gives about 40 pixels per second; the
                    // reset below keeps the counter from overflowing.
                    _totalOffset = _totalOffset + 4;

                    if (_totalOffset >= int.MaxValue - 8)
                    {
                        _totalOffset = 0;
                    }

                    InvalidateVisual();
                }
                catch
                {

                }
            });
        }
        private RenderTargetBitmap GenerateWholeImage(List<BitmapImage> imgs, int rows, double imgHeight)
        {
            try
            {
                if(imgs?.Count <= 0)
                {
                    return null;
                }
                double totalWidth = 0;
                // Each row takes the truncated image height plus a 4-pixel gap, so 2 rows at
                // height 50 give 108.
                var totalHeight = ((int)imgHeight + 4) * rows;
                var visual = new DrawingVisual();
                var context = visual.RenderOpen();
                double y = 0;
                Rect imgBound;

                for (int i = 0; i < rows; i++)
                {
                    double x = 0;

                    // Even rows draw the images in list order, and odd rows draw them in reverse.
                    if(i % 2 == 0)
                    {
                        for (int j = 0; j < imgs.Count; j++)
                        {
                            // Each image is scaled to the row height with its aspect ratio kept
                            // and followed by 8 pixels; a 200x100 image at height 50 is 100 wide
                            // and moves x to 108.
                            double imgWidth = imgs[j].PixelWidth * (imgHeight / imgs[j].PixelHeight);

                            imgBound = new Rect(x, y, imgWidth, imgHeight);

                            if (imgs[j] != null)
                            {
                                context.DrawImage(imgs[j], imgBound);
                                x += imgWidth + 8;
                            }
                        }
                    }
                    else
                    {
                        for (int k = imgs.Count-1; k >= 0; k--)
                        {
                            double imgWidth = imgs[k].PixelWidth * (imgHeight / imgs[k].PixelHeight);

                            imgBound = new Rect(x, y, imgWidth, imgHeight);

                            if (imgs[k] != null)
                            {
                                context.DrawImage(imgs[k], imgBound);
                                x += imgWidth + 8;
                            }
                        }
                    }

                    // The bitmap is as wide as the widest row including its trailing gap, which
                    // keeps the spacing even where one tile meets the next.
                    if (totalWidth < x)
                    {
                        totalWidth = x;
                    }
                    
                    y += imgHeight + 4;
                }

                context.Close();
                context = null;
                var rtb = new RenderTargetBitmap((int)totalWidth, (int)totalHeight, 96, 96, PixelFormats.Pbgra32);
                rtb.Render(visual);
                rtb.Freeze();

                return rtb;
            }
            catch (Exception)
            { }

            return null;
        }
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);

                if (_wholeImage == null)
                {
                    return;
                }

                var borderBound = new Rect(0, 0, ActualWidth, ActualHeight);

                var borderClip = new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
                // Clipping to the control's bounds hides the parts of tiles that overhang,
                // including rows taller than the control.
                dc.PushClip(borderClip);

                Rect imgBound = new Rect(0, 0, _wholeImage.Width, _wholeImage.Height);
                // The first tile starts at minus the offset modulo the strip width, so a width of
                // 166 with an offset of 200 starts it at -34. Further tiles follow every 166 units
                // until they pass the control's right edge, up to 100 draws.
                int tempOffet = -(_totalOffset % (int)imgBound.Width);

                int safeCounter = 0;
                do
                {
                    imgBound.X = tempOffet;

                    dc.DrawImage(_wholeImage, imgBound);

                    tempOffet += (int)imgBound.Width;

                    safeCounter++;
                }
                while ((tempOffet < (int)borderBound.Width) && (safeCounter < 100));

                dc.Pop();
            }
            catch (Exception)
            {
                
            }
        }
    }
}
