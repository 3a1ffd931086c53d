/*
 * A radio button whose HotIcon property is driven by two frame animations. Setting
 * ShowHoverAnimation or ShowClickAnimation runs a static callback, and that callback starts or
 * stops a per-instance DispatcherTimer. Before any timer runs, CheckLoadImage fills static frame
 * lists once, so all instances share the same default icon and frame images. Each 30 ms tick
 * copies the next frame into HotIcon. The hover run loops until it is stopped. The click run plays
 * once, then clears ShowClickAnimation itself, which goes back through the callback to stop the
 * timer and restore the default icon.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Threading;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class GameLiveRadio : RadioButton
    {
        /// <summary>
        /// Guards the one-time image load in CheckLoadImage.
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// Filled once by CheckLoadImage and shared by all instances; list index i holds the frame
        /// file numbered i + 1.
        /// </summary>
        private static List<BitmapImage> vHotIconHoverImages = new List<BitmapImage>(); // hot icon的hover动画
        private static List<BitmapImage> vHotIconClickImages = new List<BitmapImage>();  // hot icon的点击动画
        private static BitmapImage defaultHotIcon; // hot icon的默认图
        private static bool bHasLoadImage = false; // 是否加载了图片

        /// <summary>
        /// Next hover frame to show; the modulo in HoverAnimationTimer_Tick keeps it in the range 0
        /// to 12.
        /// </summary>
        private int iCurHoverAnimationShowFrameIndex = 0;
        /// <summary>
        /// Next click frame to show; it counts up from 0, and reaching kClickAnimationFrameCount
        /// ends the run.
        /// </summary>
        private int iCurClickAnimationShowFrameIndex = 0;

        /// <summary>
        /// Registered without metadata, so it is null until a stop call assigns the default icon or
        /// a tick assigns a frame.
        /// </summary>
        public static readonly DependencyProperty HotIconProperty = DependencyProperty.Register("HotIcon", typeof(ImageSource), typeof(GameLiveRadio));
        /// <summary>
        /// 热推图标
        /// </summary>
        public ImageSource HotIcon
        {
            get { return (ImageSource)GetValue(HotIconProperty); }
            set { SetValue(HotIconProperty, value); }
        }

        /// <summary>
        /// WPF runs the callback only when the value actually changes, so setting true twice in a
        /// row does not restart the animation.
        /// </summary>
        public static readonly DependencyProperty ShowHoverAnimationProperty = DependencyProperty.Register("ShowHoverAnimation", typeof(bool), typeof(GameLiveRadio),
            new PropertyMetadata(new PropertyChangedCallback(ShowHoverAnimationCallBack)));
        /// <summary>
        /// 是否显示Hover动画
        /// </summary>
        public bool ShowHoverAnimation
        {
            get { return (bool)GetValue(ShowHoverAnimationProperty); }
            set { SetValue(ShowHoverAnimationProperty, value); }
        }

        public static readonly DependencyProperty ShowClickAnimationProperty = DependencyProperty.Register("ShowClickAnimation", typeof(bool), typeof(GameLiveRadio),
            new PropertyMetadata(new PropertyChangedCallback(ShowClickAnimationCallBack)));
        /// <summary>
        /// 是否显示Click动画
        /// </summary>
        public bool ShowClickAnimation
        {
            get { return (bool)GetValue(ShowClickAnimationProperty); }
            set { SetValue(ShowClickAnimationProperty, value); }
        }

        /// <summary>
        /// Created lazily by CheckHoverAnimationTimerInit; a DispatcherTimer ticks on the
        /// dispatcher of the thread that created it, which lets the tick handler set HotIcon.
        /// </summary>
        public DispatcherTimer hoverAnimationTimer { get; set; }
        public DispatcherTimer clickAnimationTimer { get; set; }

        /// <summary>
        /// Makes WPF look up a default style keyed by GameLiveRadio instead of RadioButton's.
        /// </summary>
        static GameLiveRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GameLiveRadio), new FrameworkPropertyMetadata(typeof(GameLiveRadio)));
        }

        /// <summary>
        /// Converts the new value through its string form, so a boolean true becomes "True" and
        /// parses back to true; any exception from parsing or from the start and stop calls is
        /// swallowed.
        /// </summary>
        private static void ShowHoverAnimationCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (d is GameLiveRadio && e.NewValue != null && e.NewValue.ToString().Length > 0)
                {
                    bool bShowAnimation = bool.Parse(e.NewValue.ToString());
                    GameLiveRadio vBtn = d as GameLiveRadio;
                    if (bShowAnimation)
                    {
                        vBtn.StartHoverAnimation();
                    }
                    else
                    {
                        vBtn.StopHoverAnimation();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Same pattern as the hover callback; it is also reached when ClickAnimationTimer_Tick
        /// clears ShowClickAnimation after the last frame.
        /// </summary>
        private static void ShowClickAnimationCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (d is GameLiveRadio && e.NewValue != null && e.NewValue.ToString().Length > 0)
                {
                    bool bShowAnimation = bool.Parse(e.NewValue.ToString());
                    GameLiveRadio vBtn = d as GameLiveRadio;
                    if (bShowAnimation)
                    {
                        vBtn.StartClickAnimation();
                    }
                    else
                    {
                        vBtn.StopClickAnimation();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Serves as the number of hover frames loaded and as the modulus in the tick handler, so
        /// it must match the number of frame files present.
        /// </summary>
        private static int kHoverAnimationFrameCount = 13;
        /// <summary>
        /// 开始播放Hover动画
        /// </summary>
        public void StartHoverAnimation()
        {
            try
            {
                CheckHoverAnimationTimerInit();
                CheckLoadImage();
                // Resetting to 0 makes each start begin at the first frame, not where the last run
                // stopped.
                this.iCurHoverAnimationShowFrameIndex = 0;
                hoverAnimationTimer.Start();
            }
            catch
            { }
        }

        /// <summary>
        /// 停止播放Hover动画
        /// </summary>
        public void StopHoverAnimation()
        {
            try
            {
                CheckHoverAnimationTimerInit();
                // Loading here makes sure defaultHotIcon is set before it is assigned below, even
                // if no animation ever started.
                CheckLoadImage();
                hoverAnimationTimer.Stop();
                this.HotIcon = GameLiveRadio.defaultHotIcon;
            }
            catch
            { }
        }

        private void CheckHoverAnimationTimerInit()
        {
            if (hoverAnimationTimer == null)
            {
                hoverAnimationTimer = new DispatcherTimer();
                hoverAnimationTimer.Tick += new EventHandler(HoverAnimationTimer_Tick);
                // At 30 ms per frame, one hover cycle lasts 13 × 30 = 390 ms.
                hoverAnimationTimer.Interval = TimeSpan.FromMilliseconds(30);
            }
        }

        private void HoverAnimationTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Example: with the index at 12 this shows the thirteenth frame, then (12 + 1) %
                // 13 sets the index back to 0, so the loop goes on until StopHoverAnimation.
                this.HotIcon = GameLiveRadio.vHotIconHoverImages[this.iCurHoverAnimationShowFrameIndex];
                this.iCurHoverAnimationShowFrameIndex = (this.iCurHoverAnimationShowFrameIndex + 1) % GameLiveRadio.kHoverAnimationFrameCount;
            }
            catch
            { }
        }

        /// <summary>
        /// Number of click frames loaded, and the index at which the click run ends.
        /// </summary>
        private static int kClickAnimationFrameCount = 61;
        /// <summary>
        /// 开始播放点击动画
        /// </summary>
        public void StartClickAnimation()
        {
            try
            {
                CheckClickAnimationTimerInit();
                CheckLoadImage();
                this.iCurClickAnimationShowFrameIndex = 0;
                clickAnimationTimer.Start();
            }
            catch
            { }
        }
        /// <summary>
        /// 停止播放点击动画
        /// </summary>
        public void StopClickAnimation()
        {
            try
            {
                CheckClickAnimationTimerInit();
                CheckLoadImage();
                clickAnimationTimer.Stop();
                this.HotIcon = GameLiveRadio.defaultHotIcon;
            }
            catch
            { }
        }

        private void CheckClickAnimationTimerInit()
        {
            if (clickAnimationTimer == null)
            {
                clickAnimationTimer = new DispatcherTimer();
                clickAnimationTimer.Tick += new EventHandler(ClickAnimationTimer_Tick);
                // At 30 ms per frame, the 61 click frames take about 61 × 30 = 1830 ms.
                clickAnimationTimer.Interval = TimeSpan.FromMilliseconds(30);
            }
        }

        private void ClickAnimationTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Example: once frames 0 through 60 have been shown, the index is 61. The next
                // tick flips ShowClickAnimation from true to false, and its callback stops this
                // timer and puts the default icon back.
                if (this.iCurClickAnimationShowFrameIndex >= GameLiveRadio.kClickAnimationFrameCount)
                {
                    this.ShowClickAnimation = false;
                    return;
                }
                this.HotIcon = GameLiveRadio.vHotIconClickImages[this.iCurClickAnimationShowFrameIndex];
                this.iCurClickAnimationShowFrameIndex++;
            }
            catch
            { }
        }

        /// <summary>
        /// Double-checked loading: the first test skips the lock once the images exist, and the
        /// second test keeps a caller that waited on the lock from adding the frames again.
        /// </summary>
        private void CheckLoadImage()
        {
            if (GameLiveRadio.bHasLoadImage) return;
            lock (lockObj)
            {
                if (GameLiveRadio.bHasLoadImage) return;

                // Pack URI for a resource compiled into the Zenterix.ViewFrame.HomePageEx
                // assembly.
                GameLiveRadio.defaultHotIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/icon_hot.png"));

                // Frame files are numbered from 1, so file i.png lands at list index i − 1, which
                // is the index the tick handlers read.
                for (int i = 1; i <= kHoverAnimationFrameCount; i++)
                {
                    BitmapImage vImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/hot_hover/" + (i).ToString() + ".png"));
                    GameLiveRadio.vHotIconHoverImages.Add(vImage);
                }

                for (int i = 1; i <= kClickAnimationFrameCount; i++)
                {
                    BitmapImage vImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/hot_click/" + (i).ToString() + ".png"));
                    GameLiveRadio.vHotIconClickImages.Add(vImage);
                }

                // Set only after the default icon and both frame lists have been loaded; if a load
                // throws, the exception leaves this method before the flag is set.
                GameLiveRadio.bHasLoadImage = true;
            }
        }
    }
}
