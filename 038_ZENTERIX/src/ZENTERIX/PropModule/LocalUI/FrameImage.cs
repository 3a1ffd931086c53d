/*
 * Plays a frame sequence as a looping animation in an Image. IconSource holds a format string, a
 * start number and a frame count, separated by "#-#". Changing IconSource clears the picture and
 * stops playback. Each frame is then loaded on a thread-pool thread into a shared list, and the
 * first frame is shown from the UI thread. A DispatcherTimer cycles through the list. It is
 * started only when PlayFrame is true, the control is visible and at least one frame is loaded,
 * and it is stopped when one of these lapses. The list is locked while loading, and ticks that
 * cannot take the lock are skipped.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using BelvaTra.UI.Wnd;
using BelvaTra.UI;
using System.Threading;

namespace Zenterix.PropModule.LocalUI
{
    /// <summary>
    /// 帧播放
    /// </summary>
    public class FrameImage : Image
    {
        /// <summary>
        /// 当前索引
        /// </summary>
        private int _showIndex;
        /// <summary>
        /// 播放时间
        /// </summary>
        public DispatcherTimer _playTimer = null;
        /// <summary>
        /// 图片资源
        /// </summary>
        public static readonly DependencyProperty IconSourceProperty = null;
        /// <summary>
        /// 播放间隔
        /// </summary>
        public static readonly DependencyProperty PlayIntervalProperty = null;
        public static readonly DependencyProperty PlayFrameProperty = null;
        /// <summary>
        /// Registers the three properties with change callbacks: IconSource reloads the frames,
        /// PlayInterval retimes the timer, and PlayFrame starts or stops playback.
        /// </summary>
        static FrameImage()
        {
            IconSourceProperty = DependencyProperty.Register("IconSource", typeof(string), typeof(FrameImage), new PropertyMetadata(new PropertyChangedCallback(ResourceChangePropertyCallBack)));
            PlayIntervalProperty = DependencyProperty.Register("PlayIntervalProperty", typeof(double), typeof(FrameImage), new PropertyMetadata(new PropertyChangedCallback(PlayIntervalPropertyCallBack)));
            PlayFrameProperty = DependencyProperty.Register("PlayFrameProperty", typeof(bool), typeof(FrameImage), new PropertyMetadata(new PropertyChangedCallback(PlayChangePropertyCallBack)));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FrameImage), new FrameworkPropertyMetadata(typeof(FrameImage)));
        }
        /// <summary>
        /// 播放间隔
        /// </summary>
        private double _playInterval = 30;
        /// <summary>
        /// 加载的图片集合
        /// </summary>
        private List<ImageSource> _images = new List<ImageSource>();
        public FrameImage()
        {
            this.IsVisibleChanged += FrameImage_IsVisibleChanged;
            this.Unloaded += FrameImage_Unloaded;
            // DispatcherTimer raises Tick on the UI thread, so the tick handler can set Source
            // directly.
            _playTimer = new DispatcherTimer();
            // Here PlayInterval still holds the double default of 0, so the timer starts with the
            // 30 ms default until the property is set.
            _playTimer.Interval = TimeSpan.FromMilliseconds(_playInterval);
            _playTimer.Tick += _playTimer_Tick;
        }

        private void FrameImage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloading only stops the timer. Playback resumes only on a later visibility,
            // PlayFrame or resource change.
            if (_playTimer.IsEnabled)
                _playTimer.Stop();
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

        public bool PlayFrame
        {
            get
            {
                return (bool)(GetValue(PlayFrameProperty));
            }
            set
            {
                SetValue(PlayFrameProperty, value);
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
                FrameImage img = (FrameImage)d;
                // The value is used in milliseconds; for example, 50 gives 20 frames per second. A
                // running timer keeps going with the new interval.
                img._playInterval = img.PlayInterval;
                img._playTimer.Interval = TimeSpan.FromMilliseconds(img.PlayInterval);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 更改播放状态
        /// </summary>
        /// <param name="visible"></param>
        private void RefreshTimeState(bool visible)
        {
            try
            {
                // Playback needs PlayFrame, visibility and loaded frames. If any of them is
                // missing, the timer stops and the current frame stays on screen.
                if (this.PlayFrame && visible && _images.Count > 0)
                {
                    if (!_playTimer.IsEnabled)
                    {
                        _playTimer.Start();
                    }
                }
                else
                {
                    if (_playTimer.IsEnabled)
                    {
                        _playTimer.Stop();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void FrameImage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RefreshTimeState((bool)e.NewValue);
        }

        private static void PlayChangePropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                FrameImage img = (FrameImage)d;
                // This passes the Visibility property, not IsVisible, so a control inside a hidden
                // parent still counts as visible here.
                img.RefreshTimeState(img.Visibility == Visibility.Visible);
            }
            catch (Exception)
            {
            }

        }

        private void _playTimer_Tick(object sender, EventArgs e)
        {
            // Ticks run on the UI thread while frames load on a worker that holds the same lock.
            // TryEnter skips the tick instead of blocking the UI until loading ends.
            if (!Monitor.TryEnter(_images)) return;
            try
            {
                if (_images.Count > 0)
                {
                    // Steps cyclically: with 3 frames the index goes 1, 2, 0, 1, and so on. The
                    // loader shows frame 0 first, so the first tick shows frame 1.
                    this._showIndex = (this._showIndex + 1) % _images.Count;                
                    this.Source = _images[_showIndex];
                }
            }
            finally
            {
                Monitor.Exit(_images);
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
                FrameImage img = (FrameImage)d;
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
            // The old picture, position and playback are dropped before the new value is parsed,
            // so an invalid IconSource leaves the image blank.
            this.Source = null;
            _showIndex = 0;
            _playTimer.Stop();
            try
            {
                if (string.IsNullOrEmpty(this.IconSource)) return;
                // The expected form is format, start and count joined by "#-#". With format
                // "f{0}", start 1 and count 3, the URIs are built from f1, f2 and f3. Fewer than
                // three parts load nothing. A non-numeric start or count throws into the outer
                // catch, which logs it.
                string[] sources = this.IconSource.Split(new string[] { "#-#" }, StringSplitOptions.None);
                if (sources.Length >= 3)
                {
                    string frm = sources[0];
                    int begIndex = int.Parse(sources[1]);
                    int begCount = int.Parse(sources[2]);
                    #region 加入保护,避免动态资源有规则的设置过大的数字,导致内存溢出
                    LogHelper.LogInfo($"FrameImage RefreshResource, frm={frm}, begIndex={begIndex}, begCount={begCount}");
                    // Counts above 30 load nothing and leave the image blank. Zero or negative
                    // counts run the loader with an empty list, which shows nothing and keeps the
                    // timer off.
                    if (begCount > 30)
                        return;
                    #endregion
                    // Frames are decoded on the thread pool, so the UI thread does not wait on
                    // them.
                    ThreadPool.QueueUserWorkItem(
                        (obj) =>
                    {
                        try
                        {
                            // The lock is held for the clear, the whole load and the dispatch of
                            // the UI update, so ticks skip until the new list is complete.
                            lock (_images)
                            {
                                _images.Clear();
                                for (int i = 0; i < begCount; i++)
                                {
                                    try
                                    {
                                        //加载大量的帧序列图时内存占用较大
                                        BitmapImage bi = new BitmapImage(new Uri(String.Format(frm, begIndex + i)));
                                        // Freezing lets the UI thread use a bitmap built on this
                                        // worker thread.
                                        bi.Freeze();
                                        _images.Add(bi);
                                    }
                                    catch(Exception ex)
                                    {
                                        LogHelper.LogError(ex.ToString());
                                        // One failing frame ends the work item. Frames loaded
                                        // before it stay in the list, but Source is not set and
                                        // playback state is not refreshed here.
                                        return;
                                    }                                    
                                }
                                Helper.InvokeOnUI(()=> 
                                {
                                    try
                                    {
                                        if (_images.Count > 0)
                                        {
                                            this.Source = _images[0];
                                        }
                                        else
                                        {
                                            this.Source = null;
                                        }
                                        // Restarts playback for the new frames if PlayFrame and
                                        // visibility allow.
                                        RefreshTimeState(this.Visibility == Visibility.Visible);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.LogError(ex.ToString());
                                    }
                                });                               
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.ToString());
                        }
                    }, null);

                }
            }
            catch(Exception ex)
            {
                LogHelper.LogInfo(ex.ToString());
            }
            
        }
        #endregion
    }
}
