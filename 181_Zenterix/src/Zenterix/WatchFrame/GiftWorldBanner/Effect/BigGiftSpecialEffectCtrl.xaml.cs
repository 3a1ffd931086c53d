/*
 * Plays one big-gift effect: sender name and avatar, a frame-by-frame background animation, and an
 * optional "X<number>" combo badge. Callers must set the item with UpdateBigEffectItem, then call
 * InitItemLayout, which records the finish callback and the frame count, and then BeginAnimation,
 * which starts a 70 ms timer. Each timer tick only requests a redraw on the UI thread. The frame
 * actually advances in OnRender, and once the frames run out the timer either replays the
 * animation or stops and calls the finish callback. UpdateCombo changes the combo number of the
 * item that is playing and can extend it by one more replay.
 */
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.GiftWorldBanner.Effect
{
    /// <summary>
    /// BigGiftSpecialEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BigGiftSpecialEffectCtrl : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Timer interval in milliseconds; one background frame is drawn per redraw, so this sets
        /// the playback speed.
        /// </summary>
        public const int _timeTick = 70;
        /// <summary>
        /// Number of frames the combo badge takes to shrink to its final size. It is also part of
        /// the replay threshold in UpdateCombo.
        /// </summary>
        private static int kComboFrameCount = 6;

        private BigGiftSepicalEffectItem _currentPlayItem = null;
        private System.Timers.Timer _timer = null;
        /// <summary>
        /// Called once the item ends, or at once when BeginAnimation runs with no item. The effect
        /// layout uses it to start the next effect.
        /// </summary>
        private Action _animFinsihCallBack = null;

        //Combo cartoon
        BitmapImage _multiplyBimapImage = new BitmapImage();
        /// <summary>
        /// Digit glyph images keyed by 0–9. They are loaded once and shared by every item this
        /// control plays.
        /// </summary>
        Dictionary<int, BitmapImage> _numBitmapCache = new Dictionary<int, BitmapImage>();

        public BigGiftSpecialEffectCtrl()
        {
            InitializeComponent();
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why OnTimer
            // dispatches its work to the UI thread.
            _timer = new System.Timers.Timer(_timeTick);
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimer);
            _timer.AutoReset = true;
            _timer.Enabled = false;
            _multiplyBimapImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/Combo/" + "X" + ".png"));
        }
        /// <summary>
        /// Records the finish callback and sets the item's frame count to the number of cached
        /// frames. Returns this control, or null on an exception, and the layout treats null as an
        /// immediately finished item.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                _animFinsihCallBack = callBack;
                if (_currentPlayItem != null)
                {
                    List<BitmapImage> vAimgs = BigGiftResMgr.Instance().GetPropertyBigGiftBkImage(_currentPlayItem.iPropId, _currentPlayItem.bIsGod);
                    if (vAimgs != null)
                    {
                        _currentPlayItem.iFrameCount = vAimgs.Count;
                    }
                }
                return this;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 开启动画
        /// </summary>
        /// <returns></returns>
        public bool BeginAnimation()
        {
            // With an item set, this fills in the name, sender and avatar and starts the timer.
            // Without one, it stops the timer and reports the item as finished right away. Returns
            // false only if an exception escapes.
            try
            {
                if (_currentPlayItem != null)
                {
                    this.tbGiftName.Text = this._currentPlayItem.sPropName;
                    this.tbSender.Text = this._currentPlayItem.sNick;
                    try
                    {
                        // An avatar string that is not a valid absolute URI throws here, and the
                        // avatar is cleared instead of the whole effect being aborted.
                        imgAvatar.Source = new BitmapImage(new Uri(this._currentPlayItem.sAvatar));
                    }
                    catch
                    {
                        imgAvatar.Source = null;
                    }
                    // Only levels 1–6 get a frame. For god items GetAvatarBorderImage picks the
                    // same "chaoshen" frame whatever the level.
                    if (_currentPlayItem.iNobleLevel >= 1 && _currentPlayItem.iNobleLevel <= 6)
                    {
                        //设置贵族头像框
                        imgAvatarBorder.Visibility = Visibility.Visible;
                        string border = GetAvatarBorderImage(_currentPlayItem.iNobleLevel, _currentPlayItem.bIsGod);
                        imgAvatarBorder.Source = new BitmapImage(new Uri(border));
                    }
                    else
                    {
                        imgAvatarBorder.Visibility = Visibility.Collapsed;
                    }
                    if (!_timer.Enabled)
                    {
                        this._timer.Start();
                    }
                }
                else
                {
                    if (_timer.Enabled)
                    {
                        _timer.Stop();
                    }
                    if (_animFinsihCallBack != null)
                    {
                        _animFinsihCallBack();
                    }
                }
                return true;
            }
            catch
            {

            }
            return false;
        }


        /// <summary>
        /// Returns a pack URI for Resources/BigGiftEffect/AvatarBorder/{level}.png, with level
        /// replaced by "chaoshen" for god items.
        /// </summary>
        private string GetAvatarBorderImage(int iLevel, bool bIsGod)
        {

            try
            {
                string level = iLevel.ToString();
                if (bIsGod)
                {
                    level = "chaoshen";
                }
                return "pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/BigGiftEffect/AvatarBorder/" + level + ".png";
            }
            catch
            {
            }
            return "";
        }

        private void OnTimer(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The end-of-animation check and the redraw request run on the UI thread, so they
                // never race OnRender, which changes iFrameIndex.
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    // iFrameIndex only grows inside _DoBigGiftEffect, so this becomes true once
                    // every frame has been drawn. A pending replay rewinds to frame 0 a single
                    // time, because the flag is cleared.
                    if (_currentPlayItem != null && _currentPlayItem.iFrameIndex >= _currentPlayItem.iFrameCount)
                    {
                        if (_currentPlayItem.bNeedReplay)
                        {
                            _currentPlayItem.bNeedReplay = false;
                            _currentPlayItem.iFrameIndex = 0;
                        }
                        else
                        {
                            _timer.Stop();
                            _currentPlayItem = null;
                            if (_animFinsihCallBack != null)
                            {
                                _animFinsihCallBack();
                            }
                        }
                    }
                    //这里认为背景大图动画结束即可认为该动画结束，发送礼物连击不能被重置。
                    this.InvalidateVisual();
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only stores the item. InitItemLayout and BeginAnimation must run afterwards for it to be
        /// shown.
        /// </summary>
        public void UpdateBigEffectItem(BigGiftSepicalEffectItem item)
        {
            try
            {
                _currentPlayItem = item;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies only when the item playing has the same user and gift. It restarts the badge
        /// shrink and drops the cached badge so the new number is drawn on the next frame. Returns
        /// false when nothing is playing or the ids differ.
        /// </summary>
        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount)
        {
            try
            {
                if (_currentPlayItem == null)
                {
                    return false;
                }
                if (_currentPlayItem.lUserId == lUserid && _currentPlayItem.iPropId == iPropId)
                {
                    _currentPlayItem.iComboCount = iComboCount;
                    _currentPlayItem.iComboFrameIndex = 0;
                    _currentPlayItem.numComboBitmap = null;
                    _currentPlayItem.iNumImgCount = 0;
                    // Asks for a replay when 18 or fewer frames are left. Example: with 40 frames
                    // at index 25, 15 remain, so the animation plays from frame 0 once more after
                    // it ends.
                    if (_currentPlayItem.iFrameCount - _currentPlayItem.iFrameIndex <= kComboFrameCount + 12)
                    {
                        _currentPlayItem.bNeedReplay = true;
                    }
                    return true;
                }
            }
            catch
            {

            }
            return false;
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);
                if (_currentPlayItem != null)
                {
                    _DoBigGiftEffect(dc);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Draws the current background frame and then moves to the next one, so each render uses
        /// up one frame. Frames are fetched from BigGiftResMgr on every render and come from its
        /// cache after the first load.
        /// </summary>
        private void _DoBigGiftEffect(DrawingContext dc)
        {
            try
            {
                if (_currentPlayItem == null)
                {
                    return;
                }
                List<BitmapImage> vAimgs = BigGiftResMgr.Instance().GetPropertyBigGiftBkImage(_currentPlayItem.iPropId, _currentPlayItem.bIsGod);
                if (vAimgs == null)
                {
                    return;
                }
                if (_currentPlayItem.iFrameIndex >= vAimgs.Count)
                {
                    return;
                }
                // A fixed 340×181 area whose bottom edge sits 30 units above the bottom of the
                // control (211 − 181).
                System.Windows.Rect xRect = new Rect(0, this.ActualHeight - 211, (double)340, (double)181);
                dc.DrawImage(vAimgs[_currentPlayItem.iFrameIndex], xRect);
                _currentPlayItem.iFrameIndex += 1;
                _DoComboCartoon(dc);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the badge only for combos above 1. The badge bitmap is built once per combo value
        /// and reused on later frames until UpdateCombo clears it.
        /// </summary>
        private void _DoComboCartoon(DrawingContext dc)
        {
            if (_currentPlayItem.iComboCount <= 1)
            {
                return;
            }
            try
            {
                int comboCount = _currentPlayItem.iComboCount;
                if (_currentPlayItem.numComboBitmap == null)
                {
                    List<BitmapImage> numBitmpList = new List<BitmapImage>();
                    numBitmpList.Add(_multiplyBimapImage);
                    // Counts above 999 are clamped, so at most three digits follow the "X".
                    // Example: 123 gives X,1,2,3; 45 gives X,4,5; 7 gives X,7.
                    if (comboCount >= 100)
                    {
                        if (comboCount > 999)
                        {
                            comboCount = 999;
                        }
                        numBitmpList.Add(_GetBitmapCacheByNum(comboCount / 100));
                        numBitmpList.Add(_GetBitmapCacheByNum((comboCount % 100) / 10));
                        numBitmpList.Add(_GetBitmapCacheByNum(comboCount % 10));
                    }
                    else if (comboCount >= 10)
                    {
                        numBitmpList.Add(_GetBitmapCacheByNum(comboCount / 10));
                        numBitmpList.Add(_GetBitmapCacheByNum(comboCount % 10));
                    }
                    else
                    {
                        numBitmpList.Add(_GetBitmapCacheByNum(comboCount % 10));
                    }
                    _currentPlayItem.numComboBitmap = _CreateComboBitmap(numBitmpList);
                    // The glyph count, "X" included, sets the width of the area the badge is drawn
                    // into.
                    _currentPlayItem.iNumImgCount =  numBitmpList.Count;
                }

                System.Windows.Rect dstRect = _GetComboDrawRect(_currentPlayItem.iNumImgCount, _currentPlayItem.iComboFrameIndex);
                dc.DrawImage(_currentPlayItem.numComboBitmap, dstRect);
                _currentPlayItem.iComboFrameIndex++;
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取缓存的数字图片
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private BitmapImage _GetBitmapCacheByNum(int num)
        {
            // Clamps the digit to 0–9 so each value maps to an existing Combo resource image.
            num = num > 9 ? 9 : num;
            num = num < 0 ? 0 : num;
            BitmapImage bitmap = null;
            if (_numBitmapCache.ContainsKey(num))
            {
                bitmap = _numBitmapCache[num];
            }
            else
            {
                System.Windows.Media.Imaging.BitmapImage newBitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/Combo/" + num.ToString() + ".png"));
                _numBitmapCache.Add(num, newBitmap);
                bitmap = newBitmap;
            }
            return bitmap;
        }

        /// <summary>
        /// 获取当前播放的连击倍数缓存文件
        /// 在这里缓存是指：不计入每次重复的计算，缓存每次需要渲染的图片文件，避免每贞都计算数字，xx倍等
        /// 当连击每次发生变化时，该缓存都会清空。
        /// </summary>
        /// <returns></returns>
        private WriteableBitmap _CreateComboBitmap(List<BitmapImage> numBitmpList)
        {
            // The canvas width is the first glyph's width times the number of glyphs. The glyphs
            // are placed left to right at their own widths, rendered at 96 DPI in Pbgra32, and
            // copied into a WriteableBitmap. On an exception, whatever bitmap exists by then is
            // returned, which can be null.
            if (numBitmpList.Count==0)
            {
                return null;
            }
            WriteableBitmap vBitmap = null;
            try
            {
                Rect comboRect = new Rect(0, 0, numBitmpList.ElementAt(0).Width * numBitmpList.Count, numBitmpList.ElementAt(0).Height);
                vBitmap = new WriteableBitmap((int)comboRect.Width, (int)comboRect.Height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32, null);
                byte[] comboBitmapBuf = new byte[(int)comboRect.Width * (int)comboRect.Height * 4];
                DrawingVisual drawingVisual = new DrawingVisual();
                System.Windows.Media.DrawingContext dc = drawingVisual.RenderOpen();
                double xOffset = 0;
                for (int i = 0; i < numBitmpList.Count; i++)
                {
                    Rect rect = new Rect(xOffset, 0, numBitmpList.ElementAt(i).Width, numBitmpList.ElementAt(i).Height);
                    dc.DrawImage(numBitmpList.ElementAt(i), rect);
                    xOffset += numBitmpList.ElementAt(i).Width;
                }
                dc.Close();
                dc = null;
                RenderTargetBitmap rtb = new RenderTargetBitmap((int)comboRect.Width, (int)comboRect.Height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
                rtb.Render(drawingVisual);
                // Pbgra32 has 32 bits per pixel, so the stride comes to width × 4 bytes and
                // matches the buffer size allocated above.
                int stride = (rtb.PixelWidth * rtb.Format.BitsPerPixel + 7) / 8;
                rtb.CopyPixels(comboBitmapBuf, stride, 0);
                rtb.Freeze();

                vBitmap.Lock();
                Int32Rect dstRect = new Int32Rect(0, 0, (int)comboRect.Width, (int)comboRect.Height);
                vBitmap.WritePixels(dstRect, comboBitmapBuf, stride, 0);
                vBitmap.AddDirtyRect(dstRect);
                vBitmap.Unlock();
            }
            catch (Exception)
            {
            }
            return vBitmap;
        }




        /// <summary>
        /// Shrinks the badge over the first six combo frames and then keeps it fixed. Glyph height
        /// goes from 35 to 22 units (35 − 13/6 × frame) and the rectangle height is that value ×
        /// 38/29. At frame 0 the rectangle is 35 per glyph wide, 45.86 high, at X 240. At frame 6
        /// and later it is 22 per glyph wide, 28.83 high, moved 13 right and about 8.52 down from
        /// ActualHeight − 140.
        /// </summary>
        private System.Windows.Rect _GetComboDrawRect(int count, int iFrame)
        {
            double frameScale = (double)13 / kComboFrameCount;
            double scale = (double)iFrame;
            scale = scale > kComboFrameCount ? kComboFrameCount : scale;
            scale = scale < 0 ? 0 : scale;

            double targetfontheight = 35;
            double targetfontwidth = targetfontheight * 38 / 29;

            double defaultfontheight = 35;
            double defaultfontwidth = targetfontheight;

            double tempfontheight = defaultfontheight;
            double tempfontwidth = defaultfontwidth;
            double xoffset = 0;
            double yoffset = 0;

            double yy = this.ActualHeight - 140;
            defaultfontheight = targetfontheight - frameScale * scale;
            tempfontheight = defaultfontheight;
    
            tempfontheight = defaultfontheight;
            tempfontwidth = tempfontheight * 38 / 29;
            xoffset = targetfontheight - defaultfontheight;
            yoffset = (targetfontwidth - tempfontwidth) / 2;
            return new System.Windows.Rect() { X = 240 + xoffset, Y = yy + yoffset, Width = defaultfontheight * count, Height = defaultfontheight * 38 / 29 };
        }

        /// <summary>
        /// Stops playback without calling the finish callback; the redraw makes OnRender draw
        /// nothing because there is no item.
        /// </summary>
        public void Clear()
        {
            _timer.Stop();
            _currentPlayItem = null;
            this.InvalidateVisual();
        }
    }




}
