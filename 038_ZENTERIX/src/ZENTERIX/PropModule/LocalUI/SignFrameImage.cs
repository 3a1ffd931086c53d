/*
 * Plays a frame sequence once from the start each time Play is called, then invokes
 * FinishCallback. Frames are described in IconSource in the same "#-#"-separated form as
 * FrameImage. They are decoded on a thread-pool thread into a locked list, and the first frame is
 * shown afterwards on the UI thread. A System.Timers.Timer raises ticks on a pool thread, and each
 * tick is posted to the UI thread, where HandleTimer advances one frame and stops after the last
 * one. Losing visibility, unloading or a new resource stops playback, and only Play starts it
 * again.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.UI.Wnd;
using BelvaTra.UI;
using System.Threading;

namespace Zenterix.PropModule.LocalUI
{
    public class SignFrameImage : Image
    {
        /// <summary>
        /// 当前索引
        /// </summary>
        private int _showIndex;
        /// <summary>
        /// 播放时间
        /// </summary>
        public System.Timers.Timer _playTimer = null;

        /// <summary>
        /// Invoked with this control on the UI thread when a tick finds no frame after the current
        /// one, just before the timer stops.
        /// </summary>
        public Action<object> FinishCallback;

        /// <summary>
        /// 图片资源
        /// </summary>
        public static readonly DependencyProperty IconSourceProperty = null;
        /// <summary>
        /// 播放间隔
        /// </summary>
        public static readonly DependencyProperty PlayIntervalProperty = null; 
        static SignFrameImage()
        {
            IconSourceProperty = DependencyProperty.Register("IconSource", typeof(string), typeof(SignFrameImage), new PropertyMetadata(new PropertyChangedCallback(ResourceChangePropertyCallBack)));
            PlayIntervalProperty = DependencyProperty.Register("PlayInterval", typeof(double), typeof(SignFrameImage), new PropertyMetadata(new PropertyChangedCallback(PlayIntervalPropertyCallBack)));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SignFrameImage), new FrameworkPropertyMetadata(typeof(SignFrameImage)));
        }
        /// <summary>
        /// 播放间隔
        /// </summary>
        private double _playInterval = 30;
        /// <summary>
        /// 加载的图片集合
        /// </summary>
        private List<ImageSource> _images = new List<ImageSource>();
        public SignFrameImage()
        {
            this.IsVisibleChanged += SignFrameImage_IsVisibleChanged;
            this.Unloaded += SignFrameImage_Unloaded;
            // The timer runs at 30 ms until PlayInterval changes, and only Play starts it.
            _playTimer = new System.Timers.Timer(30);
            // Elapsed fires on a thread-pool thread, so OnTimer posts the work to the UI thread.
            _playTimer.Elapsed += OnTimer;                            
        }

        private void SignFrameImage_Unloaded(object sender, RoutedEventArgs e)
        {
            StopTimer();
        }

        /// <summary>
        /// 资源文件
        /// </summary>
        public String IconSource
        {
            get
            {
                return (String)(GetValue(IconSourceProperty));
            }
            set
            {
                SetValue(IconSourceProperty, value);
            }
        }


        /// <summary>
        /// 播放间隔 
        /// </summary>
        public double PlayInterval
        {
            get
            {
                return (double)(GetValue(PlayIntervalProperty));
            }
            set
            {
                SetValue(PlayIntervalProperty, value);
            }
        }      

        /// <summary>
        /// 播放间隔改变后的回调 
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void PlayIntervalPropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                SignFrameImage img = (SignFrameImage)d;
                img._playInterval = img.PlayInterval;
                // System.Timers.Timer throws for intervals of 0 or less. The catch absorbs that
                // and keeps the previous timer interval, although _playInterval already holds the
                // new value.
                img.UpdataTimer();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 停止定时器
        /// </summary>
        private void StopTimer()
        {
            if (_playTimer.Enabled)
            {
                _playTimer.Stop();
            }
        }
        /// <summary>
        /// 更新定时器
        /// </summary>
        private void UpdataTimer()
        {            
            _playTimer.Interval = _playInterval;
        }
        /// <summary>
        /// 更改播放状态
        /// </summary>
        /// <param name="visible"></param>
        private void RefreshTimeState(bool visible)
        {
            try
            {
                // This only stops playback, when the control is hidden or has no frames. Becoming
                // visible again does not resume it.
                if (!visible || _images.Count <= 0)
                {
                    StopTimer();
                }
            }
            catch (Exception)
            {
            }
        }

        private void SignFrameImage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RefreshTimeState((bool)e.NewValue);
        }

        public void Play()
        {
            // Checks the Visibility property, not IsVisible. A collapsed or hidden control ignores
            // the call.
            if (Visibility == Visibility.Visible)
            {
                // Play always rewinds to frame 0 and shows it. A timer that is already running
                // simply continues from there.
                lock (_images)
                if (_images.Count > 0)
                {
                    if (!_playTimer.Enabled)
                    {
                        _showIndex = 0;
                        this.Source = _images[_showIndex];
                        _playTimer?.Start();
                    }                    
                    else
                    {
                        _showIndex = 0;
                        this.Source = _images[_showIndex];       
                    }

                }
            }
        }

        private void OnTimer(object source, ElapsedEventArgs e)
        {
            try
            {
                // Posting asynchronously keeps the timer thread from waiting on the UI. Under a
                // busy UI, several posted ticks can queue, and each one advances a frame.
                Helper.InvokeOnUIAsync(() =>
                {
                    HandleTimer();
                });

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _playTimer_Tick(object sender, EventArgs e)
        {
            HandleTimer();
        }

        private void HandleTimer()
        {
            // The lock waits for a running load to release the list, so a tick never sees the list
            // partway through a load.
            lock (_images)
            if (_images.Count > 0)
            {
                // With 3 frames, Play shows frame 0 and ticks show 1 and 2. The third tick finds 2
                // + 1 ≥ 3, calls FinishCallback and stops, leaving the last frame on screen.
                if (_showIndex + 1 >= _images.Count)
                {
                    FinishCallback?.Invoke(this);                    
                    _playTimer.Stop();                
                }
                else
                {
                    _showIndex = _showIndex + 1;
                    this.Source = _images[_showIndex];
                }
            }
        }

        #region 加载资源
        /// <summary>
        /// 资源改变后的回调
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void ResourceChangePropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                SignFrameImage img = (SignFrameImage)d;
                if (img != null)
                {
                    img.RefreshResource();
                }
            }
            catch (Exception)
            {
            }
        }

        private void RefreshResource()
        {
            this.Source = null;
            _showIndex = 0;
            // Current playback stops and the image blanks before parsing, so an invalid IconSource
            // leaves the control empty.
            _playTimer.Stop();
            try
            {
                if (string.IsNullOrEmpty(this.IconSource)) return;
                string[] sources = this.IconSource.Split(new string[] { "#-#" }, StringSplitOptions.None);
                if (sources.Length >= 3)
                {
                    string frm = sources[0];
                    int begIndex = int.Parse(sources[1]);
                    int begCount = int.Parse(sources[2]);
                    #region 加入保护,避免动态资源有规则的设置过大的数字,导致内存溢出
                    // Counts above 30 load nothing, and zero or negative counts leave an empty
                    // list.
                    if (begCount > 30)
                        return;
                    #endregion
                    ThreadPool.QueueUserWorkItem(
                        (obj) =>
                        {
                            try
                            {
                                // Only the loading happens inside the lock. It is released before
                                // the first frame is posted to the UI thread.
                                lock (_images)
                                {
                                    _images.Clear();
                                    for (int i = 0; i < begCount; i++)
                                    {
                                        try
                                        {
                                            //加载大量的帧序列图时内存占用较大
                                            BitmapImage bi = new BitmapImage(new Uri(String.Format(frm, begIndex + i)));
                                            // Freezing lets the UI thread use a bitmap decoded on
                                            // this worker thread.
                                            bi.Freeze();
                                            _images.Add(bi);
                                        }
                                        catch (Exception ex)
                                        {
                                            LogHelper.LogError(ex.ToString());
                                            // A failing frame ends the work item. Earlier frames
                                            // stay loaded, but the first frame is not shown and
                                            // playback state is not refreshed.
                                            return;
                                        }
                                    }
                                }
                                    Helper.InvokeOnUI(() =>
                                    {
                                        try
                                        {
                                            lock (_images)
                                            this.Source = _images.Count > 0 ? _images[0] : null;
                                            // After a load this call can only stop the timer, so
                                            // Play must be called to start playback.
                                            RefreshTimeState(this.Visibility == Visibility.Visible);
                                        }
                                        catch (Exception ex)
                                        {
                                            LogHelper.LogError(ex.ToString());
                                        }
                                    });
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ex.ToString());
                            }
                        }, null);

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }

        }
        #endregion
    }
}
