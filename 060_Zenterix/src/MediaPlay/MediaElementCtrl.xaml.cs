/*
 * A WPF control that draws video itself from a MediaPlayer borrowed from MediaElementManager,
 * instead of hosting a MediaElement. Setting Source to a new Uri borrows a free player, or reuses
 * the one already held, opens the Uri and applies Volume. Setting Source to null stops the player
 * and returns it through Close. While the control is loaded, each rendering frame invalidates the
 * visual at most once per 30 ms of tick count, and OnRender draws the current frame sized by
 * Stretch and clipped to RenderSize. Stop and Close set drawEmpty, so OnRender draws nothing until
 * Play clears it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zenterix.MediaPlay.ViewModel;

namespace Zenterix.MediaPlay
{
    /// <summary>
    /// MediaElementCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class MediaElementCtrl : UserControl
    {
        public static string LastReqAdv = "";
        /// <summary>
        /// Changing this to a different Uri is what acquires a player and opens the media; see the
        /// Source case in PropertyCallback.
        /// </summary>
        public Uri Source
        {
            get => (Uri)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
        /// <summary>
        /// Pushed to the held player when it changes, and copied onto the player right after a new
        /// Source opens; defaults to 0.
        /// </summary>
        public double Volume
        {
            get => (double)GetValue(VolumeProperty);
            set => SetValue(VolumeProperty, value);
        }
        /// <summary>
        /// Forwarded to the held player on change; opening a new Source does not reapply it, so the
        /// player keeps whatever mute state it already had.
        /// </summary>
        public bool IsMuted
        {
            get => (bool)GetValue(IsMutedProperty);
            set => SetValue(IsMutedProperty, value);
        }
        /// <summary>
        /// Read only in OnRender to size the video rectangle; PropertyCallback has no case for it,
        /// so a change shows on the next redraw.
        /// </summary>
        public Stretch Stretch
        {
            get => (Stretch)GetValue(StretchProperty);
            set => SetValue(StretchProperty, value);
        }
        public string AdvType
        {
            get => (string)GetValue(AdvTypeProperty);
            set => SetValue(AdvTypeProperty, value);
        }
        public event EventHandler<MediaExceptionEventArgs> MediaFailed
        {
            add => AddHandler(MediaFailedEvent, value);
            remove => RemoveHandler(MediaFailedEvent, value);
        }
        public event RoutedEventHandler MediaOpened
        {
            add => AddHandler(MediaOpenedEvent, value);
            remove => RemoveHandler(MediaOpenedEvent, value);
        }
        public event RoutedEventHandler MediaEnded
        {
            add => AddHandler(MediaEndedEvent, value);
            remove => RemoveHandler(MediaEndedEvent, value);
        }
        /// <summary>
        /// Not a dependency property: reads and writes go straight to the held player. With no
        /// player the getter returns TimeSpan.Zero and the setter does nothing.
        /// </summary>
        public TimeSpan Position
        {
            get
            {
                if (null != SafePlayerHandler)
                {
                    return SafePlayerHandler.Position;
                }
                return TimeSpan.Zero;
            }
            set
            {
                if (null != SafePlayerHandler)
                {
                    SafePlayerHandler.Position = value;
                }

            }

        }
        /// <summary>
        /// Every property registers the same PropertyCallback, which dispatches on the property
        /// name.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
                "Source", typeof(Uri), typeof(MediaElementCtrl),
                    new FrameworkPropertyMetadata(null, PropertyCallback));

        public static readonly DependencyProperty VolumeProperty = DependencyProperty.Register(
                "Volume", typeof(double), typeof(MediaElementCtrl),
                    new FrameworkPropertyMetadata(0d, PropertyCallback));

        public static readonly DependencyProperty IsMutedProperty = DependencyProperty.Register(
                "IsMuted", typeof(bool), typeof(MediaElementCtrl),
                    new FrameworkPropertyMetadata(false, PropertyCallback));

        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register(
                "Stretch", typeof(Stretch), typeof(MediaElementCtrl),
                    new FrameworkPropertyMetadata(Stretch.Uniform, PropertyCallback));

        // 控件广告类型
        public static readonly DependencyProperty AdvTypeProperty = DependencyProperty.Register(
                "AdvType", typeof(string), typeof(MediaElementCtrl),
                    new FrameworkPropertyMetadata("", PropertyCallback));

        /// <summary>
        /// Bubbling routed events, so a parent element can handle them for any MediaElementCtrl
        /// inside it.
        /// </summary>
        public static readonly RoutedEvent MediaFailedEvent = EventManager.RegisterRoutedEvent(
                "MediaFailed", RoutingStrategy.Bubble, typeof(EventHandler<MediaExceptionEventArgs>), typeof(MediaElementCtrl));

        public static readonly RoutedEvent MediaOpenedEvent = EventManager.RegisterRoutedEvent(
            "MediaOpened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MediaElementCtrl));

        public static readonly RoutedEvent MediaEndedEvent = EventManager.RegisterRoutedEvent(
            "MediaEnded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MediaElementCtrl));

        /// <summary>
        /// Shared change handler for the registered properties; obj is the control whose value
        /// changed. Only Source, Volume and IsMuted act on the player, and other names fall through
        /// the switch.
        /// </summary>
        private static void PropertyCallback(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var obj = depObj as MediaElementCtrl;
            switch (e.Property.Name)
            {
                case nameof(Source):
                    // Only an actual change of Uri does anything here.
                    if ((Uri)e.OldValue != (Uri)e.NewValue)
                    {
                        // Clearing Source while a player is held stops the player and returns it
                        // through Close, which also sets _Player to null.
                        if (null == e.NewValue && null != obj.SafePlayerHandler)
                        {
                            obj.Stop();
                            obj.Close();
                            return;
                        }

                        // Init enables FreePlayer; without it FreePlayer returns null and nothing
                        // opens.
                        if (null == obj.SafePlayerHandler)
                        {
                            obj.Init();
                        }
                        //指定视频
                        var player = obj.FreePlayer();
                        // No free player from the manager means the new Source is not played and
                        // no error is raised.
                        if (player == null)
                        {
                            return;
                        }
                        // Stop and Open(null) drop the previous media before the new Uri is opened
                        // on the same player.
                        player.Stop();
                        player.Open(null);
                        player.Open((Uri)e.NewValue);
                        // Volume is applied after Open, so the reopened player uses the control's
                        // current Volume.
                        player.Volume = obj.Volume;
                    }

                    break;
                case nameof(Volume):
                    // Before a player is held, a new Volume only stays in the property and is
                    // applied at the next Source open.
                    if (null != obj._Player)
                    {
                        obj._Player.Volume = (double)e.NewValue;
                    }
                    break;
                case nameof(MediaElementCtrl.Position):
                    if (null != obj._Player)
                    {
                        obj._Player.Position = (TimeSpan)e.NewValue;
                    }
                    break;
                case nameof(MediaElementCtrl.IsMuted):
                    if (null != obj._Player)
                    {
                        obj._Player.IsMuted = (bool)e.NewValue;
                    }
                    break;
            }
        }
        public MediaElementCtrl()
        {
            this.InitializeComponent();
            // The Rendering handler is attached only while the control is loaded, so an unloaded
            // control stops invalidating itself every frame.
            Loaded += MediaElementCtrl_Loaded;
            Unloaded += MediaElementCtrl_Unloaded;
        }

        private void MediaElementCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            CompositionTarget.Rendering -= CompositionTarget_Rendering;
        }

        private void MediaElementCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            CompositionTarget.Rendering += CompositionTarget_Rendering;
        }

        /// <summary>
        /// Set by Init; FreePlayer refuses to hand out a player until it is true.
        /// </summary>
        private bool _bInit;
        /// <summary>
        /// Player borrowed from MediaElementManager; null when none is held, which most members
        /// check through SafePlayerHandler.
        /// </summary>
        private MediaPlayer _Player;
        /// <summary>
        /// Tick count of the last Rendering pass that passed the 30 ms check; it starts at 0, so
        /// the first check compares against 0.
        /// </summary>
        ulong iLastTick;
        /// <summary>
        /// True after Stop or Close and false after Play; while it is true, OnRender draws nothing
        /// and the control stays blank.
        /// </summary>
        private bool drawEmpty;
        /// <summary>
        /// Counts OnRender passes skipped because a size was zero, so the error log can be
        /// throttled.
        /// </summary>
        private ulong countDrawZero;
        private void Init()
        {
            _bInit = true;
        }

        /// <summary>
        /// 不为空，则成功获取了空闲播放器
        /// </summary>
        private MediaPlayer SafePlayerHandler
        {
            get => _Player;
        }

        /// <summary>
        /// Returns the held player if there is one; otherwise asks MediaElementManager for a free
        /// player for this control and keeps it. Returns null when Init has not run or no player is
        /// free, and never creates a player.
        /// </summary>
        private MediaPlayer FreePlayer()
        {
            if (!_bInit)
            {// 不允许播放
                return null;
            }
            if (_Player == null)
            {
                var player = MediaElementManager.Instance.GetFreePlayer(this);
                if (player != null)
                {
                    _Player = player;
                }
                else
                {//空闲播放器不足，不创新新的
                    return null;
                }
            }
            return _Player;
        }

        /// <summary>
        /// Keeps the player but stops it; the repaint with drawEmpty set draws nothing, which
        /// clears the last frame.
        /// </summary>
        public void Stop()
        {
            try
            {
                SafePlayerHandler?.Stop();
                drawEmpty = true;
                InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// With no player it only logs, but it still clears drawEmpty, so frames from a player
        /// acquired later will be drawn.
        /// </summary>
        public void Play()
        {
            try
            {
                if (null == SafePlayerHandler)
                {
                    LogHelper.LogError("MediaElementCtrl播放器为空，不播放");
                }
                SafePlayerHandler?.Play();
                drawEmpty = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Hands the player back to MediaElementManager with the reason "Close" and forgets it, so
        /// the next Source change has to borrow a player again.
        /// </summary>
        public void Close()
        {
            try
            {
                MediaElementManager.Instance.SetPlayerFree(SafePlayerHandler,"Close");
                _Player = null;
                drawEmpty = true;
                InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the current GetTickCount64 value when more than 30 ms have passed since
        /// lastTickCount, otherwise 0, which the caller reads as too soon. For example, with last
        /// 1000, now 1025 gives 0 and now 1031 gives 1031.
        /// </summary>
        public ulong CheckReqTime(ulong lastTickCount)
        {
            ulong iNowTick = Win32.GetTickCount64();
            if ((iNowTick - lastTickCount) > 30)
            {
                return iNowTick;
            }
            return 0;
        }

        /// <summary>
        /// 刷新时刻，间隔超过30毫秒才刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            // iLastTick advances only on a passing check, so the interval is measured from the
            // last redraw and repaints come about every 31 ms at most.
            ulong iNewTick = CheckReqTime(iLastTick);
            if (iNewTick == 0)
            {
                return;
            }
            iLastTick = iNewTick;
            if (null == SafePlayerHandler)
            {
                return;
            }
            // Requests a new OnRender pass so the drawing is rebuilt from the player's current
            // state.
            InvalidateVisual();
        }

        //按Stretch计算视频绘制区域，并裁剪到渲染区域
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Nothing is drawn without a player or while drawEmpty is set, so only the control's
            // background shows.
            base.OnRender(drawingContext);

            if (null == SafePlayerHandler)
            {
                return;
            }
            
            if (drawEmpty)
            {
                return;
            }

            // The default target is the whole control, which is used unchanged for Stretch.Fill.
            Rect visibleRenderRect = new Rect(new Point(), RenderSize);
  
            int iNaturalVideoWidth = SafePlayerHandler.NaturalVideoWidth;
            int iNaturalVideoHeight = SafePlayerHandler.NaturalVideoHeight;

            double iWidth = RenderSize.Width;
            double iHeight = RenderSize.Height;
            // renderwidth 出现黑屏，至留底异常处理
            if (iNaturalVideoWidth <= 0 || iNaturalVideoHeight <= 0 || iWidth <= 0 || iHeight <= 0)
            {
                countDrawZero ++ ;
                // Logs the first zero-size pass and then every 1000th one (1, 1001, 2001, …), so a
                // lasting problem does not flood the log.
                if (countDrawZero%1000==1)
                {
                    LogHelper.LogError("MediaElementCtrl播放器为绘制区域存在0，NaturalVideoWidth=" + iNaturalVideoWidth + "，NaturalVideoHeight=" + iNaturalVideoHeight + "，RenderSize.Width=" + iWidth + "，RenderSize.Height=" + iHeight);
                }
                return;
            }


            if (Stretch == Stretch.Uniform)
            {//缩放到大小最大的边完全显示视频
                // Example: a 1920x1080 video in 800x600 gives ratios 0.4167 and 0.5556. The
                // minimum yields an 800x450 rectangle at (0, 75), with bands above and below.
                double widthRatio = iWidth / iNaturalVideoWidth;
                double heightRatio = iHeight / iNaturalVideoHeight;
                double minValue = Math.Min(widthRatio, heightRatio);
                //适应MediaElement自动调整视频宽高比
                double newWidth = iNaturalVideoWidth * minValue;
                double newHeight = iNaturalVideoHeight * minValue;
                double startX = (iWidth - newWidth) / 2;
                double startY = (iHeight - newHeight) / 2;
                visibleRenderRect = new Rect(startX, startY, newWidth, newHeight);
            }
            else if (Stretch == Stretch.UniformToFill)
            {//缩放视频到小值边，能覆盖渲染边缘
                double widthRatio = iWidth / iNaturalVideoWidth;
                double heightRatio = iHeight / iNaturalVideoHeight;
                // Example: the same 1920x1080 video in 800x600 takes the maximum 0.5556 and yields
                // 1066.7x600 at (-133.3, 0). The parts outside the control are cut off by the clip
                // below.
                double maxValue = Math.Max(widthRatio, heightRatio);
                //适应MediaElement自动调整视频宽高比
                double newWidth = iNaturalVideoWidth * maxValue;
                double newHeight = iNaturalVideoHeight * maxValue;
                double startX = (iWidth - newWidth) / 2;//可以正好居中，也可能是负数，使得视频显示不全
                double startY = (iHeight - newHeight) / 2;
                visibleRenderRect = new Rect(startX, startY, newWidth, newHeight);
            }
            else if (Stretch == Stretch.None)//视频宽高不变,超出RenderSize部分不显示
            {
                // Natural size drawn from the top-left corner; anything beyond RenderSize is cut
                // off by the clip.
                visibleRenderRect = new Rect(new Point(), new Size(SafePlayerHandler.NaturalVideoWidth, SafePlayerHandler.NaturalVideoHeight));
            }

            // 限制在容器渲染区域内
            var geometry = new RectangleGeometry(new Rect(RenderSize));
            // The clip keeps UniformToFill and None output from painting outside the control's
            // bounds.
            drawingContext.PushClip(geometry);
            drawingContext.DrawVideo(SafePlayerHandler, visibleRenderRect);
            drawingContext.Pop();
        }
    }
}
