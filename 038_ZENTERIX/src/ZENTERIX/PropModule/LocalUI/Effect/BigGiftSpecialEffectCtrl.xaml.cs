/*
 * Plays a large gift effect as a frame sequence drawn directly in OnRender, with a shrinking combo
 * counter drawn over it. A caller sets the model with UpdateBigEffectItem, stores the finish
 * callback and preloads frames with InitItemLayout, then starts playback with BeginAnimation. The
 * timer only moves work to the UI thread and invalidates the control. Each OnRender pass draws the
 * current frame and then advances the frame and combo indices, so one render equals one frame.
 * UpdateCombo can change the count or switch to the upgraded frame set during playback. When the
 * frames run out, the timer loop either replays or stops and calls back.
 */
using BelvaTra.UI;
using Zenterix.PropModule.Model.Effect;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule.LocalUI.Effect
{
    /// <summary>
    /// BigGiftSpecialEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BigGiftSpecialEffectCtrl : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Tick period in milliseconds. Each tick triggers one render and each render advances one
        /// frame, so this sets the frame rate at about 14 frames per second.
        /// </summary>
        public const int _timeTick                         = 70;             //大礼物动效定时器间隔时间
        /// <summary>
        /// Number of combo frames over which the digits shrink from 35 to 22 pixels wide in
        /// _GetComboDrawRect; it also feeds the replay threshold in UpdateCombo.
        /// </summary>
        private static int kComboFrameCount                = 6;               // combo 升级动效时长 6帧
        /// <summary>
        /// Multiplication-sign glyph placed first in every combo bitmap.
        /// </summary>
        private BitmapImage _multiplyBimapImage            = new BitmapImage();    // combo ***中的"x"
        /// <summary>
        /// Digit glyphs keyed 0 to 9, loaded once per control by _GetBitmapCacheByNum.
        /// </summary>
        private Dictionary<int, BitmapImage> _numBitmapCache = new Dictionary<int, BitmapImage>();

        /// <summary>
        /// Model being played; null means idle, and OnRender, OnTimer and BeginAnimation all branch
        /// on it.
        /// </summary>
        private BigGiftSepicalEffectModel _currentPlayItem = null; //动效播放对象

        private System.Timers.Timer _timer                 = null;           //动效播放定时器
        
        private System.Action _animFinsihCallBack          = null;           //播放完毕回调

        /// <summary>
        /// Frames for the current prop and upgrade state. It is set to null when a run ends or the
        /// item changes, so the next render reloads it; this is how a switch to the upgraded frames
        /// takes effect.
        /// </summary>
        private List<BitmapImage>      vPlayFrameList      = null;          // 大帧动画数组

        public BigGiftSpecialEffectCtrl()
        {
            this.DataContext = new BigGiftSepicalEffectModel();
            InitializeComponent();
            // The timer is created disabled and auto-resetting; BeginAnimation starts it, and
            // OnTimer or CleanEffect stop it.
            _timer                                         = new System.Timers.Timer(_timeTick);
            _timer.Elapsed                                 += OnTimer;
            _timer.AutoReset                               = true;
            _timer.Enabled                                 = false;

            _multiplyBimapImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/propbanner/combo/X.png"));
        }
      
        public UserControl InitItemLayout(Action callBack)                // 初始化动效绘制 和 动画 callback
        {
            try
            {
                // The callback is stored even when no item is set, so a later BeginAnimation with
                // no item can still report completion.
                _animFinsihCallBack = callBack;
                if (_currentPlayItem != null)
                {
                    if (vPlayFrameList == null)
                    { 
                        // Frames are loaded here so iFrameCount is known before playback; the
                        // frame set depends on the prop id, the god flag and whether the upgraded
                        // state is active.
                        vPlayFrameList = GiftEffectResMgr.Instance.GetPropertyBigGiftImage(_currentPlayItem.iPropId, _currentPlayItem.bIsGod, _currentPlayItem.bUpdateState); // 拿到大帧动画的数组
                    }
                    if (this.vPlayFrameList != null)
                    {
                        _currentPlayItem.iFrameCount = this.vPlayFrameList.Count;
                    }
                }
                // Returns the control itself as the layout to host; null is returned only when an
                // exception is thrown.
                return this;
            }
            catch (System.Exception ex) 
            {
            }
            return null;
        }

        public bool BeginAnimation()                                                // 主界面 播放动画效果
        {
            try
            {
                if (_currentPlayItem != null)
                {
                    tbGiftName.Text = _currentPlayItem.sPropName;
                    tbSender.Text = _currentPlayItem.sNick;
                    // Only noble levels 1 through 6 get an avatar border; any other level hides
                    // it.
                    if (_currentPlayItem.iNobleLevel < 1 || _currentPlayItem.iNobleLevel > 6)
                    {
                        this.imgAvatarBorder.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        this.imgAvatarBorder.Visibility = Visibility.Visible;
                        string path = GetAvatarBorderImage((int)_currentPlayItem.iNobleLevel, _currentPlayItem.bIsGod);
                        // If the built path is not an absolute URI, the border image is cleared
                        // instead.
                        if (Uri.IsWellFormedUriString(path, UriKind.Absolute))
                        {
                            this.imgAvatarBorder.Source = new BitmapImage(new Uri(path));
                        }
                        else
                        {
                            this.imgAvatarBorder.Source = null;
                        }
                    }
                    if (_timer.Enabled == false)
                    {
                        _timer.Start();
                    }
                }
                else
                {
                    // With no item there is nothing to play, so the effect completes at once and
                    // the callback fires synchronously.
                    if (_timer.Enabled)
                    {
                        _timer.Stop();
                    }
                    _animFinsihCallBack?.Invoke();
                }
                return true;
            }
            catch (System.Exception ex) 
            {
            }
            return false;
        }
        
        private void OnTimer(Object source, System.Timers.ElapsedEventArgs e)   // 处理 定时器回调 显示帧动画帧
        {
            try
            {
                // Elapsed fires on a thread-pool thread, so state changes and InvalidateVisual are
                // marshalled to the UI thread, where OnRender reads and advances the same model.
                Helper.InvokeOnUIAsync(() =>
                {
                    if (_currentPlayItem != null)
                    {
                        // The frame index is advanced by rendering, not here; once it reaches the
                        // count, the run has ended.
                        if (_currentPlayItem.iFrameIndex >= _currentPlayItem.iFrameCount)
                        {
                            // Dropping the list makes _DoBigGiftEffect reload the frames, which
                            // picks up an upgrade state set by UpdateCombo and refreshes
                            // iFrameCount.
                            vPlayFrameList = null;

                            // A pending replay restarts from frame 0 once; otherwise the timer
                            // stops, the item is cleared and the finish callback fires.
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
                    else
                    {
                        if (_timer.Enabled)
                        {
                            _timer.Stop();
                        }
                        _animFinsihCallBack?.Invoke();
                        LogHelper.LogInfo("bigeffect _currentPlayItem is null, this timer is gonna stop, anime finish.");
                    }
                    // Invalidation on every tick drives the next OnRender and so the next frame.
                    this.InvalidateVisual();
                });
            }
            catch(System.Exception ex) { }
        }

        protected override void OnRender(System.Windows.Media.DrawingContext dc)    // 绘制大帧动画当前帧加连击的序列图
        {
            try
            {
                base.OnRender(dc);
                if (_currentPlayItem != null)
                {
                    _DoBigGiftEffect(dc);
                }
            }
            catch (System.Exception ex) 
            {
            }
        }

        private void _DoBigGiftEffect(System.Windows.Media.DrawingContext dc) // 绘制大帧动画序列图
        {
            try
            {
                if (_currentPlayItem == null) { return; }
                // Reload path after a run ends or the item changes; iFrameCount is updated so
                // OnTimer compares against the new set's length.
                if (vPlayFrameList == null)
                {
                    vPlayFrameList = GiftEffectResMgr.Instance.GetPropertyBigGiftImage(_currentPlayItem.iPropId, _currentPlayItem.bIsGod, _currentPlayItem.bUpdateState);
                    if (this.vPlayFrameList != null)
                    {
                        _currentPlayItem.iFrameCount = this.vPlayFrameList.Count;
                    }
                }
                if (vPlayFrameList == null) { return; }

                // Past the last frame nothing is drawn until OnTimer replays or finishes.
                if (_currentPlayItem.iFrameIndex >= vPlayFrameList.Count) { return; }
                // Frames are drawn at 340 by 181 with the top at ActualHeight minus 211, which
                // leaves the bottom edge 30 pixels above the control's bottom.
                System.Windows.Rect drawRect = new System.Windows.Rect(0, (this.ActualHeight-211), 340.0, 181.0);

                dc.DrawImage(vPlayFrameList[(int)_currentPlayItem.iFrameIndex], drawRect);
                // Advancing here ties playback to renders, so any extra render also moves playback
                // forward.
                _currentPlayItem.iFrameIndex += 1;

                // The combo overlay is drawn after the frame so it sits on top.
                _DoComboCartoon(dc);
            }
            catch (System.Exception ex) 
            {
            }
        }

        private void _DoComboCartoon(System.Windows.Media.DrawingContext dc)      // 根绘制combo升级序列图
        {
            // A combo of 1 or less shows no counter.
            if (_currentPlayItem.iComboCount <= 1) { return; }
            try
            {
                int count = _currentPlayItem.iComboCount;
                // The bitmap is built once per combo value and kept on the model; UpdateCombo
                // clears it when the count changes.
                if (_currentPlayItem.numComboBitmap == null)
                {
                    List<BitmapImage> numberBimapList = new List<BitmapImage>();

                    numberBimapList.Add(_multiplyBimapImage);
                    // Digits are split by place value after capping at 999: 1234 becomes x,9,9,9,
                    // 57 becomes x,5,7 and 5 becomes x,5.
                    if (count >= 100)
                    {
                        if (count > 999)
                        {
                            count = 999;
                        }
                        numberBimapList.Add(_GetBitmapCacheByNum(count / 100));
                        numberBimapList.Add(_GetBitmapCacheByNum(count % 100 / 10));
                        numberBimapList.Add(_GetBitmapCacheByNum(count % 10));
                    }
                    else if (count >= 10)
                    {
                        numberBimapList.Add(_GetBitmapCacheByNum(count / 10));
                        numberBimapList.Add(_GetBitmapCacheByNum(count % 10));
                    }
                    else
                    {
                        numberBimapList.Add(_GetBitmapCacheByNum(count % 10));
                    }
                    _currentPlayItem.numComboBitmap = _CreateComboBitmap(numberBimapList);
                    // The glyph count, including the multiplication sign, sets the drawn width in
                    // _GetComboDrawRect.
                    _currentPlayItem.iNumImgCount = numberBimapList.Count;
                }
                System.Windows.Rect target = _GetComboDrawRect(_currentPlayItem.iNumImgCount, _currentPlayItem.iComboFrameIndex);
                dc.DrawImage(_currentPlayItem.numComboBitmap, target);
                // Combo frames advance per render; beyond kComboFrameCount the size stays at its
                // final value.
                _currentPlayItem.iComboFrameIndex++;
            }
            catch (System.Exception ex) 
            {
            }
        }

        private BitmapImage _GetBitmapCacheByNum(int num)                // 获取和取值0~9数字图片
        {
            // Input is clamped to 0 through 9, so every call maps to one of ten cached images.
            num = num > 9 ? 9 : num;
            num = num < 0 ? 0 : num;

            BitmapImage numBitmapImage;
            if (_numBitmapCache.ContainsKey(num))
            {
                numBitmapImage = _numBitmapCache[num];
            }
            else
            {
                // A glyph is loaded from resources on first use and reused afterwards.
                numBitmapImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/propbanner/combo/" + num.ToString() + ".png"));
                _numBitmapCache.Add(num, numBitmapImage);
            }
            return numBitmapImage;
        }

        private WriteableBitmap _CreateComboBitmap(List<BitmapImage> numBitmpList)  // 创建带combo图的bitmap
        {
            if (numBitmpList.Count == 0)
            {
                return null;
            }
            WriteableBitmap bitmap = null;
            try
            {
                // Total width assumes every glyph has the first glyph's width, and height is taken
                // from the first glyph; each glyph is still drawn at its own width, left to right.
                Rect totalRect = new Rect(0, 0, numBitmpList.ElementAt(0).Width * numBitmpList.Count, numBitmpList.ElementAt(0).Height);
                bitmap = new WriteableBitmap((int)totalRect.Width, (int)totalRect.Height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32, null);
                Byte[] dataBytes = new Byte[(int)totalRect.Width * (int)totalRect.Height * 4];

                DrawingVisual drawingVisual = new DrawingVisual();
                DrawingContext dc = drawingVisual.RenderOpen();
                double startWidth = 0.0;
                for (int i = 0; i < numBitmpList.Count; ++i)
                {
                    Rect drawRect = new Rect(startWidth, 0, numBitmpList.ElementAt(i).Width, numBitmpList.ElementAt(i).Height);
                    dc.DrawImage(numBitmpList.ElementAt(i), drawRect);
                    startWidth += numBitmpList.ElementAt(i).Width;
                }
                dc.Close();
                dc = null;

                // The composed drawing is rasterized at 96 DPI in Pbgra32; the stride is width
                // times 4 bytes, which matches the size dataBytes was allocated with.
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)totalRect.Width, (int)totalRect.Height, 96, 96, PixelFormats.Pbgra32);
                renderTargetBitmap.Render(drawingVisual);
                int stride = (renderTargetBitmap.PixelWidth * renderTargetBitmap.Format.BitsPerPixel + 7) / 8;
                renderTargetBitmap.CopyPixels(dataBytes, stride, 0);
                renderTargetBitmap.Freeze();

                // Pixels are copied into the WriteableBitmap under Lock and the whole area is
                // marked dirty so it is refreshed.
                bitmap.Lock();
                Int32Rect rect = new System.Windows.Int32Rect(0, 0, (int)totalRect.Width, (int)totalRect.Height);
                bitmap.WritePixels(rect, dataBytes, stride, 0);
                bitmap.AddDirtyRect(rect);
                bitmap.Unlock();
            }
            catch (System.Exception ex) 
            {
            }
            return bitmap;
        }

        private Rect _GetComboDrawRect(int count, int iFrame)                            // 计算 combo 绘制区域
        {
            // Each combo frame removes 13/6 of a pixel from the glyph width.
            double otherBaseWidth      = 13.0 / kComboFrameCount; // 减去多少
            double cFrame = iFrame > kComboFrameCount ? kComboFrameCount : iFrame;
            cFrame = cFrame < 0 ? 0 : cFrame;
            double basewidth = 35.0;
            double baseheight = basewidth * 38 / 29;
            double realwidth = basewidth;
            double realheight = baseheight;
            double offsetleft = 0.0;
            double offsettop = 0.0;

            double anchor_x = 240.0;
            double anchor_y = this.ActualHeight - 140.0;

            // Width shrinks linearly and height keeps the 38:29 ratio. Frame 0 gives 35 by about
            // 45.9. Frame 3 gives 28.5 by about 37.3, offset 6.5 right and about 4.3 down. Frame 6
            // and later give 22 by about 28.8, offset 13 and about 8.5.
            realwidth = basewidth - (otherBaseWidth * cFrame);
            realheight = realwidth * 38 / 29;
            // The left offset equals the width lost, so the counter moves right as it shrinks; the
            // top offset keeps it centred vertically on the full-size box.
            offsetleft = (basewidth - realwidth);
            offsettop = (baseheight - realheight) / 2;

            // The rectangle spans count glyphs at the current width, matching the combo bitmap of
            // count equal-width glyphs.
            return new Rect(
                            anchor_x + offsetleft,
                            anchor_y + offsettop,
                            realwidth * count,
                            realwidth * 38 / 29
                            );
        }

        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount, bool bUpdate, long lComboSeqId)     //  更新 combo 数据
        {
            try
            {
                if (_currentPlayItem == null) { return false; }
                // Only an update for the same user, prop and combo sequence applies; anything else
                // returns false and leaves playback untouched.
                if (_currentPlayItem.lUserId == lUserid && _currentPlayItem.iPropId == iPropId && lComboSeqId == _currentPlayItem.lComboId) //上层数据请求玩家id,礼物id和连击id等于动效对象的是同一个连击状态，亮
                {
                    // A count lower than the one shown is ignored but still reported as handled.
                    if (_currentPlayItem.iComboCount > iComboCount) { return true; }
                    _currentPlayItem.iComboCount = iComboCount;
                    // Resetting the combo frame and bitmap restarts the shrink animation, with
                    // newly built digits on the next render.
                    _currentPlayItem.iComboFrameIndex = 0;
                    _currentPlayItem.numComboBitmap = null;
                    _currentPlayItem.iNumImgCount = 0;

                    // With 18 or fewer frames left (6 combo frames plus 12), the run is marked to
                    // replay so the new count stays visible. For example, 40 frames at index 25
                    // leaves 15 and sets replay.
                    if (_currentPlayItem.iFrameCount - _currentPlayItem.iFrameIndex <= kComboFrameCount + 12)
                    {
                        _currentPlayItem.bNeedReplay = true;
                    }

                    // An upgrade is applied once: when it is allowed and not yet active, the
                    // upgraded state is set and a replay is forced. OnTimer then drops the frame
                    // list, and the upgraded frames load on the next run.
                    if (bUpdate && _currentPlayItem.bCanUpdate && !_currentPlayItem.bUpdateState) //是升级动效
                    {
                        if (!_currentPlayItem.bNeedReplay)
                        {
                            _currentPlayItem.bNeedReplay = true;
                        }
                        _currentPlayItem.bUpdateState = true;
                    }
                    return true;
                }
            }
            catch (Exception ex) 
            {
            }
            return false;
        }

        public void UpdateBigEffectItem(BigGiftSepicalEffectModel item)                                     // 生成 播放动效对象
        {
            try
            {
                // Setting a new item discards the old frame list so frames are reloaded for it.
                _currentPlayItem = item;
                vPlayFrameList = null;
                this.DataContext = _currentPlayItem;
            }
            catch (Exception ex) { }
        }

        public void CleanEffect()                                                                            // 强制把动画效果播完
        {
            // Stops playback immediately without invoking the finish callback; the invalidation
            // redraws the control with no frame.
            _timer.Stop();
            _currentPlayItem = null;
            vPlayFrameList = null;
            this.InvalidateVisual();
        }

        /// <summary>
        /// Builds a pack URI for the border image from the level number, or one shared image for
        /// god items regardless of level.
        /// </summary>
        private string GetAvatarBorderImage(int iLevel, bool bIsGod)
        {
            try
            {
                string str_level = iLevel.ToString();
                if (bIsGod)
                {
                    str_level = "chaoshen";
                }
                return "pack://application:,,,/Zenterix.PropModule;Component/Resources/GiftEffect/AvatarBorder/" + str_level + ".png";
            }
            catch
            {

            }
            return "";
        }
    }
}
