/*
 * Shows video whose frames arrive in a named shared-memory section. On Loaded the control
 * registers with the MediaPlayMmfViewModel singleton, and it forwards Source, Volume, IsMuted and
 * Position changes to that view model as named messages keyed by its CtrlId. Play wraps the
 * section in an InteropBitmap displayed by the Video image, and a per-frame Rendering handler
 * invalidates that bitmap about every 30 ms while playing, so WPF rereads the pixels. Calls must
 * follow Loaded: Open and all messages do nothing while vm is null, and Play needs the view
 * model's entry for this CtrlId to carry an MmfName. Callbacks that Open sets on that entry come
 * back as the MediaOpened, MediaEnded and MediaFailed routed events, and the state moves through
 * Open, Play, Pause, Stop and Close.
 */
using Zenterix.MediaPlay.ViewModel;
using BelvaTra.UI;
using System;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using ContentControl = System.Windows.Controls.ContentControl;

/*MmeMessge Process*/

namespace Zenterix.MediaPlay
{
    /// <summary>
    /// MediaPlayMmfCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class MediaPlayMmfCtrl
    {
        /// <summary>
        /// Setting Source calls Open with the URI's OriginalString, or calls Open(null) when the
        /// property is cleared; see PropertyCallback.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
        DependencyProperty.Register("Source", typeof(Uri), typeof(MediaPlayMmfCtrl),
        new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PropertyCallback)));

        /// <summary>
        /// Each change reaches the view model as a DoVolumeChanged message carrying the new double.
        /// </summary>
        public static readonly DependencyProperty VolumeProperty =
                                DependencyProperty.Register("Volume", typeof(double), typeof(MediaPlayMmfCtrl),
                                new FrameworkPropertyMetadata((double)0.0, new PropertyChangedCallback(PropertyCallback)));

        public static readonly DependencyProperty IsMutedProperty =
           DependencyProperty.Register("IsMuted", typeof(bool), typeof(MediaPlayMmfCtrl),
           new FrameworkPropertyMetadata(false, new PropertyChangedCallback(PropertyCallback)));

        public static readonly DependencyProperty StretchProperty =
            DependencyProperty.Register("Stretch", typeof(Stretch), typeof(MediaPlayMmfCtrl),
            new FrameworkPropertyMetadata(Stretch.Uniform, new PropertyChangedCallback(PropertyCallback)));

        /// <summary>
        /// Private; holds the InteropBitmap that Play builds over the shared memory and that the
        /// Rendering handler invalidates; Stop and Disposed set it to null.
        /// </summary>
        private static readonly DependencyProperty VideoSourceProperty =
           DependencyProperty.Register("VideoSource", typeof(ImageSource), typeof(MediaPlayMmfCtrl),
           new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PropertyCallback)));

        /// <summary>
        /// Passed to the view model in AddCtrl; the value HomePage keeps the control registered
        /// across unload and reload.
        /// </summary>
        public static readonly DependencyProperty AdvTypeProperty =
           DependencyProperty.Register("AdvType", typeof(string), typeof(MediaPlayMmfCtrl),
           new FrameworkPropertyMetadata("", new PropertyChangedCallback(PropertyCallback)));

        public static readonly DependencyProperty VideoWidthProperty =
         DependencyProperty.Register("VideoWidth", typeof(double), typeof(MediaPlayMmfCtrl), new FrameworkPropertyMetadata((double)0));
        public static readonly DependencyProperty VideoHeightProperty =
            DependencyProperty.Register("VideoHeight", typeof(double), typeof(MediaPlayMmfCtrl), new FrameworkPropertyMetadata((double)0));

        /// <summary>
        /// Bubbling routed event carrying MediaExceptionEventArgs; raised from callback_MediaFailed
        /// and after repeated failures in Play.
        /// </summary>
        public static readonly RoutedEvent MediaFailedEvent = EventManager.RegisterRoutedEvent("MediaFailed", RoutingStrategy.Bubble, typeof(EventHandler<MediaExceptionEventArgs>), typeof(MediaPlayMmfCtrl));
        public static readonly RoutedEvent MediaOpenedEvent = EventManager.RegisterRoutedEvent("MediaOpened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MediaPlayMmfCtrl));
        public static readonly RoutedEvent MediaEndedEvent = EventManager.RegisterRoutedEvent("MediaEnded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MediaPlayMmfCtrl));

        public event EventHandler<MediaExceptionEventArgs> MediaFailed
        {
            add { AddHandler(MediaFailedEvent, value); }
            remove { RemoveHandler(MediaFailedEvent, value); }
        }

        public event RoutedEventHandler MediaOpened
        {
            add { AddHandler(MediaOpenedEvent, value); }
            remove { RemoveHandler(MediaOpenedEvent, value); }
        }

        public event RoutedEventHandler MediaEnded
        {
            add { AddHandler(MediaEndedEvent, value); }
            remove { RemoveHandler(MediaEndedEvent, value); }
        }

        /// <summary>
        /// Shared change handler for the registered properties; only Source, Volume and IsMuted
        /// act, and every other name falls through to the default case. Exceptions are logged and
        /// not rethrown to the code that set the property.
        /// </summary>
        private static void PropertyCallback(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                MediaPlayMmfCtrl ctrlSpirit = depObj as MediaPlayMmfCtrl;
                switch (e.Property.Name)
                {
                    case "Source":
                        if (e.NewValue != null)
                        {
                            var value = (Uri)(e.NewValue);
                            // OriginalString passes the text as it was given, without the escaping
                            // of AbsoluteUri, and it also works for relative URIs.
                            ctrlSpirit.Open(value.OriginalString);
                        }
                        else
                        {
                            // Open(null) still resizes and rebinds the callbacks, then sends
                            // DoOpenSource with a null source unless the debug override applies.
                            ctrlSpirit.Open(null);
                        }
                        break;
                    case "Volume":
                        if (e.NewValue != e.OldValue)
                        {
                            ctrlSpirit.SendMessage("DoVolumeChanged", (double)(e.NewValue));
                        }
                        break;
                    case "IsMuted":
                        if (e.NewValue != e.OldValue)
                        {
                            ctrlSpirit.SendMessage("DoIsMutedChanged", (bool)(e.NewValue));
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Set on Loaded from GetHashCode and used as the key in every call to the view model.
        /// </summary>
        public int CtrlId { get { return _ctrlId; } }

        int _ctrlId;
        /// <summary>
        /// Pixel size of the control as measured by the last Open, with 342 by 192 used before
        /// layout.
        /// </summary>
        int ImageWidth;
        int ImageHeight;

        public State state { get { return _state; } }
        State _state = State.None;

        /// <summary>
        /// Becomes true after the first Loaded; with AdvType HomePage it makes later Loaded events
        /// return early.
        /// </summary>
        bool init = false;
        /// <summary>
        /// True only between a successful Play and the next Pause or Stop; gates the frame
        /// invalidation in the Rendering handler.
        /// </summary>
        bool bPlay;
        /// <summary>
        /// Counts consecutive exceptions in Play; reset to 0 as soon as OpenExisting succeeds.
        /// </summary>
        int failOpenMmf;

        MediaPlayMmfViewModel vm;

        /// <summary>
        /// Points at the section Play last opened; Disposed drops the reference.
        /// </summary>
        MemoryMappedFile memoryMappedFile;

        public Uri Source
        {
            get { return (Uri)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public double Volume
        {
            get { return (double)GetValue(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        public bool IsMuted
        {
            get { return (bool)GetValue(IsMutedProperty); }
            set { SetValue(IsMutedProperty, value); }
        }

        public Stretch Stretch
        {
            get { return (Stretch)GetValue(StretchProperty); }
            set { SetValue(StretchProperty, value); }
        }

        ImageSource VideoSource
        {
            get { return (ImageSource)GetValue(VideoSourceProperty); }
            set { SetValue(VideoSourceProperty, value); }
        }

        public string AdvType
        {
            get { return (string)GetValue(AdvTypeProperty); }
            set { SetValue(AdvTypeProperty, value); }
        }

        public double VideoWidth
        {
            get { return (double)GetValue(VideoWidthProperty); }
            set { SetValue(VideoWidthProperty, value); }
        }

        public double VideoHeight
        {
            get { return (double)GetValue(VideoHeightProperty); }
            set { SetValue(VideoHeightProperty, value); }
        }

        /// <summary>
        /// Write-only; each assignment sends the TimeSpan to the view model as DoPositionChanged
        /// and is ignored when vm is null.
        /// </summary>
        public TimeSpan Position { set { this.SendMessage("DoPositionChanged", value); } }

        /// <summary>
        /// The load handlers are attached here, so the control registers with the view model only
        /// once it enters a loaded tree; errors from InitializeComponent are logged.
        /// </summary>
        public MediaPlayMmfCtrl()
        {
            try
            {
                InitializeComponent();
                this.Unloaded += new RoutedEventHandler(MediaPlayMmfCtrl_Unloaded);
                this.Loaded += new RoutedEventHandler(MediaPlayMmfCtrl_Loaded);
                this.IsVisibleChanged += MediaPlayMmfCtrl_IsVisibleChanged;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void MediaPlayMmfCtrl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Subscribes to per-frame rendering, takes the shared view model, uses the instance hash
        /// code as CtrlId and registers that id with AdvType. A HomePage control that is already
        /// initialized skips all of this, so it is not subscribed or added twice.
        /// </summary>
        private void MediaPlayMmfCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                MediaPlayMmfCtrl ctrlSpirit = sender as MediaPlayMmfCtrl;
                if (this.init && ctrlSpirit.AdvType == "HomePage") return;
                CompositionTarget.Rendering += CompositionTarget_Rendering;
                this.vm = MediaPlayMmfViewModel.Instance;
                this._ctrlId = this.GetHashCode();
                this.vm.AddCtrl(this.CtrlId, this.AdvType);
                this.init = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Reverses Loaded: it unsubscribes from rendering, removes the entry and clears vm.
        /// HomePage controls return early and stay registered, with the rendering handler still
        /// attached.
        /// </summary>
        private void MediaPlayMmfCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                MediaPlayMmfCtrl ctrlSpirit = sender as MediaPlayMmfCtrl;
                if (ctrlSpirit.AdvType == "HomePage") return;
                CompositionTarget.Rendering -= CompositionTarget_Rendering;
                this.vm.RemoveCtrl(this.CtrlId);
                // With vm cleared first, any later property change, Open or Play does nothing
                // until the next Loaded.
                vm = null; this.Disposed();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Drops the displayed bitmap and the section reference; called from Unloaded and Close.
        /// </summary>
        private void Disposed()
        {
            this.VideoSource = null;
            if (memoryMappedFile != null)
            {
                memoryMappedFile = null;
            }
        }

        /// <summary>
        /// Central route for messages; it does nothing when vm is null, so callers need not check.
        /// </summary>
        private void SendMessage(string message, object value)
        {
            if (vm != null)
            {
                vm.SendMessage(this.CtrlId, message, value);
            }
        }

        /// <summary>
        /// Prepares this control's view model entry and asks the view model to open the source. It
        /// picks the image size, rebinds the three callbacks, sets the requested frame size and
        /// sends DoOpenSource. It builds no bitmap; Play does that once the entry names a section.
        /// </summary>
        public void Open(string source)
        {
            try
            {
                if (vm == null)
                {
                    return;
                }
                // Before layout, ActualWidth or ActualHeight is 0, so a default size of 342 by 192
                // is used.
                if (ActualHeight == 0 || ActualWidth == 0)
                {
                    ImageWidth = 342; ImageHeight = 192;
                }
                else
                {
                    ImageWidth = (int)(ActualWidth);
                    ImageHeight = (int)(ActualHeight);
                }

                var model = vm.GetDataByCtrlId(this.CtrlId);
                if (model == null)
                {
                    LogHelper.LogError("输入的source为空");
                    return;
                }
                model.MediaEnded = callback_MediaEnded;
                model.MediaFailed = callback_MediaFailed;
                model.MediaOpened = callback_MediaOpened;
                // Requests frames at 1.5 times the control size, truncated to int: a 400 by 300
                // control asks for 600 by 450, and the 342 by 192 fallback gives 513 by 288.
                model.Width = (int)(ImageWidth * 1.5);//模糊
                model.Height = (int)(ImageHeight * 1.5);
                LogHelper.LogInfo(String.Format("MmfMedia 发送Open到管道申请打开媒体, MmfName={0}, CtrlId={1}, ImageSize={2},",  model.MmfName,CtrlId, model.ImageSize) +
                    String.Format(" Width={0}, Height={1}", model.Width, model.Height));
                // When the debug file at the fixed C: path exists and its DebugOption section sets
                // MmfMediaSource, that value replaces the requested source.
                if (System.IO.File.Exists("C:\\huyatest1111.test") && !string.IsNullOrEmpty(Test.GetDebugString("MmfMediaSource")))
                {
                    SendMessage("DoOpenSource", Test.GetDebugString("MmfMediaSource"));
                }
                else
                {
                    SendMessage("DoOpenSource", source);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Clears the bitmap and stops invalidation locally, then sends DoStop; the state becomes
        /// Stop even when vm is null.
        /// </summary>
        public void Stop()
        {
            try
            {
                bPlay = false;
                VideoSource = null;
                Video.Source = null;
                SendMessage("DoStop", null);
                _state = State.Stop;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Maps the section named by the entry's MmfName, shows it as a Bgr32 InteropBitmap and
        /// then sends DoPlay. It does nothing after Close or before Loaded. Failures are counted,
        /// and MediaFailed is raised only after more than 10 in a row, so Play can be retried while
        /// OpenExisting still fails because the section does not exist yet.
        /// </summary>
        public void Play()
        {
            try
            {
                if (vm == null || this.state == State.Close)
                {
                    return;
                }

                var model = vm.GetDataByCtrlId(this.CtrlId);
                if (model == null)
                {
                    return;
                }
                LogHelper.LogInfo(String.Format("MmfMedia Play, MmfName={0}, CtrlId={1}, ImageSillze={2},", model.MmfName, CtrlId, model.ImageSize) +
                    String.Format(" Width={0}, Height={1}, ImageWidth={2}, ImageHeight={3}", model.Width, model.Height, model.ImageWidth, model.ImageHeight));

                // An empty name means the entry has no section yet; throwing here routes the call
                // into the failure count below.
                if (string.IsNullOrEmpty(model.MmfName))
                {
                    throw new Exception("model.MmfName is empty");
                }

                // The local mmf and the memoryMappedFile field refer to the same object, and the
                // using block disposes it when the block ends.
                using (MemoryMappedFile mmf = memoryMappedFile = MemoryMappedFile.OpenExisting(model.MmfName))
                {
                    failOpenMmf = 0;
                    var intPtr = memoryMappedFile.SafeMemoryMappedFileHandle.DangerousGetHandle();
                    // Uses the entry's ImageWidth and ImageHeight when both are nonzero, otherwise
                    // the Width and Height requested in Open. Stride is the byte length of one row
                    // in the section; at 4 bytes per Bgr32 pixel, a packed 600-pixel row is 2400
                    // bytes.
                    if (model.ImageWidth == 0 || model.ImageHeight == 0)
                        VideoSource = (InteropBitmap)Imaging.CreateBitmapSourceFromMemorySection(
                        intPtr, model.Width, model.Height,
                        PixelFormats.Bgr32, model.Stride, 0);
                    else
                        VideoSource = (InteropBitmap)Imaging.CreateBitmapSourceFromMemorySection(
                        intPtr, model.ImageWidth, model.ImageHeight,
                        PixelFormats.Bgr32, model.Stride, 0);
                    // Stretch is copied only here, so a change to the property takes effect at the
                    // next Play.
                    Video.Stretch = this.Stretch;
                    Video.Source = VideoSource;
                    SendMessage("DoPlay", null);
                    _state = State.Play;
                    bPlay = true;
                }
            }
            catch (Exception ex)
            {
                // Example: the first ten failing calls only log; the eleventh, and each one after
                // it, also raises MediaFailed until a successful open resets the count.
                failOpenMmf++;
                if (failOpenMmf > 10)
                {
                    MediaExceptionEventArgs ext = new MediaExceptionEventArgs(ex);
                    ext.RoutedEvent = MediaFailedEvent;
                    this.RaiseEvent(ext);
                }
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Runs Stop, then drops the bitmap and section, then sets Close, which makes Play return
        /// at once until Stop or callback_MediaOpened changes the state again.
        /// </summary>
        public void Close()
        {
            try
            {
                Stop();
                this.Disposed();
                _state = State.Close;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Only a playing control pauses; in any other state the call sends nothing and changes
        /// nothing.
        /// </summary>
        public void Pause()
        {
            try
            {
                if (state == State.Play)
                {
                    SendMessage("DoPause", null);
                    _state = State.Pause;
                    bPlay = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Tick of the last frame invalidation; it starts at 0, so the first rendering call after
        /// Play passes the check.
        /// </summary>
        ulong iLastTick;

        /// <summary>
        /// Returns the current GetTickCount64 value when more than 30 ms have passed since
        /// lastTickCount, otherwise 0 so the caller skips. Example: with last 1000, a current 1025
        /// gives 0 and a current 1031 gives 1031.
        /// </summary>
        public ulong CheckReqTime(ulong lastTickCount)
        {
            ulong curTickCount = Win32.GetTickCount64();
            if (curTickCount - lastTickCount > 30)
            {
                return curTickCount;
            }
            return 0;
        }

        
        /// <summary>
        /// Runs once per WPF frame while subscribed; it invalidates only while bPlay is set, and at
        /// most once per 30-plus ms, which is about 33 times a second.
        /// </summary>
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            if (!bPlay) return;
            //计算申请时间是否合法
            ulong lastTick = CheckReqTime(iLastTick);
            if (lastTick == 0) return;
            iLastTick = lastTick;

            var interopBitmap = VideoSource as InteropBitmap;
            // Invalidate makes WPF reread the pixels from the memory section, so the newest frame
            // is drawn; any other ImageSource type is skipped.
            if (interopBitmap != null) interopBitmap.Invalidate();
        }

        /// <summary>
        /// Set on the view model entry by Open; the routed event is raised inside
        /// Helper.InvokeOnUIAsync rather than directly on the calling thread, and errors while
        /// raising it are logged.
        /// </summary>
        public void callback_MediaFailed(Exception ErrorException)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    MediaExceptionEventArgs ex = new MediaExceptionEventArgs(ErrorException);
                    ex.RoutedEvent = MediaFailedEvent;
                    this.RaiseEvent(ex);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.ToString());
                }
            });
        }

        /// <summary>
        /// The state changes at once on the calling thread, before MediaOpened is raised through
        /// Helper.InvokeOnUIAsync.
        /// </summary>
        public void callback_MediaOpened(EventArgs e)
        {
            _state = State.Open;
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    RoutedEventArgs ex = new RoutedEventArgs(MediaOpenedEvent, e);
                    this.RaiseEvent(ex);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.ToString());
                }
            });
        }

        /// <summary>
        /// Same pattern as callback_MediaOpened, but the state is left unchanged.
        /// </summary>
        public void callback_MediaEnded(EventArgs e)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    RoutedEventArgs ex = new RoutedEventArgs(MediaEndedEvent, e);
                    this.RaiseEvent(ex);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.ToString());
                }
            });
        }
    }

}
