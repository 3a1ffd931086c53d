/*
 * Plays a one-shot, frame-by-frame image effect for an activity. The control's DataContext must be
 * an ActivityEffectModel, whose effect id selects a folder of images cached on disk under the
 * activity package's md5. InitItemLayout stores the finish callback, builds the single Storyboard
 * once, and refills its keyframe animation with that folder's images. BeginAnimation then shows
 * EffectGrid and starts playback. When the frames finish, the keyframes are cleared and the
 * callback runs, so each playback needs a fresh InitItemLayout first. CleanEffect hides the grid
 * and stops a playback still marked busy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Zenterix.Converter.Interface;
using Zenterix.RoomInteractive.Module.Effect.Model;

namespace Zenterix.RoomInteractive.Module.Effect
{
    /// <summary>
    /// ActivityEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityEffectCtrl : UserControl,EffectItemInterface
    {
        /// <summary>
        /// Created once by CreateAnimation and reused afterwards. Its only child is the
        /// ObjectAnimationUsingKeyFrames that drives logoImage.Source, which the other methods
        /// fetch with ElementAt(0).
        /// </summary>
        Storyboard sBoard = null;

        /// <summary>
        /// Callback given to InitItemLayout and invoked from LogoFrames_Completed once all frames
        /// have played.
        /// </summary>
        Action AniFinishedAct = null;

        /// <summary>
        /// 是否空闲中
        /// </summary>
        bool IsFree = true;

        public ActivityEffectCtrl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns this control when a model is present and its frames were loaded; otherwise, or
        /// on any exception, it returns null. The callback is stored before the frames load, so
        /// even a failed load replaces the earlier callback.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                ActivityEffectModel model = this.DataContext as ActivityEffectModel;
                if (model == null)
                    return null;

                this.AniFinishedAct = callBack;

                // CreateAnimation must run first, because ResetStoryBdLogoKeyFrames fails when the
                // storyboard has no child animation.
                this.CreateAnimation();
                if (!this.ResetStoryBdLogoKeyFrames(model))
                    return null;


                return this;
            }
            catch { }
            return null;
        }



        /// <summary>
        /// Returns false when InitItemLayout never built the storyboard. It marks the control busy
        /// so that CleanEffect knows a Stop is needed.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (this.sBoard == null)
                    return false;

                this.EffectGrid.Visibility = Visibility.Visible;
                this.sBoard.Begin();

                this.IsFree = false;
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Hides the effect, and stops the storyboard only when BeginAnimation has marked the
        /// control busy. Afterwards the control counts as free again.
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                this.EffectGrid.Visibility = Visibility.Collapsed;

                if (this.sBoard != null && !this.IsFree)
                {
                    sBoard.Stop();
                }
                this.IsFree = true;
            }
            catch { }
        }

        private void CreateAnimation()
        {
            try
            {
                if (this.sBoard != null)
                {
                    // Repeated initialisation keeps the existing storyboard, so the Completed
                    // handler is attached only once.
                    return;
                }
               

                // Animate the image bitmap.

                ObjectAnimationUsingKeyFrames logoFrames = new ObjectAnimationUsingKeyFrames();
                // This repeat span is replaced in ResetStoryBdLogoKeyFrames by one equal to the
                // whole frame sequence.
                logoFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(6));
                logoFrames.Completed += LogoFrames_Completed;

                // Each keyframe value is written to logoImage.Source, which swaps the displayed
                // bitmap.
                Storyboard.SetTargetProperty(logoFrames,
                    new PropertyPath("Source"));
                Storyboard.SetTarget(logoFrames, this.logoImage);

                this.sBoard = new Storyboard();
                this.sBoard.Children.Add(logoFrames);
               
            }
            catch { }
        }

        /// <summary>
        /// 动画播放结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LogoFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                // The clock is stopped and the keyframes are cleared, which drops the loaded
                // bitmaps. The next InitItemLayout has to load them again before another playback
                // shows anything.
                if (this.sBoard != null)
                {
                    sBoard.Stop();
                }

                ObjectAnimationUsingKeyFrames logoFrames = this.sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if (logoFrames != null && logoFrames.KeyFrames != null)
                {
                    logoFrames.KeyFrames.Clear();
                }

                // The owner is notified last, after the animation state has been reset.
                AniFinishedAct?.Invoke();
            }
            catch { }
        }

        /// <summary>
        /// 根据模板ID获取对应播放bitmap帧的资源
        /// </summary>
        private bool ResetStoryBdLogoKeyFrames(ActivityEffectModel model)
        {
            try
            {
                // Effect ids of zero or below are rejected before any file access.
                if (model.iEffectId <= 0)
                {
                    return false;
                }
                if (this.sBoard == null || this.sBoard.Children == null || this.sBoard.Children.Count == 0)
                {
                    return false;
                }

                ObjectAnimationUsingKeyFrames logoFrames = this.sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if (logoFrames == null || logoFrames.KeyFrames == null)
                {
                    return false;
                }
                // Frames from a previous effect are removed before the new ones are added.
                logoFrames.KeyFrames.Clear();


                //获取资源md5值
                string ResourceMd5 = PropertyImpl.GetCommonResPackageMd5(3/**activity package id**/);
                // Without the package md5 the resource folder cannot be located, so nothing is
                // played.
                if (string.IsNullOrEmpty(ResourceMd5))
                {
                    return false;
                }


                //获取资源路径
                string resPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"zenterix_pc\Cache\CommonRes\Activity\Res");
                // Layout is <temp>\zenterix_pc\Cache\CommonRes\Activity\Res\<md5>\<effectId>. A
                // new package md5 points to a new folder, not to stale files.
                resPath = string.Format("{0}\\{1}\\{2}", resPath, ResourceMd5, model.iEffectId);
                // If the effect's folder is missing, this returns false and InitItemLayout returns
                // null.
                if (!System.IO.Directory.Exists(resPath))
                {
                    return false;
                }


                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(resPath);
                if (dir == null)
                {
                    return false;
                }


                 List<BitmapImage> imageList = new List<BitmapImage>();
                // Files with any other extension are skipped. Frames play in the order GetFiles
                // returns them.
                foreach (System.IO.FileInfo fileInfo in dir.GetFiles())
                {
                    string mExt = fileInfo.Extension.ToLower();
                    if (mExt == ".png" || mExt == ".bmp" || mExt == ".jpg" || mExt == ".jpeg" || mExt == ".jpe")
                    {
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        // OnLoad reads the whole image during EndInit, so the file is not held
                        // open afterwards.
                        image.CacheOption = BitmapCacheOption.OnLoad;
                        image.UriSource = new Uri(fileInfo.FullName);
                        image.EndInit();
                        imageList.Add(image);
                    }
                }


                //所有帧播放完毕 ms
                double mSecondTimer = 80;

                // Each frame lasts 80 ms. For 25 images, the duration and the repeat span are both
                // 2000 ms, so the sequence runs once and then Completed fires.
                double timer = imageList.Count*mSecondTimer;
                logoFrames.Duration = new Duration(TimeSpan.FromMilliseconds(timer));
                logoFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(timer));
                


                int index = 0;
                foreach (BitmapImage image in imageList)
                {
                    DiscreteObjectKeyFrame ODKeyFrame = new DiscreteObjectKeyFrame();
                    // Frame i starts at i*80 ms, giving 0, 80, 160 ms and so on. A discrete frame
                    // holds its image until the next key time.
                    ODKeyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * mSecondTimer));
                    ODKeyFrame.Value = image;
                    logoFrames.KeyFrames.Add(ODKeyFrame);

                    ++index;
                }

                return true;
            }
            catch { }
            return false;
        }
    }
}
