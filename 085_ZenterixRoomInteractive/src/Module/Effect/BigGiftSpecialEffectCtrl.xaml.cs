/*
 * Plays one big-gift banner at a time: a frame sequence, the sender's name, avatar and optional
 * border, plus a shrinking combo counter drawn beside it. The host hands in a model with
 * UpdateBigEffectItem, calls InitItemLayout to record the finish callback and frame count, then
 * calls BeginAnimation to fill the text and start a 70 ms timer. Each tick invalidates the
 * control, and OnRender draws the current frame and advances the model's frame index. The next
 * tick then decides whether to replay or finish. UpdateCombo resets the combo state on the same
 * model, so the counter image is rebuilt on the next render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.RoomInteractive.Module.Effect.Model;
using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.Module.Effect
{
    /// <summary>
    /// BigGiftSpecialEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BigGiftSpecialEffectCtrl : System.Windows.Controls.UserControl, EffectItemInterface
    {
        /// <summary>
        /// Timer interval in milliseconds. Each tick requests one redraw, so it also sets the frame
        /// rate at about 14 frames per second.
        /// </summary>
        public const int _timeTick = 70;  //毫秒

        private BitmapImage _multiplyBimapImage = new BitmapImage();
        /// <summary>
        /// The model being played, with null meaning idle. The frame, combo and replay counters
        /// live on this model, so the timer, the renderer and UpdateCombo all share them through
        /// it.
        /// </summary>
        private BigGiftSepicalEffectModel _currentPlayItem;
        /// <summary>
        /// Digit images keyed 0 to 9, filled lazily by _GetBitmapCacheByNum and kept for the life
        /// of the control.
        /// </summary>
        private Dictionary<int, BitmapImage> _numBitmapCache = new Dictionary<int, BitmapImage>();
        private System.Timers.Timer _timer;
        /// <summary>
        /// Number of combo frames over which the counter shrinks. After this many renders it stays
        /// at its final size.
        /// </summary>
        private static int kComboFrameCount = 6;
        /// <summary>
        /// Set by InitItemLayout, and invoked when the animation ends or when BeginAnimation finds
        /// no model.
        /// </summary>
        private Action _animFinsihCallBack;

        public BigGiftSpecialEffectCtrl()
        {
            InitializeComponent();
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so OnTimer hands its
            // work to the UI thread. The timer is created disabled and BeginAnimation starts it.
            this._timer = new System.Timers.Timer(BigGiftSpecialEffectCtrl._timeTick);
            this._timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimer);
            this._timer.AutoReset = true;
            this._timer.Enabled = false;
            this._multiplyBimapImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/combo/X.png"));
        }

        public System.Windows.Controls.UserControl InitItemLayout(Action callBack)
        {
            try
            {
                this._animFinsihCallBack = callBack;

                // iFrameCount is taken from the frame list length, so the end check in OnTimer
                // matches the frames OnRender can draw. If the list is null, the model keeps its
                // existing count.
                if (_currentPlayItem != null)
                {
                    List<BitmapImage> frameList = GiftEffectResMgr.Instance.GetPropertyBigGiftBkImage(_currentPlayItem.iPropId, _currentPlayItem.bIsGod);
                    if (frameList != null)
                    {
                        _currentPlayItem.iFrameCount = frameList.Count;
                    }
                }
                // Returning the control tells the layout the item is ready. Null comes only from
                // an exception.
                return this;
            }
            catch { }
            return null;
        }

        public bool BeginAnimation()
        {
            try
            {
                if (_currentPlayItem != null)
                {
                    this.tbGiftName.Text = _currentPlayItem.sPropName;
                    this.tbSender.Text = _currentPlayItem.sNick;
                    try
                    {
                        if (Uri.IsWellFormedUriString(_currentPlayItem.sAvatar, UriKind.Absolute))
                        {
                            this.imgAvatar.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(_currentPlayItem.sAvatar));
                        }
                        else
                        {
                            this.imgAvatar.Source = null;
                        }
                    }
                    catch
                    {
                        this.imgAvatar.Source = null;
                    }

                    // Only noble levels 1 through 6 get a border. Any other value, including 0,
                    // hides it.
                    if (_currentPlayItem.iNobleLevel < 1 || _currentPlayItem.iNobleLevel > 6)
                    {
                        this.imgAvatarBorder.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.imgAvatarBorder.Visibility = System.Windows.Visibility.Visible;
                        string url = GetAvatarBorderImage(_currentPlayItem.iNobleLevel, _currentPlayItem.bIsGod);
                        if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
                        {
                            this.imgAvatarBorder.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(url));
                        }
                        else
                        {
                            this.imgAvatarBorder.Source = null;
                        }

                    }
                    // The timer auto-resets, so starting it once drives ticks until OnTimer or
                    // CleanEffect stops it.
                    if (!_timer.Enabled)
                        _timer.Start();

                }
                else
                {
                    // With no model there is nothing to play, so the finish callback fires at once
                    // and lets the host move on to its next effect.
                    if (_timer.Enabled)
                        _timer.Stop();
                    if (_animFinsihCallBack != null)
                        _animFinsihCallBack();
                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 更新动画，用于绘制动画帧
        /// </summary>
        private void OnTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The end check and the invalidation run on the UI thread, where OnRender also
                // reads and writes the same model fields.
                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (_currentPlayItem != null)
                    {
                        // The index is advanced by OnRender, not here; this tick only checks
                        // whether the last render passed the end. With iFrameCount 40, the tick
                        // after frame 39 is drawn sees index 40 and either replays or finishes.
                        if (_currentPlayItem.iFrameIndex >= _currentPlayItem.iFrameCount)
                        {
                            // 判断是否需要循环播放一次
                            if (_currentPlayItem.bNeedReplay)
                            {
                                // Replay happens once per request. The flag is cleared here, so
                                // the next pass through the frames ends normally unless
                                // UpdateCombo sets it again.
                                _currentPlayItem.bNeedReplay = false;
                                _currentPlayItem.iFrameIndex = 0;
                            }
                            else
                            {
                                _timer.Stop();
                                // The model is cleared before the callback, so nothing stale is
                                // drawn. The callback may install a new model, which the
                                // InvalidateVisual below then draws.
                                _currentPlayItem = null;
                                if (_animFinsihCallBack != null)
                                    _animFinsihCallBack();
                            }
                        }
                    }
                    this.InvalidateVisual();
                });
            }
            catch { }
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);
                // Nothing is drawn while no model is set, so clearing the model blanks the banner
                // on the next render.
                if (this._currentPlayItem != null)
                {
                    this._DoBigGiftEffect(dc);
                }
            }
            catch { }
        }

        private void _DoBigGiftEffect(DrawingContext dc)
        {
            try
            {
                if (this._currentPlayItem == null) return;
                // Frames are fetched from the resource manager on every render rather than held by
                // this control.
                List<BitmapImage> frameList = GiftEffectResMgr.Instance.GetPropertyBigGiftBkImage(_currentPlayItem.iPropId, _currentPlayItem.bIsGod);
                if (frameList == null) return;
                // An out-of-range index draws nothing and does not advance, which leaves the timer
                // to end the animation or replay it.
                if (this._currentPlayItem.iFrameIndex >= frameList.Count) return;

                // The 340 by 181 banner is anchored to the bottom edge. Its top is 211 above the
                // bottom, so its lower edge sits 30 above it.
                Rect rect = new Rect(0, this.ActualHeight - 211, 340, 181);
                dc.DrawImage(frameList[_currentPlayItem.iFrameIndex], rect);
                // Advancing here ties the frame position to renders, so any render of this control
                // moves the animation forward one frame.
                _currentPlayItem.iFrameIndex++;

                // 显示combo数量
                this._DoComboCartoon(dc);
            }
            catch { }

        }

        private void _DoComboCartoon(DrawingContext dc)
        {
            // A count of 0 or 1 shows no counter.
            if (this._currentPlayItem.iComboCount <= 1)
            {
                return;
            }

            try
            {
                int number = _currentPlayItem.iComboCount;

                Rect rect;
                // The combined image is built once per combo value. UpdateCombo clears it, so a
                // new count rebuilds it.
                if (_currentPlayItem.numComboBitmap == null)
                {
                    List<BitmapImage> bitList = new List<BitmapImage>();
                    bitList.Add(_multiplyBimapImage);
                    // Digits are picked by place value after an X prefix. For example, 57 gives
                    // X,5,7 (three images), and 1234 is capped to 999 and gives X,9,9,9.
                    if (number >= 100)// 处理数字为100到999
                    {
                        if (number > 999)// 处理数字超过999的情况
                        {
                            number = 999;
                        }
                        bitList.Add(_GetBitmapCacheByNum(number / 100));
                        bitList.Add(_GetBitmapCacheByNum((number % 100) / 10));
                        bitList.Add(_GetBitmapCacheByNum(number % 10));
                    }
                    else if (number >= 10)
                    {
                        bitList.Add(_GetBitmapCacheByNum(number / 10));
                        bitList.Add(_GetBitmapCacheByNum(number % 10));
                    }
                    else
                    {
                        bitList.Add(_GetBitmapCacheByNum(number % 10));
                    }
                    _currentPlayItem.numComboBitmap = _CreateComboBitmap(bitList);
                    // The image count sets the drawn width in _GetComboDrawRect, at one
                    // font-size-wide cell per image.
                    _currentPlayItem.iNumImgCount = bitList.Count;
                }
                rect = _GetComboDrawRect(_currentPlayItem.iNumImgCount,_currentPlayItem.iComboFrameIndex);
                dc.DrawImage(_currentPlayItem.numComboBitmap, rect);
                // The combo frame index keeps rising after kComboFrameCount, and _GetComboDrawRect
                // clamps it.
                _currentPlayItem.iComboFrameIndex++;
            }
            catch { }

        }
        // 根据数字获取图片
        private System.Windows.Media.Imaging.BitmapImage _GetBitmapCacheByNum(int num)
        {
            // The input is clamped so the cache key and the file name are always a single digit
            // from 0 to 9.
            num = num > 9 ? 9 : num;
            num = num < 0 ? 0 : num;

            System.Windows.Media.Imaging.BitmapImage src;
            if (_numBitmapCache.ContainsKey(num))
            {
                src = _numBitmapCache[num];
            }
            else
            {
                src = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/combo/" + num + ".png"));
                _numBitmapCache.Add(num, src);
            }
            return src;
        }

        // 创建一张新的数字图片
        private WriteableBitmap _CreateComboBitmap(List<BitmapImage> numBitmpList)
        {
            // Returns null for an empty list.
            if (numBitmpList.Count == 0) return null;
            WriteableBitmap newBitmap = null;

            try
            {
                // 创建第一个RenderTransformBitmap
                Rect rect = new Rect(0, 0, numBitmpList.ElementAt(0).Width * numBitmpList.Count, numBitmpList.ElementAt(0).Height);
                // Canvas width is the first image's width times the count, and height is the first
                // image's height. The images are then drawn left to right at their own widths,
                // starting from x 0.
                newBitmap = new WriteableBitmap((int)rect.Width, (int)rect.Height, 96.0, 96.0, PixelFormats.Pbgra32, null);

                // 创建Image的大小的 byte数组
                byte[] pixels = new byte[(int)rect.Width * (int)rect.Height * 4]; //32 bpp

                // 把所有需要画的图片画上去
                DrawingVisual drawingVisual = new DrawingVisual();
                // The images are drawn into a DrawingVisual and rendered to a RenderTargetBitmap.
                // The pixels are then copied into the WriteableBitmap that DrawImage later scales.
                DrawingContext drawContext = drawingVisual.RenderOpen();
                double left = 0;
                for (int i = 0; i < numBitmpList.Count; i++)
                {
                    Rect newRect = new Rect(left, 0, numBitmpList.ElementAt(i).Width, numBitmpList.ElementAt(i).Height);
                    drawContext.DrawImage(numBitmpList.ElementAt(i), newRect);
                    left += numBitmpList.ElementAt(i).Width;
                }
                drawContext.Close();
                drawContext = null;

                // 导出图像到一个byte数组
                RenderTargetBitmap bmp = new RenderTargetBitmap((int)rect.Width, (int)rect.Height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
                bmp.Render(drawingVisual);

                // Bytes per row. For Pbgra32 this is PixelWidth times 4, which matches the buffer
                // size allocated above.
                int stride = (bmp.PixelWidth * bmp.Format.BitsPerPixel + 7) / 8;
                bmp.CopyPixels(pixels, stride, 0);
                bmp.Freeze();

                // 把copy出来的图像 复制到第一个RenderTransformBitmap
                newBitmap.Lock();
                Int32Rect entireImage = new Int32Rect(0, 0, (int)rect.Width, (int)rect.Height);
                newBitmap.WritePixels(entireImage, pixels, stride, 0);
                newBitmap.AddDirtyRect(entireImage);

                newBitmap.Unlock();
            }
            catch { }
            // If a step fails, the result may be a blank bitmap or null, and the counter then
            // draws nothing visible.
            return newBitmap;
        }

        /// <summary>
        /// Shrinks the counter from font size 35 to 22 over kComboFrameCount frames, keeping its
        /// vertical centre fixed while its left edge moves right. At frame 0 the scale is about
        /// 2.167, the size is 35 and the rect is (240, H-140, 35*count, about 45.9). At frame 6 or
        /// later the size is 22 and the rect is (253, H-140+8.5, 22*count, about 28.8), where H is
        /// ActualHeight.
        /// </summary>
        private Rect _GetComboDrawRect(int count,int iFrame)
        {
            double scale = 13.0 / (double)kComboFrameCount;
            var currentFrame = iFrame;
            currentFrame = currentFrame > kComboFrameCount ? kComboFrameCount : currentFrame;
            currentFrame = currentFrame < 0 ? 0 : currentFrame;

            double nOriginFontSize = 35;
            double nOriginImageWidth = nOriginFontSize;
            // Each cell is drawn with a 38:29 height-to-width ratio. The shrinking height below
            // uses the same ratio, so the vertical offset centres the smaller cell within the
            // original height.
            double nOriginImageHeight = nOriginImageWidth * 38 / 29;
            double currentFontSize = nOriginFontSize;
            double currentImageWidth = nOriginImageWidth;
            double nLeftValue = 0;
            double nFontH = 0;

            var nHeigth = this.ActualHeight;
            double yHeigth = nHeigth - 140;
            currentFontSize = (nOriginFontSize - scale * currentFrame);
            currentImageWidth = currentFontSize * 38.0 / 29.0;
            nFontH = (nOriginFontSize - currentFontSize);
            nLeftValue = (nOriginImageHeight - currentImageWidth) / 2;//w
            return new Rect(240 + nFontH, yHeigth + nLeftValue, currentFontSize * count, currentFontSize * 38 / 29);

        }

        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount)
        {
            try
            {
                // Only the playing item can take a combo update. False tells the caller that
                // nothing matched.
                if (_currentPlayItem == null) return false;

                // Matches on both sender and gift, so the same gift from another user is not
                // merged.
                if (_currentPlayItem.lUserId == lUserid && _currentPlayItem.iPropId == iPropId)
                {
                    _currentPlayItem.iComboCount = iComboCount;
                    _currentPlayItem.iComboFrameIndex = 0;
                    _currentPlayItem.numComboBitmap = null;
                    _currentPlayItem.iNumImgCount = 0;
                    // If 18 or fewer frames remain (6 combo frames plus 12), the banner plays once
                    // more from frame 0 so the new count stays visible. For example, 40 frames at
                    // index 25 leaves 15, so replay is set; at index 10 it leaves 30 and is not.
                    if (_currentPlayItem.iFrameCount - _currentPlayItem.iFrameIndex <= (kComboFrameCount + 12))
                    {
                        _currentPlayItem.bNeedReplay = true;
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }

        public void UpdateBigEffectItem(BigGiftSepicalEffectModel item)
        {
            try
            {
                // Only sets the model. InitItemLayout and then BeginAnimation must follow for it
                // to play.
                _currentPlayItem = item;
            }
            catch { }
        }

        public void CleanEffect()
        {
            // Stops ticking without invoking the finish callback, so the host sets its own state.
            _timer.Stop();
            _currentPlayItem = null;
            InvalidateVisual();
        }

        private string GetAvatarBorderImage(int iLevel, bool bIsGod)
        {
            try
            {
                // When the god flag is set, a fixed file name replaces the level; otherwise the
                // level number names the file.
                string sLevel = iLevel.ToString();
                if (bIsGod)
                    sLevel = "chaoshen";

                return "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/GiftEffect/AvatarBorder/" + sLevel + ".png";
            }
            catch { }
            return "";
        }
    }

}
