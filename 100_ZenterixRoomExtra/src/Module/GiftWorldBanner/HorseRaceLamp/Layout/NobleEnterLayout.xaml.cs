/*
 * Builds and plays a sliding banner item whose DataContext is a NobleEnterModel. InitItemLayout
 * assembles one storyboard from a horizontal slide along Canvas.Left and two looping frame
 * animations, one for the logo image and one for the background image, and BeginAnimation starts
 * it. Logo frames come from a per-id image folder in the temp cache when that folder has images;
 * otherwise they come from HorseRaceResMgr by level and the attribute-type flag. When the slide
 * finishes, the whole storyboard is stopped and the caller's callback receives this control.
 * InitItemLayout must run first, because BeginAnimation returns false until a storyboard exists.
 */
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Layout
{
    /// <summary>
    ///NobleEnterLayout.xaml 的交互逻辑
    /// </summary>
    public partial class NobleEnterLayout : UserControl, HorseRaceItemBase
    {
        // 动画板
        private Storyboard sBoard;
        /// <summary>
        /// Callback passed to InitItemLayout and invoked with this control once the slide
        /// completes.
        /// </summary>
        private Action<UserControl> AniFinishedAct;

        public NobleEnterLayout()
        {
            this.InitializeComponent();
        }

        #region HorseRaceItemBase 接口实现

        /// <summary>播放动画</summary>
        public bool BeginAnimation()
        {
            try
            {
                if (this.sBoard == null)
                {
                    return false;
                }

                this.sBoard.Begin();
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>更具指定的入口和出口，初始化动画</summary>
        public UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack)
        {
            try
            {
                // A built storyboard is reused as is: later calls return this and ignore the new
                // from, to, duration and callback.
                if (this.sBoard != null)
                {
                    return this;
                }

                // The model must already be set as DataContext; otherwise null is returned and no
                // storyboard is built, so a later call can try again.
                var tModel = this.DataContext as NobleEnterModel;
                if (null == tModel)
                {
                    return null;
                }

                // Stored before the sub-animations are built, so it stays set even when one of
                // them fails and null is returned.
                this.AniFinishedAct = callBack;

                Canvas.SetTop(this, -12);

                var tTransAnim = this.CreateTranslateAnim(from, to, duration);
                if (null == tTransAnim)
                {
                    return null;
                }

                // Attribute type 66 selects the alternative frame set in both the logo and the
                // background lookups.
                bool bIsGod = (tModel.tNobleLevel.iAttrType == 66);

                var tLogoAnim = this.CreateLogoAnim(tModel.tNobleLevel.iNobleLevel, bIsGod, duration, tModel.lDiyPetId);
                if (null == tLogoAnim)
                {
                    return null;
                }

                var tBkAnim = this.CreateBkAnim(tModel.tNobleLevel.iNobleLevel, bIsGod, duration);
                if (null == tBkAnim)
                {
                    return null;
                }

                // The storyboard is stored only once all three parts exist, so any failure above
                // leaves sBoard null.
                this.sBoard = new Storyboard();
                this.sBoard.Children.Add(tLogoAnim);
                this.sBoard.Children.Add(tBkAnim);
                this.sBoard.Children.Add(tTransAnim);

                return this;
            }
            catch
            {
            }

            return null;
        }

        private DoubleAnimation CreateTranslateAnim(double from, double to, double duration)
        {
            try
            {
                var tDoubleAnim = new DoubleAnimation
                {
                    From = from,
                    To = to,
                };
                tDoubleAnim.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(duration));
                // Only the slide reports completion; the two frame animations loop and are stopped
                // from TransAnim_Completed.
                tDoubleAnim.Completed += new EventHandler(this.TransAnim_Completed);

                Storyboard.SetTarget(tDoubleAnim, this);
                Storyboard.SetTargetProperty(tDoubleAnim, new PropertyPath(Canvas.LeftProperty));

                return tDoubleAnim;
            }
            catch
            {
            }

            return null;
        }

        private ObjectAnimationUsingKeyFrames CreateLogoAnim(int nobleLevel, bool bIsGod, double duration, long lDiyId)
        {
            try
            {
                var tAnim = new ObjectAnimationUsingKeyFrames();
                // Repeating for the same number of seconds as the slide keeps the frame loop
                // running while the item crosses the canvas.
                tAnim.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));

                Storyboard.SetTarget(tAnim, this.logoImage);
                Storyboard.SetTargetProperty(tAnim, new PropertyPath("Source"));

                List<BitmapImage> tFrames = null;
                int iIndex = 0;
                // Milliseconds between logo frames: images from the cache folder keep 80, and
                // fallback frames use 80 except at level 4, which uses 100.
                int speed = 80;

                // 如果传进来的坐骑id大于0，获取LogoImage的路径
                if (lDiyId > 0)
                {
                    tFrames = GetDiyPetImages(lDiyId);
                }

                // 如果没获取到坐骑图片
                if (null == tFrames || 0 >= tFrames.Count)
                {
                    tFrames = HorseRaceResMgr.Instance.GetNobleEnterLogoImageFrames(nobleLevel, bIsGod);
                    if (null == tFrames || 0 == tFrames.Count)
                    {
                        return null;
                    }

                    // 特殊处理，VIP播放速度控制
                    if (4 == nobleLevel)
                    {
                        speed = 100;
                    }
                }

                if (null == tFrames || 0 >= tFrames.Count)
                {
                    return null;
                }

                // 设置动画
                foreach (BitmapImage bmp in tFrames)
                {
                    var tFrame = new DiscreteObjectKeyFrame();
                    // Frame n is shown at n times speed milliseconds; for example, 10 frames at 80
                    // ms sit at 0, 80, and so on up to 720 ms.
                    tFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(iIndex * speed));
                    tFrame.Value = bmp;

                    tAnim.KeyFrames.Add(tFrame);
                    iIndex++;
                }

                return tAnim;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 获取DIY坐骑帧资源
        /// </summary>
        /// <param name="lDiyId">DIY坐骑ID</param>
        /// <returns></returns>
        private List<BitmapImage> GetDiyPetImages(long lDiyId)
        {
            // Always returns a list, which is empty when no md5 comes back, the folder is missing
            // or an exception occurs; the caller treats empty as a reason to fall back to the
            // default frames.
            var imageList = new List<BitmapImage>();

            try
            {
                // 根据zip包的Md5获取坐骑文件根目录路径
                string petMd5 = Converter.Interface.PropertyImpl.GetPetResPackageMd5(lDiyId);

                if (!string.IsNullOrEmpty(petMd5))
                {
                    // 坐骑资源本地存储目录
                    var cacheDir = Path.Combine(Path.GetTempPath(), @"zenterix_pc\Cache\Pet\Res");
                    // The frames live in the enter_anim subfolder of the md5-named folder under
                    // the pet resource cache in the temp path.
                    cacheDir = string.Format(@"{0}\{1}\enter_anim", cacheDir, petMd5);

                    if (!Directory.Exists(cacheDir))
                    {
                        return imageList;
                    }

                    DirectoryInfo directory = new DirectoryInfo(cacheDir);
                    if (null == directory)
                    {
                        return imageList;
                    }

                    // Files become frames in the order GetFiles returns them, and only the listed
                    // image extensions are kept, compared in lower case.
                    foreach (FileInfo file in directory.GetFiles())
                    {
                        string ext = file.Extension.ToLower();
                        if (ext == ".png" || ext == ".bmp" || ext == ".jpg" || ext == ".jpeg" || ext == ".jpe")
                        {
                            var bitmapImage = new BitmapImage();
                            bitmapImage.BeginInit();
                            // OnLoad decodes the whole file at EndInit, so the bitmap does not
                            // keep reading from the cache file afterwards.
                            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                            bitmapImage.UriSource = new Uri(file.FullName);
                            bitmapImage.EndInit();
                            imageList.Add(bitmapImage);
                        }
                    }
                }
            }
            catch
            {
            }

            return imageList;
        }

        private ObjectAnimationUsingKeyFrames CreateBkAnim(int nobleLevel, bool bIsGod, double duration)
        {
            try
            {
                var tAnim = new ObjectAnimationUsingKeyFrames();
                tAnim.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(duration));

                Storyboard.SetTarget(tAnim, this.bkImage);
                Storyboard.SetTargetProperty(tAnim, new PropertyPath("Source"));

                var tFrames = HorseRaceResMgr.Instance.GetNobleEnterBkImageFrames(nobleLevel, bIsGod);
                if (null == tFrames || 0 == tFrames.Count)
                {
                    return null;
                }

                int iIndex = 0;

                // 设置动画
                foreach (BitmapImage bmp in tFrames)
                {
                    var tFrame = new DiscreteObjectKeyFrame();
                    // Background frames use a fixed 100 ms step, independent of the logo speed.
                    tFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(iIndex * 100));
                    tFrame.Value = bmp;

                    tAnim.KeyFrames.Add(tFrame);
                    iIndex++;
                }

                return tAnim;
            }
            catch
            {
            }

            return null;
        }

        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (null != this.sBoard)
                {
                    // Stopping the storyboard also ends the repeating logo and background
                    // animations before the callback runs.
                    this.sBoard.Stop();
                }

                this.AniFinishedAct?.Invoke(this);
            }
            catch
            {
            }
        }

        #endregion

    }
}
