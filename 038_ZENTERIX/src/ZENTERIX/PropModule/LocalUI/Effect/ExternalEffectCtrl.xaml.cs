/*
 * Plays a gift effect rendered by an external applet through VAP, with a banner and an error image
 * as fallback when that fails. The host passes the finish callback to InitItemLayout and the item
 * to UpdateEffectItem, then calls BeginAnimation, which requests navigation and starts a 70 ms
 * timer. Each tick is posted to the UI thread and runs PlayStateChange against the play state
 * shared through BigEffectVM.Instance, counting toward connect, retry and play timeouts. Success
 * or timeout ends in OnPlayMediaEnd, which clears the control and fires the callback. A failure
 * first shows an error image and a shrinking combo number for about three seconds. UpdateCombo can
 * refresh the number and restart playback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.PropModule.Model;
using Zenterix.PropModule.Model.Effect;
using Zenterix.PropModule.ViewModel;
using System.Timers;
using System.Windows.Resources;
using BelvaTra.Tools;

namespace Zenterix.PropModule.LocalUI.Effect
{
    public partial class ExternalEffectCtrl : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Timer interval in milliseconds. Every tick counter in this class is measured in these
        /// units.
        /// </summary>
        public const int _timeTick = 70;
        ExternalEffectModel _currentPlayItem = null;
        Timer _timer = null;
        /// <summary>
        /// PlayStateChange is not involved here; _GetComboDrawRect clamps the frame index to 0..6
        /// and keeps the final size for any later frame.
        /// </summary>
        static int kComboFrameCount = 6; // 连击数字缩放帧数

        Action _animFinsihCallBack;
        bool _playFinish;  // 动画播放完成    
        private BitmapImage _multiplyBimapImage = new BitmapImage(); // X 图标
        /// <summary>
        /// Holds the digit images 0 to 9, keyed by digit. _GetBitmapCacheByNum fills it lazily, and
        /// it is kept for the life of this control.
        /// </summary>
        private Dictionary<int, BitmapImage> _numBitmapCache = new Dictionary<int, BitmapImage>();
        private bool _bTimerStart = false;

        // Vap播放相关数据
        private int _iVapConnectTimes = 0;//VAP播放连接次数
        /// <summary>
        /// A wait times out when its counter exceeds this value, that is on the 121st tick, about
        /// 8.5 s at 70 ms per tick.
        /// </summary>
        private const int _kVapConnectTimeOutTick = 120;//VAP连接超时次数
        public bool bTimerStart
        {
            get { return _bTimerStart; }
            set { _bTimerStart = value; }
        }
        private int _iVapPlayTimes = 0;//VAP播放总次数
        /// <summary>
        /// Exceeded on the 431st tick in the connected state, about 30.2 s at 70 ms per tick.
        /// </summary>
        private const int _kVapPlayTimeOutTick = 430;//30s

        public bool bReplayVap = false;

        BitmapImage errorImage = null; // vap播放失败图片
        bool _bPlayFail;   // VAP播放失败   
        /// <summary>
        /// Counts the reconnect requests sent through FailedSendToClient. Only BeginAnimation
        /// resets it to 0.
        /// </summary>
        private int _iConnectRetryTime;     // vap播放错误重试次数
        /// <summary>
        /// Counts ticks after a failure until the play is ended. Clear and OnPlayMediaFail reset it
        /// to 0.
        /// </summary>
        private int _iFailCount; // 播放失败后终止播放的计数

        public ExternalEffectCtrl()
        {
            // Gives the XAML bindings an empty model until UpdateEffectItem replaces it.
            this.DataContext = new ExternalEffectModel();
            InitializeComponent();

            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;

            // 注册Applet断开连接回调
            BigEffectVM.Instance.ExternalAppletDisconneted = OnExternalAppletDisconneted;

            // Elapsed fires on a thread-pool thread every 70 ms with AutoReset. The timer stays
            // disabled until BeginAnimation starts it.
            _timer = new Timer(_timeTick);
            _timer.Elapsed += OnTimer;
            _timer.AutoReset = true;
            _timer.Enabled = false;
            _multiplyBimapImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/propbanner/combo/X.png"));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The control starts hidden once loaded, and Clear hides it again at the end of each
            // play.
            this.Visibility = Visibility.Hidden;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Only stores the item and rebinds it. Playback does not start until BeginAnimation is
        /// called.
        /// </summary>
        public void UpdateEffectItem(ExternalEffectModel item)
        {
            try
            {
                _currentPlayItem = item;
                this.DataContext = _currentPlayItem;

            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Log("PropModule", ex.Message, 2);
            }
        }

        /// <summary>
        /// Resets every per-play counter and flag, and sets the shared play state in BigEffectVM to
        /// 0 so PlayStateChange starts from the not-connected state. It then requests VAP
        /// navigation and starts the timer. With no item it clears and fires the finish callback at
        /// once. Returns true in both cases, and false only if an exception was caught.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            { 
                if (_currentPlayItem != null)
                {
   
                    // Stopping here and starting again at the end restarts the tick sequence for
                    // the new play.
                    _timer.Stop();
                    _playFinish = false;
                    _bPlayFail = false;
                    _iConnectRetryTime = 0;
                    bTimerStart = true;
                    _iVapConnectTimes = 0;
                    _iVapPlayTimes = 0;
                    BigEffectVM.Instance.iExternalGiftPlayState = 0;

                    // Both branches make the same call, so any type-0 gift with a non-empty
                    // sPropWebVapJson navigates whatever its iResourceId. Other items only get the
                    // timer.
                    if (_currentPlayItem.iGiftType == 0 && !string.IsNullOrEmpty(_currentPlayItem.sPropWebVapJson) && _currentPlayItem.iResourceId == 0)
                    {
                        _currentPlayItem.VapNavigate();
                    }
                    else if (_currentPlayItem.iGiftType == 0 && !string.IsNullOrEmpty(_currentPlayItem.sPropWebVapJson) && _currentPlayItem.iResourceId != 0)
                    {
                        _currentPlayItem.VapNavigate();
                    }

                    _timer.Start();
                    return true;
                }
                else
                {
                    _timer.Stop();
                    Clear();
                    if (_animFinsihCallBack != null)
                        _animFinsihCallBack();
                    return true;
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("PropModule", ex.Message, 2);
            }

            return false;
        }

        /// <summary>
        /// Stores the callback that OnPlayMediaEnd fires, as do BeginAnimation on a null item and
        /// OnTimer once the item is gone. Returns this control as the layout to host.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            { 
                _animFinsihCallBack = callBack;
                return this;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Log("PropModule", ex.Message, 2);
            }
            return null;
        }

        /// <summary>
        /// Elapsed runs on a pool thread, so all work is handed to InvokeOnUIAsync. Each tick
        /// advances the play state machine, then counts down after a failure or stops after a
        /// normal finish. It ends by invalidating so that OnRender redraws.
        /// </summary>
        private void OnTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    if (_currentPlayItem != null)
                    {
                        PlayStateChange();
                        // 处理动画完成和播放失败要约3秒再终止播放
                        if (_bPlayFail)
                        {
                            // Worked example: _iFailCount starts at 0 after OnPlayMediaFail and
                            // rises by one per tick, so the play ends on the 44th tick, about 3.1
                            // s later.
                            if (_iFailCount > 42)
                            {
                                _timer.Stop(); // 终止动画
                                OnPlayMediaEnd();
                            }
                            else
                            {
                                _iFailCount++;
                            }
                        }
                        else if (_playFinish)
                        {
                            // vap动画播放完成暂停定时器
                            _timer.Stop();
                        }
                    }
                    else
                    {
                        // Runs once Clear has dropped the item between ticks. It stops the timer
                        // and reports the finish to the host.
                        if (_timer.Enabled) { _timer.Stop(); }
                        if (_animFinsihCallBack != null)
                            _animFinsihCallBack();
                        LogHelper.LogInfo("bigeffect _currentPlayItem is null, this timer is gonna stop, anime finish.");
                    }

                    // Invalidating on every tick drives the combo animation, because
                    // _DoComboCartoon advances one frame per OnRender call.
                    this.InvalidateVisual();


                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws only after a failure. The error image is anchored at the left at its pixel size,
        /// with its bottom 20 px above the control's bottom, and the combo number follows.
        /// Rendering exceptions are swallowed.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            try
            {

                base.OnRender(dc);

                // 播放错误图片
                if (_bPlayFail)
                {
                    Rect r = new Rect(0, ActualHeight - errorImage.PixelHeight - 20, errorImage.PixelWidth, errorImage.PixelHeight);
                    dc.DrawImage(errorImage, r);
                    _DoComboCartoon(dc);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// 连击效果, 绘制连击数字
        /// </summary>
        /// <param name="dc"></param>
        private void _DoComboCartoon(DrawingContext dc)
        {
            // A combo count of 0 or 1 draws nothing.
            if (_currentPlayItem == null || _currentPlayItem.iComboCount <= 1)  //连击没有传或者小于2
            {
                return;
            }
            try
            {
                // Builds the number bitmap once per combo count: an X image followed by one image
                // per digit. Counts above 999 are clamped, so 1234 gives X,9,9,9 and 57 gives
                // X,5,7. UpdateCombo sets numComboBitmap to null to force a rebuild.
                int iNum = _currentPlayItem.iComboCount;
                if (_currentPlayItem.numComboBitmap == null)        //没有创建图片
                {
                    List<BitmapImage> numBitmpList = new List<BitmapImage>();
                    numBitmpList.Add(_multiplyBimapImage);
                    if (iNum >= 100)
                    {
                        if (iNum > 999) { iNum = 999; }
                        numBitmpList.Add(_GetBitmapCacheByNum(iNum / 100));
                        numBitmpList.Add(_GetBitmapCacheByNum(iNum % 100 / 10));
                        numBitmpList.Add(_GetBitmapCacheByNum(iNum % 10));
                    }
                    else if (iNum >= 10)
                    {
                        numBitmpList.Add(_GetBitmapCacheByNum(iNum / 10));
                        numBitmpList.Add(_GetBitmapCacheByNum(iNum % 10));
                    }
                    else { if (iNum <= 1) { return; } numBitmpList.Add(_GetBitmapCacheByNum(iNum % 10)); }

                    _currentPlayItem.numComboBitmap = _CreateComboBitmap(numBitmpList);
                    // The tile count includes the X and sets the drawn width in _GetComboDrawRect.
                    _currentPlayItem.iNumImgCount = numBitmpList.Count;
                }

                Rect r = _GetComboDrawRect(_currentPlayItem.iNumImgCount, _currentPlayItem.iComboFrameIndex);
                dc.DrawImage(_currentPlayItem.numComboBitmap, r);
                // Advances on each render, so the number shrinks one step per redraw until the
                // index passes 6.
                _currentPlayItem.iComboFrameIndex++;
            }
            catch { }

        }
        /// <summary>
        /// 从缓存拿数字图片
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private BitmapImage _GetBitmapCacheByNum(int num)
        {
            // Clamping to 0..9 means only the ten digit resources are ever requested.
            num = num > 9 ? 9 : num;
            num = num < 0 ? 0 : num;
            BitmapImage img;
            if (_numBitmapCache.ContainsKey(num))
            {
                img = _numBitmapCache[num];
            }
            else
            {
                // Loaded from the pack resource on first use and then cached, so repeated combos
                // reuse the same image.
                img = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/propbanner/combo/" + num + ".png"));
                _numBitmapCache.Add(num, img); ;
            }
            return img;
        }
        /// <summary>
        /// 根据图片列表创建位图
        /// </summary>
        /// <param name="numBitmpList"></param>
        /// <returns></returns>
        private WriteableBitmap _CreateComboBitmap(List<BitmapImage> numBitmpList)
        {
            // Places the images side by side in one bitmap. They are drawn into a DrawingVisual,
            // rasterised with RenderTargetBitmap at 96 DPI, and their pixels copied into a
            // WriteableBitmap. Returns null for an empty list. If a step throws, whatever bitmap
            // was created so far is returned.
            if (numBitmpList.Count == 0) { return null; }
            WriteableBitmap bitmap = null;
            try
            {

                // The total width assumes every tile is as wide as the first. Each tile is still
                // drawn at its own width, with x advancing by that width.
                Rect renderRect = new Rect(0, 0, numBitmpList.ElementAt(0).Width * numBitmpList.Count, numBitmpList.ElementAt(0).Height);

                bitmap = new WriteableBitmap((int)renderRect.Width, (int)renderRect.Height,
                96d, 96d, PixelFormats.Pbgra32, null);
                byte[] bits = new byte[(int)renderRect.Width * (int)renderRect.Height * 4];

                DrawingVisual drawingVisual = new DrawingVisual();
                DrawingContext drawingContext = drawingVisual.RenderOpen();
                double x = 0;
                for (int i = 0; i < numBitmpList.Count; ++i)
                {
                    Rect r = new Rect(x, 0, numBitmpList.ElementAt(i).Width, numBitmpList.ElementAt(i).Height);
                    drawingContext.DrawImage(numBitmpList.ElementAt(i), r);
                    x += numBitmpList.ElementAt(i).Width;
                }
                drawingContext.Close();
                drawingContext = null;
                RenderTargetBitmap target = new RenderTargetBitmap((int)renderRect.Width,
                (int)renderRect.Height,
                96d, 96d, PixelFormats.Pbgra32);
                target.Render(drawingVisual);
                // For Pbgra32, at 32 bits per pixel, this comes to width × 4 bytes per row. That
                // matches the width × height × 4 buffer allocated above.
                int stride = (target.PixelWidth * target.Format.BitsPerPixel + 7) / 8;
                target.CopyPixels(bits, stride, 0);
                target.Freeze();

                bitmap.Lock();

                Int32Rect dirtyRect = new Int32Rect(0, 0, (int)renderRect.Width, (int)renderRect.Height);
                bitmap.WritePixels(dirtyRect, bits, stride, 0);
                bitmap.AddDirtyRect(dirtyRect);

                bitmap.Unlock();
            }
            catch { }
            return bitmap;


        }
        /// <summary>
        /// 根据当前帧返回绘制区域
        /// </summary>
        /// <param name="count"></param>
        /// <param name="iFrame"></param>
        /// <returns></returns>
        private Rect _GetComboDrawRect(int count, int iFrame)
        {
            // Worked example: pad = 13/6 ≈ 2.17. Frame 0 gives a 35 × 45.9 tile at x = 240. Frame
            // 6 and beyond give 22 × 28.8, with the left edge 13 further right and the top about
            // 8.5 lower, keeping it centred on the starting height. The width is the tile size
            // times count, so 3 tiles at frame 6 span 66. The top sits 140 above the control's
            // bottom.
            double pad = (double)13 / kComboFrameCount; //每帧移动几个单位， 视觉上timer 大概70ms一帧
            double frame = iFrame;              //真实帧
            frame = frame > kComboFrameCount ? kComboFrameCount : frame;
            frame = frame < 0 ? 0 : frame;
            double realNum = 35;            //X的实际宽度
            double realNumHeight = realNum * 38 / 29;       //38x29 图片的比例
            double num = realNum;                  //缩放数字大小
            double numHeight = realNumHeight;             //缩放数字大小
            double offerX = 0;                       //数字缩放后的偏移
            double offerY = 0;

            double baseH = ActualHeight - 140;       //基础距离容器底部的高度

            num = realNum - pad * (frame);//缩小图片到iframe
            numHeight = num * 38 / 29;
            offerX = realNum - num;
            offerY = (realNumHeight - numHeight) / 2;

            return new Rect(240 + offerX, baseH + offerY, num * count, num * 38 / 29);

        }

        /// <summary>
        /// Applies a newer combo to the current item only when the user, the prop and the combo
        /// sequence all match; the prop may match either iPropId or iResourceId. Returns true when
        /// handled, including a stale update with a lower count, which is ignored. Returns false
        /// when there is no item, nothing matches, or an exception is caught.
        /// </summary>
        public bool UpdateCombo(int iPropId, long lUserid, int iComboCount, long lComboSeqId)
        {
            try
            {
                if (_currentPlayItem == null)
                {
                    return false;
                }

                if (_currentPlayItem.lUserId == lUserid)
                {
                    if (_currentPlayItem.iPropId == iPropId || _currentPlayItem.iResourceId == iPropId)
                    {
                        if (lComboSeqId == _currentPlayItem.lComboId)
                        {
                            if (_currentPlayItem.iComboCount > iComboCount)     // 判断连击顺序
                            {
                                return true;
                            }
                            // An equal or higher count restarts the shrink animation and forces
                            // the number bitmap to be rebuilt on the next render.
                            _currentPlayItem.iComboCount = iComboCount;
                            _currentPlayItem.iComboFrameIndex = 0;
                            _currentPlayItem.numComboBitmap = null;
                            _currentPlayItem.iNumImgCount = 0;

                            if (_currentPlayItem.iGiftType == 0 && !string.IsNullOrEmpty(_currentPlayItem.sPropWebVapJson))
                            {
                                // Type-0 VAP gifts restart playback so the effect replays with the
                                // new count.
                                OnRePlayMedia();
                            }
                            return true;
                        }
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// The constructor assigns this as the disconnect handler on BigEffectVM. It acts only
        /// while bTimerStart is set. Clearing that flag first turns later notifications into no-ops
        /// and stops PlayStateChange from advancing. About 1 s later the play is ended on the UI
        /// thread.
        /// </summary>
        public void OnExternalAppletDisconneted(bool disconneted)
        {
            if (disconneted && bTimerStart)
            {
                bTimerStart = false;

                LogHelper.LogError("Applet disconnected. Vap played end.");
                BelvaTra.Tools.DelayTaskHelp.Instance.AddTask(1000, (o) =>
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        OnPlayMediaEnd();

                    });

                }, null);
            }
        }

        /// <summary>
        /// Ends the current play: stops the timer, marks the item not playing, drops it and resets
        /// the counters, then redraws and hides the control. _bPlayFail and _playFinish stay as
        /// they are until the next BeginAnimation.
        /// </summary>
        public void Clear()
        {
            try
            {
                _timer.Stop();
                if (_currentPlayItem != null)
                {
                    _currentPlayItem.bIsPlaying = false;
                }

                _currentPlayItem = null;
                _iFailCount = 0;
                bTimerStart = false;
                _iVapConnectTimes = 0;
                _iVapPlayTimes = 0;

                this.InvalidateVisual();
                this.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("PropModule", ex.Message, 2);
            }
        }

        /// <summary>
        /// Exit for normal ends and timeouts. Clear runs before the host callback, so the host sees
        /// this control already emptied.
        /// </summary>
        private void OnPlayMediaEnd()
        {
            _playFinish = true;
            Clear();
            if (_animFinsihCallBack != null)
                _animFinsihCallBack();

        }
        /// <summary>
        /// Resetting the tick counters gives the replay fresh connect and play timeouts.
        /// bNeedReplay is true only for the duration of the VapNavigate call.
        /// </summary>
        private void OnRePlayMedia()
        {
            _iVapPlayTimes = 0;
            _iVapConnectTimes = 0;
            _currentPlayItem.bNeedReplay = true;
            _currentPlayItem.VapNavigate();
            _currentPlayItem.bNeedReplay = false;
        }

        /// <summary>
        /// Shows FailComboCtrl as a fallback. The banner is marked playing only when it has
        /// something to show: a name or sender for plain type-0 and type-1 gifts, or non-empty
        /// vDiyContent for type-0 gifts with a resource id.
        /// </summary>
        private void OnPlayMediaFail()
        {
            FailComboCtrl.Visibility = Visibility.Visible;
            // VAP播放失败显示普通礼物弹幕
            if (_currentPlayItem.iGiftType == 0 && !string.IsNullOrEmpty(_currentPlayItem.sPropWebVapJson) && _currentPlayItem.iResourceId == 0)
            {
                tbGiftName.Text = _currentPlayItem.sPropName;
                tbSender.Text = _currentPlayItem.sNick;
                if (_currentPlayItem.sPropName.CompareTo("") != 0 || _currentPlayItem.sNick.CompareTo("") != 0)
                {
                    _currentPlayItem.bIsPlaying = true;//弹幕只有在播放失败时候显示
                }
            }
            else if (_currentPlayItem.iGiftType == 0 && !string.IsNullOrEmpty(_currentPlayItem.sPropWebVapJson) && _currentPlayItem.iResourceId != 0)
            {
                if (_currentPlayItem.vDiyContent != null && _currentPlayItem.vDiyContent.Count != 0)
                {
                    _currentPlayItem.bIsPlaying = true;//弹幕只有在播放失败时候显示
                }
            }
            else if (_currentPlayItem.iGiftType == 1)
            {
                tbGiftName.Text = _currentPlayItem.sPropName;
                tbSender.Text = _currentPlayItem.sNick;
                if (_currentPlayItem.sPropName.CompareTo("") != 0 || _currentPlayItem.sNick.CompareTo("") != 0)
                {
                    _currentPlayItem.bIsPlaying = true;//弹幕只有在播放失败时候显示
                }
            }


            if (_currentPlayItem == null)
            {
                _iFailCount = 0;
                bTimerStart = false;
                _iVapConnectTimes = 0;
                _iVapPlayTimes = 0;
                return;
            }

            // 防止无限次请求
            if (!BigEffectVM.Instance._dictVapFailUrl.ContainsKey(_currentPlayItem.sPropBigGiftWeb))
            {
                // The ContainsKey check keeps Dictionary.Add from throwing on a URL that already
                // failed. The dictionary is shared through BigEffectVM.
                BigEffectVM.Instance._dictVapFailUrl.Add(_currentPlayItem.sPropBigGiftWeb, true);
            }
            _iVapConnectTimes = 0;
            // Switches OnRender to the error image and OnTimer to the fail countdown. Clearing
            // bTimerStart below stops PlayStateChange from doing anything more for this play.
            _bPlayFail = true;

            if (errorImage == null)
            {
                // Fetched on the first failure and reused afterwards.
                errorImage = GiftEffectResMgr.Instance.GetEffectErrorBitmapImage();
            }

            _iFailCount = 0;
            bTimerStart = false;
            _iVapConnectTimes = 0;
            _iVapPlayTimes = 0;
        }

        /// <summary>
        /// Runs once per tick while bTimerStart is set and reads the shared iExternalGiftPlayState,
        /// which BeginAnimation reset to 0. While not connected, it counts toward a reconnect or a
        /// failure; while connected, toward the play timeout. A thread-end state finishes normally,
        /// and any other value fails at once.
        /// </summary>
        private void PlayStateChange()
        {
            if (bTimerStart)
            {
                if (_bPlayFail)
                {
                    _iVapConnectTimes++;
                    if (_iVapConnectTimes > _kVapConnectTimeOutTick)
                    {
                        LogHelper.LogError("Vap has played failed. Vap connected timeout");
                        OnPlayMediaFail();
                    }
                }

                // 0外部Applet未链接/1已链接/2断开连接
                if (BigEffectVM.Instance.iExternalGiftPlayState == (int)EMExternalGiftPlayState.enNone)
                {
                    //状态0：Vap连接Applet超时
                    _iVapConnectTimes++;
                    // Allows at most 3 reconnect requests, each after about 8.4 s without a
                    // connection. After that, one more such wait ends the play as a failure.
                    if (_iConnectRetryTime < 3 && _iVapConnectTimes > _kVapConnectTimeOutTick)
                    {
                        LogHelper.LogError("Vap connected timeout");
                        // Worked example: the third request goes out after about 25.4 s without a
                        // connection, and the failure follows about 8.5 s later, near 33.9 s in
                        // all.
                        _currentPlayItem.FailedSendToClient();//Applet客户端游戏Vap未及时链接，进行第几次的重连尝试;
                        _iConnectRetryTime++;
                        _iVapConnectTimes = 0;
                    }
                    else if (_iConnectRetryTime >= 3 && _iVapConnectTimes > _kVapConnectTimeOutTick)
                    {
                        LogHelper.LogError("Vap connected timeout");
                        OnPlayMediaFail();
                    }
                }
                else if (BigEffectVM.Instance.iExternalGiftPlayState == (int)EMExternalGiftPlayState.enConneted)
                {
                    //状态1：Vap已连接Applet，未结束
                    _iVapPlayTimes++;
                    if (_iVapPlayTimes > _kVapPlayTimeOutTick)
                    {
                        LogHelper.LogError("Vap played timeout");
                        // Passing the play timeout counts as a normal end, not a failure, so no
                        // error image is shown.
                        OnPlayMediaEnd();
                    }
                }
                else if (BigEffectVM.Instance.iExternalGiftPlayState == (int)EMExternalGiftPlayState.enThreadEnd)
                {
                    // The applet has reported a finished play, so the item is cleared and the host
                    // notified before logging.
                    OnPlayMediaEnd();
                    //状态2：Vap已连接Applet正常播放结束
                    if (_currentPlayItem == null || string.IsNullOrEmpty(_currentPlayItem.sPropBigGiftWeb))
                    {
                        LogHelper.LogInfo("Vap played Finished!");
                    }
                    else
                    {
                        LogHelper.LogInfo("Vap played Finished! URL: " + _currentPlayItem.sPropBigGiftWeb);
                    }


                }
                else
                {
                    LogHelper.LogError("Vap played error. Can't not connect or Source error.");
                    // Any unrecognised state value is handled as a playback failure.
                    OnPlayMediaFail();
                }

            }
        }
    }
}
