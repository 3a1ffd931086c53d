/*
 * Radio button whose HotIcon is changed frame by frame from two image sequences: a looping hover
 * animation and a one-shot click animation. Setting ShowHoverAnimation or ShowClickAnimation runs
 * a change callback that starts or stops the matching DispatcherTimer, and each 30 ms tick swaps
 * HotIcon to the next frame. The frames and the resting icon are loaded from pack resources into
 * static lists that every instance shares, and each Start/Stop method loads them before it touches
 * a timer. Stopping either animation puts the shared resting icon back into HotIcon. Errors are
 * caught and dropped, so a failed load or a bad index leaves the icon as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class GameLiveRadio : RadioButton
    {
        static GameLiveRadio()
        {
            // Makes WPF look up a default style keyed on this type instead of using the
            // RadioButton style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GameLiveRadio), new FrameworkPropertyMetadata(typeof(GameLiveRadio)));
        }

        /// <summary>
        /// Hover frames, filled by CheckLoadImage from hot_hover/1.png to 13.png, so list index i
        /// holds file i+1.
        /// </summary>
        static List<BitmapImage> vHotIconHoverImages = new List<BitmapImage>();
        static List<BitmapImage> vHotIconClickImages = new List<BitmapImage>();
        static BitmapImage defaultHotIcon;
        /// <summary>
        /// Set only after the resting icon and both frame lists are loaded; CheckLoadImage tests it
        /// before and inside the lock.
        /// </summary>
        static bool bHasLoadImage = false;
        object lockObj = new object();

        #region hover animation
        public DispatcherTimer hoverAnimationTimer { get; set; }
        private int iCurHoverAnimationShowFrameIndex = 0;
        #endregion
        #region click animation
        public DispatcherTimer clickAnimationTimer { get; set; }
        private int iCurClickAnimationShowFrameIndex = 0;
        #endregion


        /// <summary>
        /// Current icon image; timer ticks overwrite it with animation frames and the Stop methods
        /// reset it to the shared resting icon.
        /// </summary>
        public static readonly DependencyProperty HotIconProperty = DependencyProperty.Register("HotIcon", typeof(ImageSource), typeof(GameLiveRadio));
        public ImageSource HotIcon
        {
            get
            {
                return (ImageSource)GetValue(HotIconProperty);
            }
            set
            {
                SetValue(HotIconProperty, value);
            }
        }


        public static readonly DependencyProperty ShowHoverAnimationProperty = DependencyProperty.Register("ShowHoverAnimation", typeof(bool), typeof(GameLiveRadio), new PropertyMetadata(ShowHoverAnimationCallBack));
        public bool ShowHoverAnimation
        {
            get
            {
                return (bool)GetValue(ShowHoverAnimationProperty);
            }
            set
            {
                SetValue(ShowHoverAnimationProperty, value);
            }
        }

        /// <summary>
        /// Runs on each change of ShowHoverAnimation: the new value is parsed from its text
        /// (True/False). True restarts the hover loop from frame 0, and false stops it and restores
        /// the resting icon.
        /// </summary>
        private static void ShowHoverAnimationCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (d is GameLiveRadio)
                {
                    if (e.NewValue != null && e.NewValue.ToString().Length > 0)
                    {
                        bool show = bool.Parse(e.NewValue.ToString());
                        GameLiveRadio ctrl = d as GameLiveRadio;
                        if (show)
                        {
                            ctrl.StartHoverAnimation();
                        }
                        else
                        {
                            ctrl.StopHoverAnimation();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public static readonly DependencyProperty ShowClickAnimationProperty = DependencyProperty.Register("ShowClickAnimation", typeof(bool), typeof(GameLiveRadio), new PropertyMetadata(ShowClickAnimationCallBack));
        public bool ShowClickAnimation
        {
            get
            {
                return (bool)GetValue(ShowClickAnimationProperty);
            }
            set
            {
                SetValue(ShowClickAnimationProperty, value);
            }
        }


        /// <summary>
        /// Same pattern as the hover callback; setting the property to false is also how
        /// ClickAnimationTimer_Tick ends the click animation after its last frame.
        /// </summary>
        private static void ShowClickAnimationCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (d is GameLiveRadio)
                {
                    if (e.NewValue != null && e.NewValue.ToString().Length > 0)
                    {
                        bool show = bool.Parse(e.NewValue.ToString());
                        GameLiveRadio ctrl = d as GameLiveRadio;
                        if (show)
                        {
                            ctrl.StartClickAnimation();
                        }
                        else
                        {
                            ctrl.StopClickAnimation();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hover loop length, used both to load hot_hover/1..13 and as the modulus that wraps the
        /// frame index.
        /// </summary>
        static int kHoverAnimationFrameCount = 13;
        public void StartHoverAnimation()
        {
            try
            {
                CheckHoverAnimationTimerInit();
                CheckLoadImage();
                // Calling this while the loop runs sends the frame index back to the first frame.
                this.iCurHoverAnimationShowFrameIndex = 0;
                hoverAnimationTimer.Start();
            }
            catch
            {
            }
        }
        public void StopHoverAnimation()
        {
            try
            {
                CheckHoverAnimationTimerInit();
                CheckLoadImage();
                hoverAnimationTimer.Stop();
                HotIcon = defaultHotIcon;
            }
            catch
            {
            }
        }
        private void CheckHoverAnimationTimerInit()
        {
            if (hoverAnimationTimer == null)
            {
                hoverAnimationTimer = new DispatcherTimer();
                this.hoverAnimationTimer.Tick += new EventHandler(HoverAnimationTimer_Tick);
                // At 30 ms per tick, one pass through the 13 hover frames takes 13 × 30 = 390 ms
                // before it wraps.
                hoverAnimationTimer.Interval = TimeSpan.FromMilliseconds(30);
            }
        }
        void HoverAnimationTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                HotIcon = vHotIconHoverImages[iCurHoverAnimationShowFrameIndex];
                // Wraps after the last frame: index 12 shows hot_hover/13.png, then (12 + 1) % 13
                // = 0 starts the loop again, so the hover animation repeats until it is stopped.
                iCurHoverAnimationShowFrameIndex = (iCurHoverAnimationShowFrameIndex + 1) % kHoverAnimationFrameCount;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Click sequence length: 61 frames at 30 ms gives about 1.83 s of animation.
        /// </summary>
        static int kClickAnimationFrameCount = 61;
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
            {
            }
        }
        public void StopClickAnimation()
        {
            try
            {
                CheckHoverAnimationTimerInit();
                CheckLoadImage();
                clickAnimationTimer.Stop();
                HotIcon = defaultHotIcon;
            }
            catch
            {
            }
        }
        private void CheckClickAnimationTimerInit()
        {
            if (clickAnimationTimer == null)
            {
                clickAnimationTimer = new DispatcherTimer();
                this.clickAnimationTimer.Tick += new EventHandler(ClickAnimationTimer_Tick);
                clickAnimationTimer.Interval = TimeSpan.FromMilliseconds(30);
            }
        }
        void ClickAnimationTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Once all 61 frames have shown (index 61), the tick clears ShowClickAnimation
                // instead of wrapping. The property callback then stops the timer and restores the
                // resting icon.
                if (iCurClickAnimationShowFrameIndex >= kClickAnimationFrameCount)
                {
                    ShowClickAnimation = false;
                    return;
                }
                HotIcon = vHotIconClickImages[iCurClickAnimationShowFrameIndex];
                // Unlike the hover loop, this index is not wrapped; the bound check above ends the
                // animation on the tick after index 60 has shown click/61.png.
                iCurClickAnimationShowFrameIndex++;
            }
            catch
            {
            }
        }


        /// <summary>
        /// On the first call this loads the resting icon and all 13 + 61 frames, and later calls
        /// return at the first check. The flag is set only after both lists are filled.
        /// </summary>
        private void CheckLoadImage()
        {
            if (bHasLoadImage)
                return;
            lock (lockObj)
            {
                if (bHasLoadImage)
                    return;
                defaultHotIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/icon_hot.png"));
                for (int i = 1; i <= kHoverAnimationFrameCount; i++)
                {
                    BitmapImage img = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/hot_hover/" + i.ToString() + ".png"));
                    vHotIconHoverImages.Add(img);
                }
                for (int i = 1; i <= kClickAnimationFrameCount; i++)
                {
                    BitmapImage img = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/hot_click/" + i.ToString() + ".png"));
                    vHotIconClickImages.Add(img);
                }
                bHasLoadImage = true;
            }
        }
    }
}
