/*
 * Plays a single noble opening or renewal banner: a frame-by-frame logo animation plus a shrinking
 * combo panel. Nickname, title, background bars and avatar come from a NobleEffectModel in
 * DataContext. Callers set DataContext, call InitItemLayout with a finish callback, then call
 * BeginAnimation. When the logo animation completes, the storyboard stops and the callback runs.
 * The storyboard is built once per control and its logo keyframes are rebuilt on every
 * InitItemLayout, so one control can be reused, and CleanEffect hides and stops it at any time.
 */
using Zenterix.Converter.Interface;
using Zenterix.RoomInteractive.Module.Effect.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Linq;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Module.Effect
{
    /// <summary>
    /// NobleEffectCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class NobleEffectCtrl : UserControl, EffectItemInterface
    {
        /// <summary>
        /// Becomes false when BeginAnimation starts the storyboard; CleanEffect stops the
        /// storyboard only while this is false, then sets it back to true.
        /// </summary>
        private bool IsFree = true;
        private Storyboard sBoard = null;
        /// <summary>
        /// Set by InitItemLayout and invoked when the logo frames finish.
        /// </summary>
        private System.Action AniFinishedAct = null;
        /// <summary>
        /// Digit images 0 to 9, loaded at most once per control for the renewal month count.
        /// </summary>
        private Dictionary<int, BitmapImage> dictBitmapCache = new Dictionary<int, BitmapImage>();

        public NobleEffectCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns this control when a model is present and logo frames were found, otherwise null.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                var _model = this.DataContext as NobleEffectModel;
                if (_model == null)
                    return null;

                this.AniFinishedAct = callBack;
                // Must run before ResetStoryBdLogoKeyFrames, which fails while sBoard is null.
                CreateAnimation();
                if (!ResetStoryBdLogoKeyFrames(_model))
                    return null;

                UpdateUI(_model);
                return this;
            }
            catch { }
            return null;
        }

        public bool BeginAnimation()
        {
            try
            {
                if (sBoard == null)
                    return false;

                // The grid becomes visible only here; CleanEffect collapses it again.
                this.EffectGrid.Visibility = System.Windows.Visibility.Visible;
                sBoard.Begin();
                IsFree = false;
                return true;
            }
            catch { }
            return false;
        }

        public void CleanEffect()
        {
            try
            {
                this.EffectGrid.Visibility = System.Windows.Visibility.Collapsed;
                if (sBoard != null && !IsFree)
                    sBoard.Stop();

                IsFree = true;
            }
            catch { }
        }

        private bool ResetStoryBdLogoKeyFrames(NobleEffectModel model)
        {
            try
            {
                if (sBoard == null || sBoard.Children == null || sBoard.Children.Count == 0)
                    return false;

                // Relies on the logo animation being the first child, because CreateAnimation adds
                // it first.
                var ani = sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if (ani == null || ani.KeyFrames == null)
                    return false;

                // Clearing first drops frames left over from the previous model when the control
                // is reused.
                ani.KeyFrames.Clear();

                var imageFrames = NobleCommon.GetNobleEffectImageFrames(model.NobleLevel, model.NobleAttachType);
                // If there are no frames for this level and attribute type, InitItemLayout returns
                // null.
                if (imageFrames == null || imageFrames.Count == 0)
                    return false;

                // 一帧80ms
                Double iFrameTime = 80;
                // Example: 25 frames give keyframes at 0, 80 and so on up to 1920 ms, and a repeat
                // window of 2000 ms, which replaces the 6 second window set in CreateAnimation.
                Double iTimeDuration = imageFrames.Count * iFrameTime;

                ani.RepeatBehavior = new RepeatBehavior(TimeSpan.FromMilliseconds(iTimeDuration));
                Int32 index = 0;

                foreach (var bm in imageFrames)
                {
                    DiscreteObjectKeyFrame frame = new DiscreteObjectKeyFrame();
                    frame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(index * iFrameTime));
                    frame.Value = bm;
                    ani.KeyFrames.Add(frame);

                    index++;
                }
                return true;
            }
            catch { }
            return false;
        }

        private void CreateAnimation()
        {
            try
            {
                // Built once; later calls keep the existing storyboard, and only its logo
                // keyframes change.
                if (sBoard != null)
                    return;

                // animation框架
                var ObjectAniFramesLogo = new ObjectAnimationUsingKeyFrames();
                // Overwritten by ResetStoryBdLogoKeyFrames whenever frames are found.
                ObjectAniFramesLogo.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(6));
                // Completion of this child, not of the whole storyboard, ends the effect.
                ObjectAniFramesLogo.Completed += LogoFrames_Completed;
                Storyboard.SetTargetProperty(ObjectAniFramesLogo, new PropertyPath("Source"));
                Storyboard.SetTarget(ObjectAniFramesLogo, this.logoImage);

                // 连击数量动画
                var animationComobWithDouble1 = new DoubleAnimation();
                // The combo panel height goes from 45 to 28 over 0.6 s, alongside the logo frames.
                animationComobWithDouble1.Duration = TimeSpan.FromSeconds(0.6);
                animationComobWithDouble1.BeginTime = TimeSpan.FromSeconds(0);
                animationComobWithDouble1.From = 45;
                animationComobWithDouble1.To = 28;
                Storyboard.SetTargetProperty(animationComobWithDouble1, new PropertyPath("Height"));
                Storyboard.SetTarget(animationComobWithDouble1, this.ComboPanel);

                sBoard = new Storyboard();
                sBoard.Children.Add(ObjectAniFramesLogo);
                sBoard.Children.Add(animationComobWithDouble1);
            }
            catch { }
        }

        private void UpdateUI(NobleEffectModel model)
        {
            try
            {
                // An sTextColor that ColorConverter cannot parse throws here, and the outer catch
                // then skips every later UI update in this method.
                var textBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(model.sTextColor));

                this.NickTB.Text = model.UserNick;
                this.NickTB.ToolTip = model.UserNick;

                this.NobleNameTB.Text = model.NobleName;
                this.NickTB.Foreground = textBrush;
                this.NobleNameTB.Foreground = textBrush;

                this.OpenTB.Text = model.bIsReNew ? "续费" : "荣升";
                // 背景底图
                var imagebarlist = NobleCommon.GetNobleEffectBarBkImageList(model.NobleLevel, model.NobleAttachType);
                // Background bars are set only when exactly three images come back; otherwise the
                // previous sources stay.
                if (imagebarlist != null && imagebarlist.Count == 3)
                {
                    this.ImgBk1.Source = imagebarlist[0];
                    this.ImgBk2.Source = imagebarlist[1];
                    this.ImgBk3.Source = imagebarlist[2];
                }

                // Renewals show iMonths as digit images; openings hide the combo panel.
                if (model.bIsReNew)
                {
                    // 显示连击数量
                    this.NumPanel.Children.Clear();
                    var comboImageList = GetComboImageList(model.iMonths);
                    if (comboImageList != null)
                    {
                        foreach (var bmp in comboImageList)
                        {
                            Image img = new Image();
                            img.Source = bmp;
                            this.NumPanel.Children.Add(img);
                        }
                    }
                    this.ComboPanel.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // 续费 才显示，购买不显示连击数量
                    this.ComboPanel.Visibility = System.Windows.Visibility.Collapsed;
                }

                // 用户自定义添加头像
                try
                {
                    // Only an absolute, well-formed URI loads an avatar. Anything else, or a
                    // failure while creating the image, clears it without stopping the rest of the
                    // method.
                    if (Uri.IsWellFormedUriString(model.sAvatar, UriKind.Absolute))
                    {
                        this.ImgAvatar.Source = new BitmapImage(new Uri(model.sAvatar));
                    }
                    else
                    {
                        this.ImgAvatar.Source = null;
                    }
                }
                catch
                {
                    this.ImgAvatar.Source = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Stops the whole storyboard, including the combo animation, then notifies the caller
        /// through the stored callback.
        /// </summary>
        private void LogoFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (sBoard != null)
                    sBoard.Stop();

                this.AniFinishedAct?.Invoke();
            }
            catch { }
        }

        #region 连击数字图片
        /// <summary>
        /// Splits a count into digit images: 0 to 9 give one, 10 to 99 give two, and 100 and above
        /// give three, with values over 999 clamped. For example, 1234 shows 9,9,9 and 45 shows
        /// 4,5. A negative count takes the single-digit path; for example, -7 % 10 is -7, which the
        /// clamp turns into 0.
        /// </summary>
        private List<BitmapImage> GetComboImageList(int iNum)
        {
            try
            {
                List<BitmapImage> comboImageList = new List<BitmapImage>();
                if (iNum >= 100)
                {
                    if (iNum > 999)
                        iNum = 999;

                    comboImageList.Add(_GetBitmapCacheByNum(iNum / 100));
                    comboImageList.Add(_GetBitmapCacheByNum((iNum % 100) / 10));
                    comboImageList.Add(_GetBitmapCacheByNum((iNum % 10)));
                }
                else if (iNum >= 10)
                {
                    comboImageList.Add(_GetBitmapCacheByNum(iNum / 10));
                    comboImageList.Add(_GetBitmapCacheByNum((iNum % 10)));
                }
                else
                {
                    comboImageList.Add(_GetBitmapCacheByNum((iNum % 10)));
                }
                return comboImageList;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Clamps the digit to 0 to 9, then returns the cached image, or loads that digit's PNG
        /// from this assembly's pack resources and caches it.
        /// </summary>
        private BitmapImage _GetBitmapCacheByNum(Int32 num)
        {
            num = num > 9 ? 9 : num;
            num = num < 0 ? 0 : num;

            BitmapImage bitmap;
            if (dictBitmapCache.ContainsKey(num))
            {
                bitmap = dictBitmapCache[num];
                return bitmap;
            }

            bitmap = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/propbanner/combo/" + num + ".png"));
            dictBitmapCache.Add(num, bitmap);
            return bitmap;
        }
        #endregion
    }
}
