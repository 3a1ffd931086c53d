/*
 * Builds an animated guard-entry item for the banner from a GuardEnterModel in its DataContext.
 * InitItemLayout rejects a missing model or a GuardLevel below 12, and sets the control's
 * Canvas.Top to -12. It then combines three animations into one storyboard: a Canvas.Left slide,
 * and two frame-by-frame image sequences for logoImage and bkImage whose frames come from
 * HorseRaceResMgr. If any step fails it returns null and leaves sBoard null, so a later call
 * builds the item again. BeginAnimation starts the storyboard, and the end of the slide stops it
 * and hands the control to the callback.
 */
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model;
using ZENTERIX;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Layout
{
    /// <summary>
    /// GuardEnterLayout.xaml 的交互逻辑
    /// </summary>
    public partial class GuardEnterLayout : UserControl, HorseRaceItemBase
    {
        /// <summary>
        /// Assigned only after all three animations were built, so a non-null value means a
        /// complete item.
        /// </summary>
        private Storyboard sBoard;
        private Action<UserControl> AniFinishedAct;

        public GuardEnterLayout()
        {
            InitializeComponent();
        }

        public bool BeginAnimation()
        {
            try
            {
                if (sBoard == null)
                {
                    return false;
                }
                sBoard.Begin();
                return true;

            }
            catch { }
            return false;
        }

        /// <summary>
        /// Returns this when the item is already built or was just built. Returns null for a
        /// missing model, a level below 12, a failing animation or any exception.
        /// </summary>
        public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack)
        {
            try
            {
                if (sBoard != null)
                {
                    return this;
                }
                var model = DataContext as GuardEnterModel;
                if (model == null || model.GuardLevel < 12)
                {
                    return null;
                }
                // The callback is stored before the animations are built; if a later step fails it
                // stays set while sBoard stays null.
                AniFinishedAct = callBack;
                //动画初始化
                SetValue(Canvas.TopProperty, -12.0);

                var TransAnim = CreateTranslateAnim(from, to, duration);
                if (TransAnim == null)
                {
                    return null;
                }
                // The logo and background loops repeat for the same number of seconds as the
                // slide, so the image frames keep changing for the whole pass.
                var logoAnim = CreateLogoAnim(duration);
                if (logoAnim == null)
                {
                    return null;
                }

                var bkAnim = CreateBkAnim(duration);
                if (bkAnim == null)
                {
                    return null;
                }

                sBoard = new Storyboard();
                sBoard.Children.Add(TransAnim);
                sBoard.Children.Add(logoAnim);
                sBoard.Children.Add(bkAnim);


                return this;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Only this animation has a Completed handler, so the end of the slide, not the frame
        /// loops, triggers the callback.
        /// </summary>
        private DoubleAnimation CreateTranslateAnim(double from, double to, double duration)
        {

            try
            {
                var TransAnim = new DoubleAnimation()
                {
                    From = from,
                    To = to,

                };
                TransAnim.Duration = new Duration(TimeSpan.FromSeconds(duration));
                TransAnim.Completed += TransAnim_Completed;

                Storyboard.SetTarget(TransAnim, this);
                Storyboard.SetTargetProperty(TransAnim, new PropertyPath(Canvas.LeftProperty));
                return TransAnim;
            }
            catch { }
            return null;
        }


        /// <summary>
        /// One key frame every 100 ms in the order the manager returns them. The 10 logo frames get
        /// key times 0 to 900 ms, and that cycle repeats until duration seconds have passed.
        /// Returns null when the manager has no frames, which makes InitItemLayout fail.
        /// </summary>
        private ObjectAnimationUsingKeyFrames CreateLogoAnim(double duration)
        {
            try
            {
                ObjectAnimationUsingKeyFrames logoAnim = new ObjectAnimationUsingKeyFrames();
                logoAnim.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));
                Storyboard.SetTargetProperty(logoAnim, new PropertyPath("Source"));

                // The animation changes the Source property of logoImage, so each key value must
                // be an image source such as the manager's BitmapImage objects.
                Storyboard.SetTarget(logoAnim, logoImage);

                var vImages = HorseRaceResMgr.Instance.GetGuardEnterLogoImageFrames();
                if (vImages == null || vImages.Count == 0)
                {
                    return null;
                }
                int FrameIdx = 0;
                foreach (var image in vImages)
                {

                    DiscreteObjectKeyFrame frameKey = new DiscreteObjectKeyFrame();
                    frameKey.KeyTime = TimeSpan.FromMilliseconds(FrameIdx * 100);
                    frameKey.Value = image;
                    logoAnim.KeyFrames.Add(frameKey);
                    FrameIdx++;
                }

                return logoAnim;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Works the same way as CreateLogoAnim but targets bkImage with the background frames. Its
        /// 14 frames get key times 0 to 1300 ms.
        /// </summary>
        private ObjectAnimationUsingKeyFrames CreateBkAnim(double duration)
        {

            try
            {
                ObjectAnimationUsingKeyFrames logoAnim = new ObjectAnimationUsingKeyFrames();
                logoAnim.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));
                Storyboard.SetTargetProperty(logoAnim, new PropertyPath("Source"));

                Storyboard.SetTarget(logoAnim, bkImage);

                var vImages = HorseRaceResMgr.Instance.GetGuardEnterBkImageFrames();
                if (vImages == null || vImages.Count == 0)
                {
                    return null;
                }
                int FrameIdx = 0;
                foreach (var image in vImages)
                {

                    DiscreteObjectKeyFrame frameKey = new DiscreteObjectKeyFrame();
                    frameKey.KeyTime = TimeSpan.FromMilliseconds(FrameIdx * 100);
                    frameKey.Value = image;
                    logoAnim.KeyFrames.Add(frameKey);
                    FrameIdx++;
                }

                return logoAnim;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Stop removes the storyboard's animated values before the owner is told the item is
        /// finished.
        /// </summary>
        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                {
                    sBoard.Stop();
                }
                AniFinishedAct?.Invoke(this);
            }
            catch { }

        }
    }
}
