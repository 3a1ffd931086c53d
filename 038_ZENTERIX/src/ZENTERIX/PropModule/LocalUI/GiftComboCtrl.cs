/*
 * Draws an animated combo counter, a multiply sign followed by up to three digits, near the
 * top-left of a Decorator. UpdateCombo sets the count and starts a 70 ms System.Timers.Timer. Each
 * tick, while the control is visible, posts to the UI thread to advance the frame index and
 * redraw, and the timer stops once five frames have passed. OnRender builds the sign-and-digit
 * bitmap once per count from images supplied by GiftEffectResMgr. It then draws that bitmap with a
 * frame-dependent opacity and rectangle, so the number fades in while shrinking to its final size.
 */
using Zenterix.PropModule.Model;
using Zenterix.PropModule.Model.Effect;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using System.Timers;

namespace Zenterix.PropModule.LocalUI
{
    public class GiftComboCtrl : Decorator
    {        
        /// <summary>
        /// Number of animation frames. The timer stops once iComboFrameIndex reaches this value,
        /// and frame values beyond it are treated as final when drawing.
        /// </summary>
        private static int kComboFrameCount = 5;
        /// <summary>
        /// Elapsed runs on a thread-pool thread, so OnTimer reaches the control only through
        /// Helper.InvokeOnUIAsync.
        /// </summary>
        private Timer _timer;
        private BitmapImage _multiplyBimapImage = new BitmapImage();
        private Dictionary<int, BitmapImage> _numBitmapCache = new Dictionary<int, BitmapImage>();

        public int iComboCount { get; set; }
        public int iNumImgCount { get; set; }
        public int iComboFrameIndex { get; set; }
        public int iItemCount { get; set; }
        public int iItemGroup { get; set; }
        /// <summary>
        /// Cached bitmap for the current count. Setting it to null makes doComboCartoon rebuild it
        /// on the next render.
        /// </summary>
        public WriteableBitmap numComboBitmap;
        public const int _timeTick = 70;
        /// <summary>
        /// A copy of the visibility that OnTimer reads on the timer thread.
        /// </summary>
        public bool _isVisible = false;
        public GiftComboCtrl()
        {
            IsVisibleChanged += OnIsVisibleChanged;
            UseLayoutRounding = true;
            // The timer starts disabled; visibility changes and UpdateCombo start it.
            _timer = new Timer(70);
            _timer.Elapsed += OnTimer;            
            _timer.AutoReset = true;
            _timer.Enabled = false;
            _multiplyBimapImage = GiftEffectResMgr.Instance.GetMultiplyBitmapImage();
        }

        private BitmapImage getBitmapCacheByNum(int num)
        {
            return GiftEffectResMgr.Instance.GetBitmapCacheByNum(num);
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // e.NewValue is a boxed bool, so its text parses back to the same value.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    _isVisible = true;
                    // Becoming visible restarts ticks without resetting the frame index. A
                    // finished animation therefore gets one more tick, which stops the timer again
                    // at once.
                    _timer.Start();
                }
                else
                {
                    _isVisible = false;
                    _timer.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

       
        public void UpdateCombo(int iNewComboCount)
        {
            // Clearing the cached bitmap and the frame index restarts the animation from frame 0,
            // with a bitmap built for the new count.
            numComboBitmap = null;
            iComboCount = iNewComboCount;
            iComboFrameIndex = 0;
            iNumImgCount = 0;

            // A count of 0 stops the timer and redraws, which draws nothing because OnRender draws
            // only positive counts.
            if (iComboCount == 0)
            {
                if (_timer.Enabled)
                {
                    _isVisible = IsVisible;
                    _timer.Stop();
                }
                InvalidateVisual();
                return;
            }
            

            // If the control is hidden, the restarted timer's ticks return early until it becomes
            // visible.
            if (!_timer.Enabled)
            {
                _timer.Start();
            }
        }

        /// <summary>
        /// Clears the count and the cached bitmap without redrawing or touching the timer, so the
        /// screen changes only at the next render.
        /// </summary>
        public void Clean()
        {
            iComboCount = 0;
            numComboBitmap = null;
        }
        private void OnTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                // Hidden controls skip the UI call entirely, while the timer keeps running.
                if (!_isVisible)
                    return;
                Helper.InvokeOnUIAsync(() =>
                {
                    // Several posted callbacks can run before one of them stops the timer, so the
                    // index may pass kComboFrameCount. Past that value the opacity becomes 1.0 and
                    // the size stays clamped at the fifth frame.
                    iComboFrameIndex ++;
                    InvalidateVisual();
                    if (iComboFrameIndex >= kComboFrameCount && _timer.Enabled)
                    {
                        _timer.Stop();
                    }                    

                });

            }
            catch (Exception)
            {
            }
        }

        private double getOpacityByCombo(int iFrame)
        {
            if (iFrame > kComboFrameCount)
            {
                return 1.0;
            }

            // Computes (5 + 5/5) × frame / 10, which is 0.6 per frame: frame 0 is invisible and
            // frame 1 is 0.6. Values past kComboFrameCount return 1.0.
            return (5 + 5 / (double)kComboFrameCount) * iFrame / 10;
        }

        private WriteableBitmap CreateComboBitmap(List<BitmapImage> numBitmpList)
        {
            if (numBitmpList.Count ==0)
                return null;
            WriteableBitmap comboBitmap = null;
            try
            {
                // The canvas width is the first image's width times the image count, and its
                // height is the first image's height.
                Rect comboRect = new Rect(0, 0, numBitmpList.ElementAt(0).Width * numBitmpList.Count, numBitmpList.ElementAt(0).Height);
                comboBitmap = new WriteableBitmap((int)comboRect.Width, (int)comboRect.Height, 96, 96, PixelFormats.Pbgra32, null);
                byte[] pixels = new byte[(int)comboRect.Width * (int)comboRect.Height * 4];                
                var drawingVisual = new DrawingVisual();
                DrawingContext drawingContext = drawingVisual.RenderOpen();
                double x = 0;
                for (int i = 0; i < numBitmpList.Count; i++)
                {
                    Rect rect = new Rect(x, 0, numBitmpList.ElementAt(i).Width, numBitmpList.ElementAt(i).Height);
                    drawingContext.DrawImage(numBitmpList.ElementAt(i), rect);
                    // Each step advances by the image width minus an overlap: 2 after the multiply
                    // sign, 5 after a digit, and 10 after an image that is the same object
                    // getBitmapCacheByNum(1) returns. With 20-wide images, "×12" puts the 1 at x
                    // 18 and the 2 at x 28.
                    int bitshi = 2;
                    if (i>0)
                    {
                        bitshi = 5;
                        if (numBitmpList.ElementAt(i) == getBitmapCacheByNum(1))
                        {
                            bitshi = 10;
                        }
                    }
                    
                    x += numBitmpList.ElementAt(i).Width - bitshi;                    
                    

                }
                drawingContext.Close();
                drawingContext = null;

                // The drawing is rendered at 96 DPI in Pbgra32 (4 bytes per pixel), so the stride
                // is the pixel width × 4. The pixels are then written into the WriteableBitmap.
                var rtb = new RenderTargetBitmap((int)comboRect.Width, (int)comboRect.Height, 96, 96, PixelFormats.Pbgra32);
                rtb.Render(drawingVisual);
                int stride = rtb.PixelWidth * ((rtb.Format.BitsPerPixel + 7) / 8);
                rtb.CopyPixels(pixels, stride, 0);
                rtb.Freeze();

                comboBitmap.Lock();
                var sourceRect = new Int32Rect(0, 0, (int)comboRect.Width, (int)comboRect.Height);
                comboBitmap.WritePixels(sourceRect, pixels, stride, 0);
                comboBitmap.AddDirtyRect(sourceRect);
                comboBitmap.Unlock();

            }
            catch (Exception)
            {
            }

            // If anything fails, the exception is swallowed and the bitmap created so far, or
            // null, is returned.
            return comboBitmap;
        }

        private Rect getDrawRectByCombo(int x, int y, int count, int iFrame)
        {            
            double fWidth;

            
            // The glyph width shrinks by 13/5 = 2.6 per frame, from 35 to 22 at frame 5, keeping a
            // 29:38 width-to-height ratio. The rectangle moves right by the lost width and down by
            // half the lost height. At (20, 20), frame 0 gives x 20, y 14 and height about 45.9;
            // frame 5 gives x 33, y about 22.5 and height about 28.8.
            double fRaw = (13 / (double)kComboFrameCount);  //步长
            double fFrame = iFrame;

            fFrame = fFrame > kComboFrameCount ? kComboFrameCount : fFrame;
            fFrame = fFrame < 0.0 ? 0 : fFrame;

            fWidth = 35;

            double fFinWidthBase = fWidth;
            double fFinHeightBase = (double)fFinWidthBase * 38 / (double)29;

            double fFinWidth = fFinWidthBase;
            double fFinHeight = fFinHeightBase;
            double fBeginWidth = 0;
            double fBeginHeight = 0;
            fFinWidth = fFinWidthBase - fRaw * fFrame;
            fFinHeight = fFinWidth * 38 / (double)29;
            fBeginWidth = fFinWidthBase - fFinWidth;
            fBeginHeight = (fFinHeightBase - fFinHeight) / 2;
            return new Rect(x + fBeginWidth, y + (fBeginHeight)-6, fFinWidth * count, fFinWidth * 38 / (double)29);
        }
        private void doComboCartoon(DrawingContext dc)
        {
            // Counts of 0 and 1 draw nothing; only counts of 2 and above show a combo.
            if (iComboCount <= 1)
            {
                return;
            }

            int iComboCountCur = iComboCount;
           
            if (numComboBitmap == null)
            {
                List<BitmapImage> numBitmpList = new List<BitmapImage>();
                numBitmpList.Add(_multiplyBimapImage);

                if (iComboCountCur >= 100)
                {
                    // Counts above 999 show as 999. For example, 123 becomes ×, 1, 2, 3, and 1234
                    // becomes ×999.
                    if (iComboCountCur > 999)
                        iComboCountCur = 999;

                    numBitmpList.Add(getBitmapCacheByNum(iComboCountCur / 100));
                    numBitmpList.Add(getBitmapCacheByNum((iComboCountCur % 100) / 10));
                    numBitmpList.Add(getBitmapCacheByNum(iComboCountCur % 10));
                }
                else if (iComboCountCur >= 10)
                {
                    numBitmpList.Add(getBitmapCacheByNum(iComboCountCur / 10));
                    numBitmpList.Add(getBitmapCacheByNum(iComboCountCur % 10));
                }
                else
                {
                    numBitmpList.Add(getBitmapCacheByNum((iComboCountCur % 10)));
                }

                numComboBitmap = CreateComboBitmap(numBitmpList);
                
                // iNumImgCount keeps the image count so later renders can size the rectangle
                // without rebuilding the bitmap.
                iNumImgCount = numBitmpList.Count;
            }

            double dCurOpacity = getOpacityByCombo(iComboFrameIndex);
            dc.PushOpacity(dCurOpacity);

            Rect comboRect = getDrawRectByCombo(20, 20, iNumImgCount, iComboFrameIndex);

            dc.DrawImage(numComboBitmap, comboRect);
            dc.Pop();
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);

                if (iComboCount > 0)
                {
                    doComboCartoon(dc);
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
