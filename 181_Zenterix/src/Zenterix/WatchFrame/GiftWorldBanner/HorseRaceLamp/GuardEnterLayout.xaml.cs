/*
 * Builds the scrolling entry for a GuardEnterModel, combining a horizontal slide with two
 * frame-by-frame image loops. InitItemLayout checks the model, then assembles three timelines: a
 * DoubleAnimation on Canvas.Left, and two ObjectAnimationUsingKeyFrames that swap the Source of
 * logoImage and bkImage. The image frames come from HorseRaceViewModel.Instance(). If any piece is
 * missing or throws, no storyboard is created and the method returns null. Only the slide's
 * Completed event is handled; it stops the whole storyboard, which also ends the image loops, and
 * then hands this control to the owner's callback.
 */
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Zenterix.WatchFrame.GiftWorldBanner.Model;
using Zenterix.Utility;

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    /// GuardEnterLayout.xaml 的交互逻辑
    /// </summary>
    public partial class GuardEnterLayout : UserControl, HorseRaceItemInter
    {
        /// <summary>
        /// Built on the first successful InitItemLayout call; it stays null when the model check or
        /// any timeline builder fails.
        /// </summary>
        private Storyboard sBoard;
        /// <summary>
        /// Assigned before the timelines are built, so it can hold a callback even when
        /// InitItemLayout later returns null.
        /// </summary>
        private Action<UserControl> AniFinishedAct;
        public GuardEnterLayout()
        {
            InitializeComponent();
        }

        #region HorseRaceItemInter

        public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack)
        {
            try
            {
                // A repeated call after success returns this control without rebuilding anything,
                // so the first call's parameters and callback remain in force.
                if (sBoard != null)
                {
                    return this;
                }

                GuardEnterModel model = this.DataContext as GuardEnterModel;
                // Only guard levels of 12 or more get this layout. Lower levels, or a DataContext
                // of another type, return null, so the owner shows nothing for that model.
                if (model == null || model.GuardLevel < 12)
                {
                    return null;
                }

                AniFinishedAct = callBack;

                // Negative top offset of 12 lifts the control above the Canvas origin; only Left
                // is animated.
                Canvas.SetTop(this, -12);
                DoubleAnimation TransAnim = CreateTranslateAnim(from, to, duration);
                if (TransAnim == null)
                {
                    // Each builder returns null on failure, and any null aborts before sBoard is
                    // set, so a later call starts over.
                    return null;
                }

                ObjectAnimationUsingKeyFrames logoAnim = CreateLogoAnim(duration);
                if (logoAnim == null)
                {
                    return null;
                }

                ObjectAnimationUsingKeyFrames bkAnim = CreateBkAnim(duration);
                if (bkAnim == null)
                {
                    return null;
                }
               
                // All three timelines share one storyboard, so Begin and Stop act on the slide and
                // both image loops together.
                sBoard = new Storyboard();
                sBoard.Children.Add(TransAnim);
                sBoard.Children.Add(logoAnim);
                sBoard.Children.Add(bkAnim);

                return this;
            }
            catch (System.Exception err)
            { }

            return null;
        }


        private DoubleAnimation CreateTranslateAnim(double from, double to, double duration)
        {
            try
            {
                // Canvas.Left moves from from to to over duration seconds, for example from 800 to
                // -520 in 8.8 seconds.
                DoubleAnimation TransAnim = new DoubleAnimation()
                {
                    From = from,
                    To = to,
                    Duration = new Duration(TimeSpan.FromSeconds(duration))
                };
                // Only this timeline reports completion. The repeating image loops are ended by
                // the storyboard Stop in TransAnim_Completed.
                TransAnim.Completed += TransAnim_Completed;
                Storyboard.SetTarget(TransAnim, this);
                Storyboard.SetTargetProperty(TransAnim, new System.Windows.PropertyPath(Canvas.LeftProperty));

                return TransAnim;
            }
            catch (Exception err)
            {
            }

            return null;
        }

        private ObjectAnimationUsingKeyFrames CreateLogoAnim(double duration)
        {
            try
            {
                ObjectAnimationUsingKeyFrames imageAnim = new ObjectAnimationUsingKeyFrames();
                // A RepeatBehavior built from a TimeSpan repeats the frame sequence until duration
                // seconds have passed, matching the length of the slide.
                imageAnim.RepeatBehavior = new RepeatBehavior( TimeSpan.FromSeconds(duration));
                Storyboard.SetTargetProperty(imageAnim, new System.Windows.PropertyPath("Source"));
                Storyboard.SetTarget(imageAnim, logoImage);

                // Frames are read from the view model at build time. Without frames the logo loop
                // cannot run, and the whole item is rejected.
                List<BitmapImage> existShow = HorseRaceViewModel.Instance().GetGuardEnterLogoImageFrames();
                if (existShow == null || existShow.Count == 0)
                {
                    return null;
                }

                int index = 0;
                foreach (BitmapImage image in existShow)
                {
                    DiscreteObjectKeyFrame objFrame = new DiscreteObjectKeyFrame();
                    // Frames are spaced 100 ms apart by their list position: with 4 images, the
                    // key times are 0, 100, 200 and 300 ms. Each DiscreteObjectKeyFrame switches
                    // Source at once, with no blending.
                    objFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    objFrame.Value = image;
                    imageAnim.KeyFrames.Add(objFrame);

                    index++;
                }

                return imageAnim;
            }
            catch (Exception err)
            {
            }

            return null;
        }

        /// <summary>
        /// Same construction as CreateLogoAnim, but it targets bkImage and uses the view model's
        /// background frame list.
        /// </summary>
        private ObjectAnimationUsingKeyFrames CreateBkAnim(double duration)
        {
            try
            {
                ObjectAnimationUsingKeyFrames imageAnim = new ObjectAnimationUsingKeyFrames();
                imageAnim.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));
                Storyboard.SetTargetProperty(imageAnim, new System.Windows.PropertyPath("Source"));
                Storyboard.SetTarget(imageAnim, bkImage);

                List<BitmapImage> existShow = HorseRaceViewModel.Instance().GetGuardEnterBkImageFrames();
                if (existShow == null || existShow.Count == 0)
                {
                    // An empty or missing background frame list also rejects the whole item.
                    return null;
                }

                int index = 0;
                foreach (BitmapImage image in existShow)
                {
                    DiscreteObjectKeyFrame objFrame = new DiscreteObjectKeyFrame();
                    objFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * 100));
                    objFrame.Value = image;
                    imageAnim.KeyFrames.Add(objFrame);

                    index++;
                }

                return imageAnim;
            }
            catch (Exception err)
            {
            }

            return null;
        }

        public bool BeginAnimation()
        {
            try
            {
                if (sBoard == null)
                {
                    // Returns false when InitItemLayout has not produced a storyboard, for example
                    // for a guard level below 12.
                    return false;
                }

                sBoard.Begin();
                return true;
            }
            catch (System.Exception err)
            { }

            return false;
        }

        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    // Stopping the storyboard halts the image loops, which would otherwise keep
                    // repeating until their own time limit. The owner's callback then removes this
                    // control.
                    sBoard.Stop();
                }
                if (AniFinishedAct != null)
                {
                    AniFinishedAct(this);
                }
            }
            catch (System.Exception err)
            { }
        }

        #endregion
    }
}
