/*
 * Plays a frame-by-frame image animation on logoImage from a folder of cached image files, chosen
 * by the bound model's effect id. InitItemLayout builds a single storyboard once and reloads its
 * key frames from disk. BeginAnimation shows EffectGrid and starts the storyboard. When the
 * storyboard completes, its frames are cleared and the callback passed to InitItemLayout is run.
 * InitItemLayout therefore has to succeed before each BeginAnimation, because a missing storyboard
 * or cleared frames leave nothing to play, and CleanEffect collapses the grid afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Zenterix.MessageBus.CmdLog;

using Zenterix.Utility;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using Zenterix.Converter.Interface;
using System.IO;

namespace Zenterix.WatchFrame.InteractiveView.Effect
{
    /// <summary>
    /// ActivityEffectLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityEffectLayout : UserControl, EffectItemInterface
    {

        /// <summary>
        /// The one storyboard, holding a single key-frame animation on logoImage.Source.
        /// CreateAnimation creates it lazily and it is reused on every later run.
        /// </summary>
        private Storyboard sBoard;
        private bool IsFree = true;

        /// <summary>
        /// Callback given to InitItemLayout. The Completed handler runs it after the frames are
        /// cleared, and each InitItemLayout call replaces it.
        /// </summary>
        private Action AniFinishedAct;

        public ActivityEffectLayout()
        {
            InitializeComponent();
        }

        #region Interface
        /// <summary>
        /// Returns this control only when the DataContext is an ActivityEffectModel and its frames
        /// loaded. Otherwise it returns null, and any exception also yields null.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                ActivityEffectModel synModel = this.DataContext as ActivityEffectModel;
                if (synModel == null)
                    return null;

                this.AniFinishedAct = callBack;
                this.CreateAnimation();

                if (!this.ResetStoryBdLogoKeyFrames(synModel))
                    return null;

                 return this;
            }
            catch(Exception ee) { }
            return null;
        }

        /// <summary>
        /// Returns at once when the storyboard already exists, so the Completed handler is attached
        /// only once however often InitItemLayout runs. ResetStoryBdLogoKeyFrames overwrites the
        /// six-second repeat set here.
        /// </summary>
        private void CreateAnimation()
        {
            try
            {
                if (this.sBoard != null)
                    return;

                ObjectAnimationUsingKeyFrames oAni = new ObjectAnimationUsingKeyFrames();

                oAni.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(6.0));
                oAni.Completed += new EventHandler(this.LogoFrames_Completed);
                Storyboard.SetTargetProperty(oAni, new PropertyPath("Source"));
                Storyboard.SetTarget(oAni, this.logoImage);

                this.sBoard = new Storyboard();
                this.sBoard.Children.Add(oAni);
            }
            catch	{}
        }

        /// <summary>
        /// Rebuilds the key frames from disk. An effect id of zero or below, a missing package hash
        /// or a missing folder returns false. Exceptions are posted as a log message on the message
        /// bus.
        /// </summary>
        private bool ResetStoryBdLogoKeyFrames(ActivityEffectModel model)
        {
            try
            {
                if (model.iEffectId <= 0)
                    return false;

                if (this.sBoard == null || this.sBoard.Children == null || this.sBoard.Children.Count == 0)
                    return false;

                ObjectAnimationUsingKeyFrames oAni = this.sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if (oAni == null || oAni.KeyFrames == null)
                    return false;

                // The frames are cleared before the package and folder checks, so a later false
                // return leaves the animation with no frames.
                oAni.KeyFrames.Clear();

                string packageMD5 = PropertyImpl.GetCommonResPackageMd5(3);
                if (string.IsNullOrEmpty(packageMD5))
                    return false;

                string resPath = Path.Combine(Path.GetTempPath(), "zenterix_pc\\Cache\\CommonRes\\Activity\\Res");
                // Frames are read from <temp>\zenterix_pc\Cache\CommonRes\Activity\Res\<package
                // md5>\<effect id>.
                resPath = string.Format("{0}\\{1}\\{2}", resPath, packageMD5, model.iEffectId);
                if (!Directory.Exists(resPath))
                    return false;

                DirectoryInfo folder = new DirectoryInfo(resPath);
                if ( folder == null)
                    return false;

                List<BitmapImage> images = new List<BitmapImage>();
                // Files are taken in the order GetFiles returns them. Only files whose lower-cased
                // extension is one of the listed image types are kept.
                foreach (var imageFile in folder.GetFiles())
                {
                    string ext = imageFile.Extension.ToLower();
                    if (ext != ".png" && ext != ".bmp" && ext != ".jpg"
                        && ext != ".jpeg" && ext != ".jpe")
                        continue;

                    BitmapImage oImg = new BitmapImage();
                    oImg.BeginInit();
                    // OnLoad decodes the whole file during EndInit, so the file is not held open
                    // after loading.
                    oImg.CacheOption = BitmapCacheOption.OnLoad;
                    oImg.UriSource = new Uri(imageFile.FullName);
                    oImg.EndInit();

                    images.Add(oImg);
                }

                // Each frame lasts 80 ms, and the repeat duration is the frame count times 80. For
                // example, 25 images play for 2000 ms before Completed fires. With no images the
                // duration is zero and the method still returns true.
                double dKeyFrame_TimeDis = 80;
                double dFrame_Accouts = images.Count * dKeyFrame_TimeDis;

                oAni.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(dFrame_Accouts));

                int idx = 0;
                foreach (var image in images)
                {
                    DiscreteObjectKeyFrame oFrame = new DiscreteObjectKeyFrame();
                    // Frame idx starts at idx × 80 ms, giving 0, 80, 160 and so on. Discrete
                    // frames swap Source at each key time without blending.
                    oFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(idx * dKeyFrame_TimeDis));
                    oFrame.Value = image;

                    oAni.KeyFrames.Add(oFrame);
                    ++idx;
                }

                return true;
            }
            catch (Exception ex) 
            {
                TafLog log = new TafLog(ex.ToString(), true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log); 
            }
            return false;
        }

        /// <summary>
        /// Returns false when InitItemLayout has not yet created the storyboard.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (this.sBoard == null)
                    return false;

                this.EffectGrid.Visibility = System.Windows.Visibility.Visible;
                this.sBoard.Begin();

                return true;
            }
            catch	{}
            return false;
        }


        /// <summary>
        /// Runs once the repeat duration ends. It stops the storyboard and empties its frames, so
        /// nothing replays until InitItemLayout reloads them, then invokes the callback. Errors are
        /// posted to the message bus.
        /// </summary>
        private void LogoFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (this.sBoard != null)
                    this.sBoard.Stop();

                ObjectAnimationUsingKeyFrames oAni = this.sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if (oAni!=null && oAni.KeyFrames != null)
                    oAni.KeyFrames.Clear();

                if (this.AniFinishedAct != null)
                    this.AniFinishedAct();

            }
            catch (Exception err)
            {
                TafLog log = new TafLog(err.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Collapses the effect area. The storyboard is stopped only while IsFree is false.
        /// </summary>
        public void CleanEffect()
        {
            try
			{
			    this.EffectGrid.Visibility = System.Windows.Visibility.Collapsed;
                if (this.sBoard != null && !this.IsFree)
                    this.sBoard.Stop();

                this.IsFree = true;
            }
            catch	{}
        }
        #endregion
    }
}
