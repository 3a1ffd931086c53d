/*
 * Plays a large gift banner by frame animation. A 70 ms timer marshals onto the UI thread and
 * invalidates the control, and each OnRender draws the next background frame plus a shrinking
 * combo-count image built from digit glyphs. A caller sets the item with UpdateEffectItem and
 * passes the finish callback to InitItemLayout, which preloads frames when an item is already set;
 * BeginAnimation then fills the name, nick and avatar and starts the timer. UpdateCombo folds
 * repeat gifts into the playing item and may flag a replay. When frames run out, the timer either
 * restarts from frame 0 or stops, drops the item and calls the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Timers;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.InteractiveView.Model;

namespace Zenterix.WatchFrame.InteractiveView.Effect
{
    /// <summary>
    /// Per-play state: identity fields used to match combos, counters advanced by rendering, and a
    /// cached combo image that is rebuilt whenever the combo changes.
    /// </summary>
    public class SuperEffectModel
    {
        public int iPropId { get; set; } = 0;
        /// <summary>
        /// 赠送者UID
        /// </summary>
        public long lUserId { get; set; } = 0;
        public string sPropName { get; set; } = "";
        /// <summary>
        /// iFrameIndex is the next background frame to draw and is incremented once per render;
        /// iFrameCount comes from the loaded frame list and is compared in OnTimer to detect the
        /// end.
        /// </summary>
        public int iFrameIndex { get; set; } = 0;
        public int iFrameCount { get; set; } = 0;
        /// <summary>
        /// 连击数
        /// </summary>
        public int iComboCount { get; set; } = 0;
        /// <summary>
        /// 单次个数
        /// </summary>
        public int iItemCount { get; set; } = 0;
        /// <summary>
        /// 组
        /// </summary>
        public int iItemGroup { get; set; } = 0;
        /// <summary>
        /// 头像完整Url
        /// </summary>
        public string sAvatar { get; set; } = "";
        /// <summary>
        /// 贵族等级 
        /// </summary>
        public int iNobleLevel { get; set; } = 0;
        /// <summary>
        /// 昵称
        /// </summary>
        public string sNick { get; set; } = "";
        /// <summary>
        /// Selects the alternate background frame set and the "chaoshen" avatar border.
        /// </summary>
        public bool bIsGod = false;
        /// <summary>
        /// 需要重播
        /// </summary>
        public bool bNeedReplay = false;
        /// <summary>
        /// 可以更新新背景资源
        /// </summary>
        public bool bCanUpdate = false;
        /// <summary>
        /// 是否已经更新
        /// </summary>
        public bool bUpdateState = false;

        /// <summary>
        /// Compared by UpdateCombo only when the incoming group is 1.
        /// </summary>
        public string sPayGroupId = "";
        /// <summary>
        /// Composite of the multiply sign and digits; null means it is rebuilt at the next render,
        /// and iNumImgCount (glyph count) scales its drawn width.
        /// </summary>
        public WriteableBitmap numComboBitmap = null;
        public int iNumImgCount = 0;
        /// <summary>
        /// Drives the combo shrink animation; UpdateCombo resets it to 0 so a new number starts at
        /// full size.
        /// </summary>
        public int iComboFrameIndex = 0;
    }

    /// <summary>
    /// Interaction logic for SuperBigGiftEffectLayout.xaml
    /// </summary>
    public partial class SuperBigGiftEffectLayout : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Timer interval in milliseconds, about 14 ticks per second (1000 / 70).
        /// </summary>
        public const int _timeTick = 70;

        /// <summary>
        /// Digit glyphs keyed 0–9, loaded on first use and kept for the life of the control.
        /// </summary>
        private Dictionary<int, BitmapImage> _numBitmapCache = new Dictionary<int, BitmapImage>();

        private SuperEffectModel _currentPlayItem = null;
        /// <summary>
        /// Number of shrink steps for the combo number; later frames are clamped to this size.
        /// </summary>
        private static int kComboFrameCount = 6;
        /// <summary>
        /// System.Timers.Timer raises Elapsed off the UI thread, which is why OnTimer marshals
        /// through DispatcherHelper.
        /// </summary>
        private System.Timers.Timer _timer = null;
        private System.Action _animFinsihCallBack = null;
        /// <summary>
        /// Background frames for the current item; setting it to null makes the next InitItemLayout
        /// or render reload it, picking up a changed bUpdateState.
        /// </summary>
        private List<BitmapImage> vPlayFrameList = null;

        private BitmapImage _multiplyBimapImage = new BitmapImage();

        public SuperBigGiftEffectLayout()
        {
            InitializeComponent();

            // The timer is created disabled and is started only by BeginAnimation.
            _timer = new System.Timers.Timer(_timeTick);
            _timer.Elapsed += new ElapsedEventHandler(OnTimer);
            _timer.AutoReset = true;
            _timer.Enabled = false;

            _multiplyBimapImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/propbanner/combo/X.png"));
        }

        /// <summary>
        /// Returns this even when no item is set; it returns null only if loading throws.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                _animFinsihCallBack = callBack;
                if (_currentPlayItem != null)
                {
                    // Keeps an already loaded list; UpdateEffectItem, Clear and the end of each
                    // play pass reset it to null.
                    if (vPlayFrameList == null)
                    {
                        vPlayFrameList = BannerFlyoutResMgr.Instance().GetPropertySuperGiftBkImage(_currentPlayItem.iPropId, _currentPlayItem.bIsGod,_currentPlayItem.bUpdateState);
                    }

                    if (vPlayFrameList != null)
                        _currentPlayItem.iFrameCount = vPlayFrameList.Count;
                }

                return this;
            }
            catch
            {
            }
            return null;
        }

        public bool BeginAnimation()
        {
            try
            {
                if(_currentPlayItem != null)
                {
                    tbGiftName.Text = _currentPlayItem.sPropName;
                    tbSender.Text = _currentPlayItem.sNick;

                    try
                    {
                        if (Uri.IsWellFormedUriString(_currentPlayItem.sAvatar, UriKind.Absolute))
                            imgAvatar.Source = new BitmapImage(new Uri(_currentPlayItem.sAvatar));
                        else
                            imgAvatar.Source = null;
                    }
                    catch
                    {
                        imgAvatar.Source = null;
                    }

                    // Only noble levels 1 to 6 get a border image; any other level hides the
                    // border.
                    if (_currentPlayItem.iNobleLevel < 1 || _currentPlayItem.iNobleLevel > 6)
                    {
                        imgAvatarBorder.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        imgAvatarBorder.Visibility = Visibility.Visible;
                        string imageStr = GetAvatarBorderImage(_currentPlayItem.iNobleLevel, _currentPlayItem.bIsGod);
                        if (Uri.IsWellFormedUriString(imageStr, UriKind.Absolute))
                            imgAvatarBorder.Source = new BitmapImage(new Uri(imageStr));
                        else
                            imgAvatarBorder.Source = null;
                    }

                    // Starts only when idle, so a second call while playing does not disturb the
                    // running timer.
                    if (_timer.Enabled == false)
                        _timer.Start();
                }
                else
                {
                    // With no item there is nothing to play, so completion is reported at once
                    // through the callback.
                    if (_timer.Enabled)
                        _timer.Stop();

                    _animFinsihCallBack?.Invoke();
                }

                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Builds a pack URI for the border, e.g. level 3 gives ".../AvatarBorder/3.png", while a
        /// god item uses "chaoshen.png" whatever the level.
        /// </summary>
        private string GetAvatarBorderImage(int iLevel, bool bIsGod)
        {
            try
            {
                string levelName = iLevel.ToString();
                if (bIsGod)
                    levelName = "chaoshen";
                return "pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/BigGiftEffect/AvatarBorder/" + levelName + ".png";
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Each render, whether caused by the timer's InvalidateVisual or by any other layout pass,
        /// advances the frame index by one.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);

                if (_currentPlayItem != null)
                {
                    _DoSuperGiftEffect(dc);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 渲染动画
        /// </summary>
        /// <param name="dc"></param>
        private void _DoSuperGiftEffect(DrawingContext dc)
        {
            try
            {
                if (_currentPlayItem == null)
                    return;
                // Reloads frames after they were dropped, for example when a replay restarts from
                // frame 0.
                if (vPlayFrameList == null)
                {
                    vPlayFrameList = BannerFlyoutResMgr.Instance().GetPropertySuperGiftBkImage(_currentPlayItem.iPropId, _currentPlayItem.bIsGod,_currentPlayItem.bUpdateState);
                    if (vPlayFrameList != null)
                        _currentPlayItem.iFrameCount = vPlayFrameList.Count;
                }

                if (vPlayFrameList == null)
                    return;
                // Past the last frame nothing is drawn; the next timer tick notices the end and
                // replays or finishes.
                if (_currentPlayItem.iFrameIndex >= vPlayFrameList.Count)
                    return;

                // The 340×560 background is anchored to the bottom of the control, e.g. an
                // ActualHeight of 700 puts its top at 140.
                Rect rectDrawBK = new Rect(0, this.ActualHeight - 560, 340, 560);
                dc.DrawImage(vPlayFrameList[_currentPlayItem.iFrameIndex], rectDrawBK);
                _currentPlayItem.iFrameIndex++;

                _DoComboCartoon(dc);
            }
            catch
            {
            }
        }

        private void _DoComboCartoon(DrawingContext dc)
        {
            // A combo of 0 or 1 shows no number.
            if (_currentPlayItem.iComboCount <= 1)
                return;

            try
            {
                int comboCount = _currentPlayItem.iComboCount;

                if (_currentPlayItem.numComboBitmap == null)
                {
                    List<BitmapImage> vNumImgList = new List<BitmapImage>();
                    vNumImgList.Add(_multiplyBimapImage);
                    // Splits the count into digit glyphs after the multiply sign: 57 becomes 5 and
                    // 7, and 1234 is clamped to 999, giving 9, 9, 9, so the list holds 2 to 4
                    // images.
                    if (comboCount >= 100)
                    {
                        if (comboCount > 999)
                            comboCount = 999;
                        vNumImgList.Add(_GetBitmapCacheByNum(comboCount / 100));
                        vNumImgList.Add(_GetBitmapCacheByNum((comboCount % 100) / 10));
                        vNumImgList.Add(_GetBitmapCacheByNum(comboCount % 10));
                    }
                    else if (comboCount >= 10)
                    {
                        vNumImgList.Add(_GetBitmapCacheByNum(comboCount / 10));
                        vNumImgList.Add(_GetBitmapCacheByNum(comboCount % 10));
                    }
                    else
                    {
                        vNumImgList.Add(_GetBitmapCacheByNum(comboCount % 10));
                    }

                    // Built once per combo value and reused on later frames until UpdateCombo
                    // clears it.
                    _currentPlayItem.numComboBitmap = _CreateComboBitmap(vNumImgList);
                    _currentPlayItem.iNumImgCount = vNumImgList.Count;
                }

                Rect rectNum = _GetComboDrawRect(_currentPlayItem.iNumImgCount, _currentPlayItem.iComboFrameIndex);
                dc.DrawImage(_currentPlayItem.numComboBitmap, rectNum);
                _currentPlayItem.iComboFrameIndex++;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clamps to 0–9, so each call maps to one of ten cached glyph resources.
        /// </summary>
        private BitmapImage _GetBitmapCacheByNum(int num)
        {
            if (num > 9)
                num = 9;
            if (num < 0)
                num = 0;

            BitmapImage bitmap;
            if (_numBitmapCache.ContainsKey(num))
            {
                bitmap = _numBitmapCache[num];
            }
            else
            {
                bitmap = new BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/propbanner/combo/" + num.ToString() + ".png"));
                _numBitmapCache.Add(num, bitmap);
            }

            return bitmap;
        }

        /// <summary>
        /// Lays the glyphs left to right on a DrawingVisual, renders it at 96 DPI to a
        /// RenderTargetBitmap, and copies the pixels into a WriteableBitmap. An empty list gives
        /// null.
        /// </summary>
        private WriteableBitmap _CreateComboBitmap(List<BitmapImage> numBitmpList)
        {
            if (numBitmpList.Count == 0)
                return null;

            WriteableBitmap combineBitmap = null;
            try
            {
                // The canvas size comes from the first glyph, e.g. three glyphs with a first glyph
                // 30 px wide give a canvas 90 px wide.
                Rect pxRenderRect = new Rect(0, 0, numBitmpList.ElementAt(0).Width * numBitmpList.Count, numBitmpList.ElementAt(0).Height);

                combineBitmap = new WriteableBitmap(
                                    (int)(pxRenderRect.Width),
                                    (int)(pxRenderRect.Height),
                                    96, 96, PixelFormats.Pbgra32, null);

                // Pbgra32 uses 4 bytes per pixel.
                byte[] ImmediateBuffer = new byte[(int)pxRenderRect.Width * (int)pxRenderRect.Height * 4];

                DrawingVisual dv = new DrawingVisual();
                DrawingContext dc = dv.RenderOpen();

                double x = 0;
                for (int i = 0; i < numBitmpList.Count; i++)
                {
                    Rect rect = new Rect(x, 0, numBitmpList.ElementAt(i).Width, numBitmpList.ElementAt(i).Height);
                    dc.DrawImage(numBitmpList.ElementAt(i), rect);
                    x += numBitmpList.ElementAt(i).Width;
                }
                dc.Close();
                dc = null;

                RenderTargetBitmap lHeadImageSource = new RenderTargetBitmap(
                        (int)pxRenderRect.Width,
                        (int)pxRenderRect.Height,
                        96,
                        96,
                        System.Windows.Media.PixelFormats.Pbgra32);

                lHeadImageSource.Render(dv);

                // Stride is bytes per row rounded up, e.g. 90 px at 32 bits gives (2880 + 7) / 8 =
                // 360.
                int lstride = (lHeadImageSource.PixelWidth * lHeadImageSource.Format.BitsPerPixel + 7) / 8;

                lHeadImageSource.CopyPixels(ImmediateBuffer, lstride, 0);
                lHeadImageSource.Freeze();

                combineBitmap.Lock();
                Int32Rect rectWrite = new Int32Rect(0, 0, (int)pxRenderRect.Width, (int)pxRenderRect.Height);
                combineBitmap.WritePixels(rectWrite, ImmediateBuffer, lstride, 0);
                // Marks the whole written area dirty so the new pixels are shown.
                combineBitmap.AddDirtyRect(rectWrite);
                combineBitmap.Unlock();
            }
            catch
            {
            }

            return combineBitmap;
        }

        /// <summary>
        /// 动画帧值
        /// </summary>
        /// <param name="count"></param>
        /// <param name="iFrame">当前帧号 从0开始</param>
        /// <returns></returns>
        private Rect _GetComboDrawRect(int count, int iFrame)
        {
            try
            {
                double step = 13.0 / kComboFrameCount;
                double frame = iFrame;
                frame = frame > kComboFrameCount ? kComboFrameCount : frame;
                frame = frame < 0 ? 0 : frame;

                //明细
                double maxWidth = 35;
                double maxHeight = maxWidth*38/29;
                double width = maxWidth;
                double height = maxHeight;

                double drawX = 0;
                double drawY = 0;

                double drawPosY = this.ActualHeight - 140;
                width = maxWidth - step * frame;
                height = (width * 38 / 29);
                drawX = (maxWidth - width);
                drawY = ((maxHeight - height) / 2);
                // Four glyphs (a three-digit combo) shift the number 20 px left to fit.
                if (count > 3)
                {
                    drawX = drawX - 20;
                }

                // X starts at 240, and the width covers every glyph at the current size.
                return new Rect(240 + drawX, drawPosY+drawY, width * count, height);
            }
            catch
            {
            }
            return new Rect(0, 0, 0, 0);
        }

        /// <summary>
        /// On the UI thread, once frames are exhausted the list is dropped. A pending replay
        /// restarts at frame 0, reloading frames with the current bUpdateState. Otherwise the timer
        /// stops, the item is cleared and the callback fires. Invalidation always follows and
        /// drives the next render.
        /// </summary>
        private void OnTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (_currentPlayItem != null)
                    {
                        if (_currentPlayItem.iFrameIndex >= _currentPlayItem.iFrameCount)
                        {
                            vPlayFrameList = null;
                            if (_currentPlayItem.bNeedReplay)
                            {
                                _currentPlayItem.bNeedReplay = false;
                                _currentPlayItem.iFrameIndex = 0;
                            }
                            else
                            {
                                _timer.Stop();
                                _currentPlayItem = null;
                                _animFinsihCallBack?.Invoke();
                            }
                        }
                    }
                    this.InvalidateVisual();
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Stops playback without invoking the finish callback.
        /// </summary>
        public void Clear()
        {
            try
            {
                _timer.Stop();
                _currentPlayItem = null;
                vPlayFrameList = null;
                this.InvalidateVisual();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Swaps in a new item without touching the timer; frames reload lazily for it.
        /// </summary>
        public void UpdateEffectItem(SuperEffectModel item)
        {
            try
            {
                _currentPlayItem = item;
                vPlayFrameList = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the gift is absorbed into the playing item, and false when no item is
        /// playing or it does not match on sender, prop and per-send item count.
        /// </summary>
        public bool UpdateCombo(int iPropId, long lUserid, int iItemGourp, int iItemCount, bool bUpdate, string sPayGroup)
        {
            try
            {
                if (_currentPlayItem == null)
                    return false;
                if (_currentPlayItem.lUserId == lUserid && _currentPlayItem.iPropId == iPropId && iItemCount == _currentPlayItem.iItemCount)
                {
                    // A group of 1 is matched only by pay group id and does not change the combo.
                    if (iItemGourp == 1)
                    {
                        if (sPayGroup == _currentPlayItem.sPayGroupId)
                            return true;
                        return false;
                    }

                    // The combo is the group times the count, e.g. group 10 with count 5 gives 50;
                    // a smaller combo than the one shown is ignored but still counts as absorbed.
                    int iCombCount = iItemGourp * iItemCount;
                    if (_currentPlayItem.iComboCount > iCombCount)
                        return true;
                    _currentPlayItem.iComboCount = iCombCount;
                    _currentPlayItem.iItemCount = iItemCount;
                    _currentPlayItem.iItemGroup = iItemGourp;
                    _currentPlayItem.iComboFrameIndex = 0;
                    //重新生成连击数字图片
                    _currentPlayItem.numComboBitmap = null;
                    _currentPlayItem.iNumImgCount = 0;

                    //如果剩余动画帧数小于 连接数帧数， 需要重播
                    if (_currentPlayItem.iFrameCount - _currentPlayItem.iFrameIndex <= kComboFrameCount+ 12)
                    {
                        _currentPlayItem.bNeedReplay = true;
                    }
                    // Switches once to the updated background: bUpdateState takes effect when
                    // frames reload on replay, and a replay is forced so the switch is shown.
                    if (bUpdate)
                    {
                        if(_currentPlayItem.bCanUpdate == true && _currentPlayItem.bUpdateState == false)
                        {
                            if (_currentPlayItem.bNeedReplay == false)
                                _currentPlayItem.bNeedReplay = true;
                            _currentPlayItem.bUpdateState = true;
                        }
                    }

                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
    }
}
