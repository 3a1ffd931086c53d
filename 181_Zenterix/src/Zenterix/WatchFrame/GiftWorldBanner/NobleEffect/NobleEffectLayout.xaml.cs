/*
 * Plays one noble effect at a time from the queue held by NobleEffectViewModel. The constructor
 * registers this control with the view model singleton and builds a storyboard whose single child
 * swaps logoImage.Source through keyframes. Update runs on the UI thread: it returns while an
 * effect is playing, otherwise it dequeues a model, rebuilds the frames and duration for that
 * level, fills the text and background, and starts the storyboard. When the animation completes,
 * the grid is hidden, the control is marked free and Update runs again, so the queue drains one
 * item after another. CleanEffect hides and stops whatever is showing.
 */
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.GiftWorldBanner.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;

namespace Zenterix.WatchFrame.GiftWorldBanner.NobleEffect
{
    /// <summary>
    /// NobleEffectLayout.xaml 的交互逻辑
    /// </summary>
    public partial class NobleEffectLayout
    {
        /// <summary>
        /// Built once by CreateAnimation; its first child is the logo animation that
        /// ResetStoryBdLogoKeyFrames rewrites before every run.
        /// </summary>
        private Storyboard sBoard;

        /// <summary>
        /// False from sBoard.Begin until Completed or CleanEffect, which keeps Update from starting
        /// a second effect over a running one.
        /// </summary>
        private bool IsFree = true;

        public NobleEffectLayout()
        {
            InitializeComponent();
            // The view model holds a single layout reference, so the most recently constructed
            // layout is the one it drives.
            NobleEffectViewModel.Instance().effectLayut = this;
            CreateAnimation();
        }

        private void CreateAnimation()
        {
            try
            {
                if (sBoard != null)
                {
                    return;
                }

                var logoFrames = new ObjectAnimationUsingKeyFrames();
                // With a TimeSpan RepeatBehavior the frames loop until that time has passed and
                // then Completed fires; ResetStoryBdLogoKeyFrames overwrites these 2 seconds
                // before each Begin.
                logoFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(2));
                // This handler is what chains one effect to the next.
                logoFrames.Completed += LogoFrames_Completed;
                Storyboard.SetTargetProperty(logoFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(logoFrames, logoImage);
                sBoard = new Storyboard();
                sBoard.Children.Add(logoFrames);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Called by the view model after each enqueue and by LogoFrames_Completed; an item that
        /// arrives while busy waits for the current effect to finish.
        /// </summary>
        public void Update()
        {
            try
            {
                //只有空闲的时候才允许执行
                if (!IsFree)
                {
                    return;
                }
                //获取一个特效内容
                NobleEffectModel model = NobleEffectViewModel.Instance().GetOneNobleEffectModel();
                if (model == null)
                {
                    return;
                }

                //重置动画帧
                if (!ResetStoryBdLogoKeyFrames(model.NobleLevel))
                {
                    // The model that could not be animated has already been removed from the queue
                    // and is dropped; the recursion tries the next one and stops once
                    // GetOneNobleEffectModel returns null.
                    Update();
                    return;
                }

                //显示
                EffectGrid.Visibility = System.Windows.Visibility.Visible;
                // Set before Begin so that an Update posted in the meantime returns early.
                IsFree = false;
                //更新UI
                UpdateUI(model);
                //开始动画
                sBoard.Begin();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Returns false when the storyboard or its first child is missing, or when the level
        /// yields no images; Update then skips that model.
        /// </summary>
        private bool ResetStoryBdLogoKeyFrames(int nobleLevel)
        {
            try
            {
                if (sBoard == null || sBoard.Children == null || sBoard.Children.Count == 0)
                {
                    return false;
                }

                var logoFrames = sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if (logoFrames == null || logoFrames.KeyFrames == null)
                {
                    return false;
                }

                double showTime = NobleEffectViewModel.Instance().GetNobleEffectShowTime(nobleLevel);
                // The length comes from the level: levels up to 3 get 3.5 s and higher levels 5 s,
                // so the frame cycle repeats until that time is reached.
                logoFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(showTime));
                // The old frames are cleared before the image lookup, so after a failed lookup the
                // animation has no frames.
                logoFrames.KeyFrames.Clear();

                List<System.Windows.Media.Imaging.BitmapImage> logoImages = NobleEffectViewModel.Instance().GetNobleEffectLogoImageFrames(nobleLevel);
                if (logoImages == null || logoImages.Count == 0)
                {
                    return false;
                }

                int index = 0;
                foreach (var one in logoImages)
                {
                    DiscreteObjectKeyFrame keyFrame = new DiscreteObjectKeyFrame();
                    // Frames are spaced 100 ms apart: the 10 images the view model loads get key
                    // times of 0, 100, ..., 900 ms.
                    keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    keyFrame.Value = one;
                    logoFrames.KeyFrames.Add(keyFrame);
                    index = index + 1;
                }
                return true;
            }
            catch (Exception exception)
            {
                // Errors are posted to the message bus as a log entry, and the method then falls
                // through to return false.
                TafLog log = new TafLog(exception.ToString(), true);
                Impl.PostMessage(log);
            }
            return false;
        }

        /// <summary>
        /// The nick is also set as the tooltip so that a clipped name can still be read; both texts
        /// take the level's stroke brush.
        /// </summary>
        private void UpdateUI(NobleEffectModel model)
        {
            try
            {
                NickTB.Text = model.UserNick;
                NickTB.ToolTip = model.UserNick;
                NickTB.Stroke = model.TextStroke;

                TipTB.Text = model.NobleText;
                TipTB.Stroke = model.TextStroke;

                var bkImages = NobleEffectViewModel.Instance().GetNobleEffectBkImageFrames(model.NobleLevel);
                if (bkImages != null)
                {
                    // When the background lookup returns null, the previous effect's background
                    // stays in place.
                    bkImage.Source = bkImages;
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Frees the control and immediately tries the next queued model; when the queue is empty,
        /// Update returns and the grid stays hidden.
        /// </summary>
        private void LogoFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                EffectGrid.Visibility = System.Windows.Visibility.Hidden;
                IsFree = true;
                Update();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Called from NobleEffectViewModel.CleanData after the queue has been emptied; the
        /// storyboard is stopped only while an effect is playing, and IsFree is reset so that the
        /// next Update can start.
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                EffectGrid.Visibility = System.Windows.Visibility.Hidden;
                if (sBoard != null && !IsFree)
                {
                    sBoard.Stop();
                }
                IsFree = true;
            }
            catch (Exception)
            {
                
            }
        }
    }
}
