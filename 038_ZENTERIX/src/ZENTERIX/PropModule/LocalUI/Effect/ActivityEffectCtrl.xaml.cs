/*
 * Plays a frame-by-frame image animation for an activity effect. InitItemLayout builds a one-child
 * storyboard once, then fills its key frames from image files cached on disk for the bound model's
 * effect id. BeginAnimation shows the grid and starts the storyboard. When the animation
 * completes, the storyboard is stopped, its frames are cleared and the callback given to
 * InitItemLayout runs. CleanEffect hides the grid and stops the storyboard only if it was started,
 * and failures in these methods are swallowed and reported as null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows;

namespace Zenterix.PropModule.LocalUI.Effect
{
    public partial class ActivityEffectCtrl : UserControl, Model.Effect.EffectItemInterface
    {
        #region Member
        /// <summary>
        /// True while no animation runs. BeginAnimation sets it to false and CleanEffect restores
        /// it, so Stop is called only on a storyboard that was begun.
        /// </summary>
        private bool IsFree = true;
        #endregion

        #region Member : 构造器
        public ActivityEffectCtrl()
        {
            InitializeComponent();
        }
        #endregion

        #region Interface : 初始化
        /// <summary>
        /// Returns this control when the DataContext is an ActivityEffectModel and its frames were
        /// loaded, otherwise null. The callback is stored before the frames load, so it is in place
        /// when Completed fires.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {

            try
            {
                Model.Effect.ActivityEffectModel model = this.DataContext as Model.Effect.ActivityEffectModel;
                if (model == null)
                {
                    return null;
                }

                AniFinishedAct = callBack;
                // Must run before ResetStoryBdLogoKeyFrames, which returns false if the storyboard
                // or its first child is missing.
                this.CreateAnimation();

                if (!this.ResetStoryBdLogoKeyFrames(model))
                {
                    return null;
                }



                return this;
            }
            catch
            {
                //do nothing
            }
            return null;
        }
        #endregion

        #region Interface : 开始动画
        public bool BeginAnimation()
        {
            try
            {
                // sBoard stays null until CreateAnimation succeeds, so InitItemLayout has to be
                // called first.
                if (this.sBoard == null)
                {
                    return false;
                }
                this.EffectGrid.Visibility = Visibility.Visible;
                this.sBoard.Begin();
                this.IsFree = false;
                return true;
            }
            catch
            {
            }
            return false;
        }
        #endregion

        #region Interface : 清除动画和资源
        public void CleanEffect()
        {
            try
            {
                this.EffectGrid.Visibility = Visibility.Collapsed;
                if (this.sBoard != null)
                {
                    // Stop is skipped for a storyboard that was never begun.
                    if (!this.IsFree)
                    {
                        this.sBoard.Stop();
                    }
                }
                this.IsFree = true;
            }
            catch
            {
                //do nothing
            }
        }
        #endregion

        #region Method 私有 : 创建故事板
        private void CreateAnimation()
        {
            try
            {
                //创建“关键帧动画”
                if (this.sBoard != null)
                {
                    // The storyboard is built once per control. Later InitItemLayout calls reuse
                    // it and only replace its key frames.
                    return;
                }

                ObjectAnimationUsingKeyFrames myKeyFrame = new ObjectAnimationUsingKeyFrames();
                // ResetStoryBdLogoKeyFrames overwrites this RepeatBehavior with the cycle length,
                // so it applies only when no frames are ever loaded.
                myKeyFrame.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(6));
                myKeyFrame.Completed += new EventHandler(LogoFrames_Completed);
                // Each key frame swaps the Source of logoImage, one bitmap per frame.
                Storyboard.SetTargetProperty(myKeyFrame, new PropertyPath("Source"));
                Storyboard.SetTarget(myKeyFrame, logoImage);
                this.sBoard = new Storyboard();
                this.sBoard.Children.Add(myKeyFrame);
            }
            catch
            {
                //do nothing
            }
        }
        #endregion

        #region 无图忆动画故事板执行完成
        /// <summary>
        /// 无图忆动画故事板执行完成
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">传递的参数</param>
        private void LogoFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (this.sBoard != null)
                {
                    this.sBoard.Stop();
                }

                // The key-frame animation is the storyboard's first child, because CreateAnimation
                // adds exactly one.
                ObjectAnimationUsingKeyFrames ani = this.sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if ((ani != null) && (ani.KeyFrames != null))
                {
                    // Dropping the frames here means the next effect starts from an empty frame
                    // list.
                    ani.KeyFrames.Clear();
                }

                // The callback runs after cleanup, so the caller can set up the next effect
                // straight away.
                this.AniFinishedAct?.Invoke();
            }
            catch
            {
                //do nothing
            }
        }
        #endregion

        #region Method : 重置board的logo动画关键帧
        /// <summary>
        /// 重置sBoard的logo动画关键帧，切换时需要重置
        /// </summary>
        /// <param name="model">特效数据</param>
        private bool ResetStoryBdLogoKeyFrames(Model.Effect.ActivityEffectModel model)
        {
            try
            {
                // An effect id of zero or below is rejected before any disk access.
                if (model.iEffectId <= 0)
                {
                    return false;
                }

                if ((this.sBoard == null) || (this.sBoard.Children == null) || (this.sBoard.Children.Count == 0))
                {
                    return false;
                }

                ObjectAnimationUsingKeyFrames ani = this.sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if ((ani == null) || (ani.KeyFrames == null))
                {
                    return false;
                }

                ani.KeyFrames.Clear();

                string sPackageMd5 = Model.Effect.GiftEffectResMgr.Instance.GetCommonResPackageMd5(3);
                // Without a package md5 there is no folder to look in, so no frames load.
                if (string.IsNullOrEmpty(sPackageMd5))
                {
                    return false;
                }

                string sResPath = Path.Combine(Path.GetTempPath(), "zenterix_pc\\Cache\\CommonRes\\Activity\\Res");
                // The folder layout is
                // Temp\zenterix_pc\Cache\CommonRes\Activity\Res\<md5>\<effectId>.
                sResPath = string.Format(@"{0}\{1}\{2}", sResPath, sPackageMd5, model.iEffectId);
                // A missing effect folder means there are no frames for this id, and
                // initialisation fails.
                if (!System.IO.Directory.Exists(sResPath))
                {
                    return false;
                }

                DirectoryInfo TheFolder = new DirectoryInfo(sResPath);
                if (TheFolder == null)
                {
                    return false;
                }

                List<BitmapImage> list = new List<BitmapImage>();
                // Frames follow the order GetFiles returns. The extension is lower-cased first, so
                // ".PNG" counts, and any other file is skipped.
                foreach (FileInfo NextFile in TheFolder.GetFiles())
                {
                    string sSuffix = NextFile.Extension.ToLower();
                    if ((sSuffix == ".png") || (sSuffix == ".bmp") || (sSuffix == ".jpg") || (sSuffix == ".jpeg") || (sSuffix == ".jpe"))
                    {
                        BitmapImage img = new BitmapImage();
                        img.BeginInit();
                        // OnLoad reads the whole image at EndInit, so the file is not held open
                        // afterwards.
                        img.CacheOption = BitmapCacheOption.OnLoad;
                        img.UriSource = new Uri(NextFile.FullName);
                        img.EndInit();
                        list.Add(img);
                    }
                }

                double uAnimationInterval = 80;
                // Each frame shows for 80 ms. For example, 25 images give a 2000 ms cycle with key
                // times 0, 80, …, 1920 ms.
                double iCycleDuration = list.Count * uAnimationInterval;
                ani.Duration = new Duration(TimeSpan.FromMilliseconds(iCycleDuration));
                // A repeat span equal to the Duration plays a single cycle, after which Completed
                // fires.
                ani.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(iCycleDuration));
                int idex = 0;
                foreach (BitmapImage item in list)
                {
                    //创建“离散对象帧”
                    DiscreteObjectKeyFrame myDiscreteKeyFrame = new DiscreteObjectKeyFrame();
                    myDiscreteKeyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(idex * uAnimationInterval));
                    myDiscreteKeyFrame.Value = item;
                    ani.KeyFrames.Add(myDiscreteKeyFrame);
                    idex = idex + 1;
                }

                return true;
            }
            catch
            {
            }
            return false;
        }
        #endregion

        #region Member : 私有变量
        /// <summary>
        /// 动画故事版
        /// </summary>
        private Storyboard sBoard = null;

        /// <summary>
        /// 动画故事版执行完成的处理事件
        /// </summary>
        private Action AniFinishedAct = null;
        #endregion
    }
}
