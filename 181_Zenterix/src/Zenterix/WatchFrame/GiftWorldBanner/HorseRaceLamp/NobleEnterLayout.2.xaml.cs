/*
 * Code-behind for a banner item bound to a NobleEnterModel of level 4 to 6. The item slides across
 * a canvas while it cycles frame images for a logo and a background. InitItemLayout must run
 * before BeginAnimation. It checks the DataContext, records the finish callback, and builds a
 * storyboard with a horizontal translate animation and two frame animations whose images come from
 * HorseRaceViewModel. When the translate animation completes, the storyboard is stopped and the
 * callback receives this control. If setup fails before the storyboard is assigned, InitItemLayout
 * returns null and BeginAnimation reports false.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.Model;

#endregion

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    ///     NobleEnterLayout.xaml 的交互逻辑
    /// </summary>
    public partial class NobleEnterLayout : HorseRaceItemInter
    {
        /// <summary>
        /// Stays null until InitItemLayout succeeds. A non-null value marks the item as set up and
        /// is what BeginAnimation checks.
        /// </summary>
        private Storyboard sBoard;

        /// <summary>
        /// Set by InitItemLayout and invoked with this control once the slide finishes.
        /// </summary>
        private Action<UserControl> AniFinishedAct;

        public NobleEnterLayout()
        {
            InitializeComponent();
        }

        #region 贵族入场的动画

        /// <summary>
        ///     初始化滚动条布局
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="duration"></param>
        public UserControl InitItemLayout(double from, double to, double duration,
                                          Action<UserControl> callBack)
        {
            try
            {
                // Repeat calls return the existing setup and ignore the new arguments and
                // callback.
                if (sBoard != null)
                {
                    return this;
                }
                NobleEnterModel obj = DataContext as NobleEnterModel;

                // Only levels 4, 5 and 6 pass. For example, level 3 or 7 returns null and builds
                // no storyboard, so a later BeginAnimation returns false.
                if (obj == null || obj.NobleLevel <= 3 || obj.NobleLevel > 6)
                {
                    return null;
                }

                // The callback is stored before the animations are built, so it stays set even if
                // a later step returns null.
                AniFinishedAct = callBack;

                // Placed at -12 on the canvas, higher than the 6 that the other item layouts here
                // use.
                Canvas.SetTop(this, -12);

                // If any of the three builders returns null, setup stops before sBoard is assigned
                // and the item stays uninitialised.
                DoubleAnimation transAnim = CreateTranslateAnim(from, to, duration);
                if (transAnim == null)
                {
                    return null;
                }

                ObjectAnimationUsingKeyFrames imgAnim = CreateLogoAnim(obj.NobleLevel, duration);
                if (imgAnim == null)
                {
                    return null;
                }
                
                ObjectAnimationUsingKeyFrames bkAnim = CreateBkAnim(obj.NobleLevel, duration);
                if (bkAnim == null)
                {
                    return null;
                }

                // All three children start together when the storyboard begins. The frame
                // animations repeat for as many seconds as the slide lasts.
                sBoard = new Storyboard();
                sBoard.Children.Add(imgAnim);
                sBoard.Children.Add(bkAnim);
                sBoard.Children.Add(transAnim);

                return this;
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        ///     创建运动动画
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        private DoubleAnimation CreateTranslateAnim(double from, double to, double duration)
        {
            try
            {
                // Runs from the given start value to the end value over duration seconds. For
                // example, from 800 to -300 with duration 10 moves the item 110 units per second
                // toward smaller Left values.
                DoubleAnimation transAnim = new DoubleAnimation
                                                 {
                                                     From = from,
                                                     To = to,
                                                     Duration =
                                                         new Duration(
                                                         TimeSpan.FromSeconds(
                                                             duration))
                                                 };

                // Completion of this animation, not of the frame animations, is what ends the item
                // and fires the callback.
                transAnim.Completed += TransAnim_Completed;

                Storyboard.SetTarget(transAnim, this);
                // Targets Canvas.Left on this control, so the motion only shows when the item is
                // placed in a Canvas.
                Storyboard.SetTargetProperty(transAnim, new PropertyPath(Canvas.LeftProperty));
                return transAnim;
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// 创建Logo动画
        /// </summary>
        /// <param name="nobleLevel"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        private ObjectAnimationUsingKeyFrames CreateLogoAnim(int nobleLevel, double duration)
        {
            try
            {
                ObjectAnimationUsingKeyFrames imgAnim = new ObjectAnimationUsingKeyFrames();
                // A TimeSpan RepeatBehavior loops the frame sequence until that total time has
                // passed, which matches the slide's length.
                imgAnim.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));
                // Animates Source on logoImage, swapping whole images rather than blending between
                // them.
                Storyboard.SetTargetProperty(imgAnim, new PropertyPath("Source"));

                Storyboard.SetTarget(imgAnim, logoImage);

                // Gets the frame list for the given level from the shared view model. A missing or
                // empty list makes the whole setup fail.
                List<System.Windows.Media.Imaging.BitmapImage> imgList = HorseRaceViewModel.Instance().GetNobleEnterLogoImageFrames(nobleLevel);
                if (imgList == null || imgList.Count == 0)
                {
                    return null;
                }

                int i = 0;
                foreach (System.Windows.Media.Imaging.BitmapImage bitmapImage in imgList)
                {
                    DiscreteObjectKeyFrame frame1 = new DiscreteObjectKeyFrame();
                    // Frame i appears at i×100 ms. The duration is left automatic, so one cycle
                    // ends at the last key. With 8 frames that key is at 700 ms, and the next
                    // cycle starts again at frame 0.
                    frame1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(i * 100));
                    frame1.Value = bitmapImage;
                    imgAnim.KeyFrames.Add(frame1);
                    i++;
                }

                return imgAnim;
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// 创建背景动画
        /// </summary>
        /// <param name="nobleLevel"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        private ObjectAnimationUsingKeyFrames CreateBkAnim(int nobleLevel, double duration)
        {
            try
            {
                ObjectAnimationUsingKeyFrames imgAnim = new ObjectAnimationUsingKeyFrames();
                imgAnim.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));
                Storyboard.SetTargetProperty(imgAnim, new PropertyPath("Source"));

                // Same construction as the logo animation, except that it drives bkImage.
                Storyboard.SetTarget(imgAnim, bkImage);

                // Uses the background frame list for the level. A missing or empty list again
                // fails the setup.
                List<System.Windows.Media.Imaging.BitmapImage> imgList =
                    HorseRaceViewModel.Instance().GetNobleEnterBkImageFrames(nobleLevel);
                if (imgList == null || imgList.Count == 0)
                {
                    return null;
                }

                int i = 0;
                foreach (System.Windows.Media.Imaging.BitmapImage bitmapImage in imgList)
                {
                    DiscreteObjectKeyFrame frame1 = new DiscreteObjectKeyFrame();
                    // Uses the same 100 ms spacing as the logo frames, so the two sequences stay
                    // in step when both lists have the same length.
                    frame1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(i * 100));
                    frame1.Value = bitmapImage;
                    imgAnim.KeyFrames.Add(frame1);
                    i++;
                }

                return imgAnim;
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        ///     开始动画
        /// </summary>
        /// <returns></returns>
        public bool BeginAnimation()
        {
            try
            {
                // Returns false when InitItemLayout was never called or did not finish building
                // the storyboard.
                if (sBoard == null)
                {
                    return false;
                }
                sBoard.Begin();
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        ///     动效展示完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    // Stop removes the storyboard's clocks, so Canvas.Left and both image Sources
                    // return to their non-animated values before the callback runs.
                    sBoard.Stop();
                }

                if (AniFinishedAct != null)
                {
                    // Hands this control back to the caller of InitItemLayout so the owner can act
                    // on the finished item.
                    AniFinishedAct(this);
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion
    }
}
