/*
 * Plays one noble-upgrade banner. The banner shows a frame-by-frame logo, nickname and noble name
 * in the model's colour, three background images and, for renewals, the month count drawn from
 * digit images. InitItemLayout reads the NobleEffectModel from DataContext, builds the storyboard
 * once, loads the logo frames for the level and attribute, and fills the UI. It returns null if
 * any of these steps fails. Update or BeginAnimation then starts the storyboard. When the logo
 * animation finishes, the storyboard is stopped and the callback passed to InitItemLayout is
 * invoked, and CleanEffect hides the grid and marks the control free again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using Zenterix.MessageBus.CmdLog;
using System.Windows.Media;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.Utility;
using Zenterix.MessageBus;
namespace Zenterix.WatchFrame.GiftWorldBanner.Effect
{
    /// <summary>
    /// Data for one noble banner, built by EffectViewModel and given to the layout as its
    /// DataContext.
    /// </summary>
    public class NobleEffectModel
    {
        public int NobleLevel { get; set; }
        public int NobleAttachType { get; set; }
        public int iMonths { get; set; }
        public string UserNick { get; set; } = "";
        public string NobleName { get; set; } = "";
        /// <summary>
        /// Default text colour used unless the model is given another, as for level 6 or attribute
        /// type 66.
        /// </summary>
        public string sTextColor { get; set; } = "#FFF157";
        public string sAvatar { get; set; } = "";

        public bool bIsReNew { get; set; }
    }

    /// <summary>
    /// NobleEffectLayout.xaml 的交互逻辑
    /// </summary>
    public partial class NobleEffectLayout : UserControl, EffectItemInterface
    {
        /// <summary>
        /// False while a banner is playing; Update sets it and CleanEffect clears it.
        /// </summary>
        private bool IsFree = true;
        private Storyboard sBoard;
        /// <summary>
        /// Digit images 0–9 cached per control instance, so each digit file is loaded at most once
        /// per control.
        /// </summary>
        private Dictionary<int, BitmapImage> dictBitmapCache = new Dictionary<int, BitmapImage>();
        /// <summary>
        /// Called once the logo frames finish; usually lets the owner move to the next effect.
        /// </summary>
        private Action AniFinishedAct;
        public NobleEffectLayout()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be called after DataContext is set; it returns this control ready to start, or null
        /// when the model, storyboard or frames are missing.
        /// </summary>
        public UserControl InitItemLayout(Action callBack)
        {
            try
            {
                NobleEffectModel model = this.DataContext as NobleEffectModel;
                if (null == model)
                {
                    return null;
                }

                AniFinishedAct = callBack;
                CreateAnimation();


                if (!ResetStoryBdLogoKeyFrames(model))
                {
                    return null;
                }

                UpdateUI(model);
                return this;
            }
            catch (Exception ex)
            {
                
            }
            return null;

        }

        /// <summary>
        /// Builds the storyboard only on the first call, so later models reuse it and only its key
        /// frames are replaced.
        /// </summary>
        private void CreateAnimation()
        {
            try
            {
                if (null != sBoard)
                {
                    return;
                }

                ObjectAnimationUsingKeyFrames logoFrames = new ObjectAnimationUsingKeyFrames();
                // A placeholder; ResetStoryBdLogoKeyFrames replaces it with a duration based on
                // the frame count.
                logoFrames.RepeatBehavior = new RepeatBehavior(TimeSpan.FromSeconds(6));
                logoFrames.Completed += LogoFrames_Completed;
                Storyboard.SetTargetProperty(logoFrames, new PropertyPath("Source"));
                Storyboard.SetTarget(logoFrames, logoImage);

                // Shrinks ComboPanel from 45 to 28 over 0.6 seconds, starting with the logo.
                DoubleAnimation comboAnimation = new DoubleAnimation();
                comboAnimation.Duration = TimeSpan.FromSeconds(0.6);
                comboAnimation.BeginTime = TimeSpan.FromSeconds(0);
                comboAnimation.From = 45;
                comboAnimation.To = 28;
                Storyboard.SetTargetProperty(comboAnimation, new PropertyPath("Height"));
                Storyboard.SetTarget(comboAnimation, ComboPanel);

                sBoard = new Storyboard();
                sBoard.Children.Add(logoFrames);
                sBoard.Children.Add(comboAnimation);
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Starts playing only when the control is free, so repeated calls while busy do nothing.
        /// </summary>
        public void Update()
        {
            try
            {
                if (IsFree)
                {
                    
                    EffectGrid.Visibility = Visibility.Visible;
                    IsFree = false;
                    sBoard.Begin();
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Rebuilds the logo key frames for this model; relies on the logo animation being child 0
        /// as added in CreateAnimation.
        /// </summary>
        private bool ResetStoryBdLogoKeyFrames(NobleEffectModel model)
        {
            try
            {
                if (null == sBoard || null == sBoard.Children || 0 == sBoard.Children.Count)
                {
                    return false;
                }

                // 初始化卡帧动画
                // 先对stroyBoard属性赋值
                ObjectAnimationUsingKeyFrames logoFrames = sBoard.Children.ElementAt(0) as ObjectAnimationUsingKeyFrames;
                if (null == logoFrames || null == logoFrames.KeyFrames)
                {
                    return false;
                }

                // Old frames are cleared first so frames from the previous model cannot mix in.
                logoFrames.KeyFrames.Clear();
                List<BitmapImage> vImages = Zenterix.Converter.Interface.NobleCommon.GetNobleEffectImageFrames(model.NobleLevel, model.NobleAttachType);
                if (null == vImages || 0 == vImages.Count)
                {
                    return false;
                }

                // 设置重复播放时间
                double iCount = vImages.Count * 80;
                // The logo loop runs for one pass of all frames at 80 ms each, for example 25
                // frames give 2000 ms, after which Completed fires.
                logoFrames.RepeatBehavior = new System.Windows.Media.Animation.RepeatBehavior(TimeSpan.FromMilliseconds(iCount));

                double defaultDuration = 80;  // duraton: 80ms per frame
                int iIndex = 0;
                foreach (BitmapImage img in vImages)
                {
                    System.Windows.Media.Animation.DiscreteObjectKeyFrame keyFrame = new System.Windows.Media.Animation.DiscreteObjectKeyFrame();
                    // Frame i is shown from i × 80 ms, so frame 3 appears at 240 ms.
                    keyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(iIndex * defaultDuration));
                    keyFrame.Value = img;
                    logoFrames.KeyFrames.Add(keyFrame);
                    iIndex++;
                }

                return true;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.ToString(), true);
                CommImpl.Impl.PostMessage(log);
            }

            return false;

        }

        /// <summary>
        /// Fills the text, colours, backgrounds, month digits and avatar; an invalid colour string
        /// throws before anything is set, and the rest is skipped.
        /// </summary>
        private void UpdateUI(NobleEffectModel model)
        {
            try
            {
                SolidColorBrush brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(model.sTextColor));

                NickTB.Text = model.UserNick;
                NickTB.ToolTip = model.UserNick;
                NobleNameTB.Text = model.NobleName;
                NickTB.Foreground = brush;
                NobleNameTB.Foreground = brush;

                OpenTB.Text = model.bIsReNew ? "续费" : "荣升";

                // 背景图资源
                List<BitmapImage> vBkBitmaps = Zenterix.Converter.Interface.NobleCommon.GetNobleEffectBarBkImageList(model.NobleLevel, model.NobleAttachType);
                // The three backgrounds are set only when exactly three images come back;
                // otherwise the previous ones stay.
                if (null != vBkBitmaps && 3 == vBkBitmaps.Count)
                {
                    ImgBk1.Source = vBkBitmaps[0];
                    ImgBk2.Source = vBkBitmaps[1];
                    ImgBk3.Source = vBkBitmaps[2];
                }

                // The month digits are shown only for renewals; they are rebuilt each time, so old
                // digits are cleared first.
                if (model.bIsReNew)
                {
                    NumPanel.Children.Clear();
                    List<BitmapImage> vImageSources = GetComboImageList(model.iMonths);
                    if (null != vImageSources)
                    {
                        foreach (BitmapImage source in vImageSources)
                        {

                            Image img = new Image();
                            img.Source = source;
                            NumPanel.Children.Add(img);
                        }
                    }

                    ComboPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    ComboPanel.Visibility = Visibility.Collapsed;
                }

                try
                {
                    // A missing or invalid avatar URI clears the image instead of failing the
                    // whole update.
                    ImgAvatar.Source = new BitmapImage(new Uri(model.sAvatar));
                }
                catch
                {
                    ImgAvatar.Source = null;
                }
            }
            catch (Exception ex)
            {
                
            }


        }

        /// <summary>
        /// Splits the number into digit images, most significant first: 125 gives 1, 2, 5; 1500 is
        /// capped to 999 and gives 9, 9, 9; 7 gives a single 7.
        /// </summary>
        private List<BitmapImage> GetComboImageList(int iNum)
        {
            try
            {
                List<BitmapImage> vBitMapSource = new List<BitmapImage>();

                if (iNum >= 100)
                {
                    if (iNum > 999)
                    {
                        iNum = 999;
                    }

                    vBitMapSource.Add(_GetBitmapCacheByNum(iNum / 100));
                    vBitMapSource.Add(_GetBitmapCacheByNum((iNum % 100) / 10));
                    vBitMapSource.Add(_GetBitmapCacheByNum(iNum % 10));
                }
                else if (iNum >= 10)
                {
                    vBitMapSource.Add(_GetBitmapCacheByNum(iNum / 10));
                    vBitMapSource.Add(_GetBitmapCacheByNum(iNum % 10));
                }
                else
                {
                    vBitMapSource.Add(_GetBitmapCacheByNum(iNum % 10));
                }

                return vBitMapSource;
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Clamps to 0–9 before the lookup, so a negative digit such as -3 shows as 0.
        /// </summary>
        private BitmapImage _GetBitmapCacheByNum(int num)
        {
            num = num > 9 ? 9 : num;
            num = num < 0 ? 0 : num;
            if (dictBitmapCache.ContainsKey(num))
            {
                return dictBitmapCache[num];
            }

            BitmapImage bitmap = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.WatchFrame.GiftWorldBanner;Component/Resources/Combo/" + num.ToString() + ".png"));

            dictBitmapCache.Add(num, bitmap);

            return bitmap;
        }

        /// <summary>
        /// Starts the storyboard even when it is already running and leaves IsFree unchanged,
        /// unlike Update.
        /// </summary>
        public bool BeginAnimation()
        {
            try
            {
                if (null == sBoard)
                {
                    return false;
                }

                EffectGrid.Visibility = Visibility.Visible;
                sBoard.Begin();
                return true;
            }
            catch (Exception ex)
            {
                
            }

            return false;

        }


        /// <summary>
        /// Stops the whole storyboard so the combo animation ends with the logo, then notifies the
        /// owner.
        /// </summary>
        private void LogoFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if (null != sBoard)
                {
                    sBoard.Stop();
                }

                AniFinishedAct?.Invoke();

            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }

        }


        /// <summary>
        /// Hides the banner, stops the storyboard only when it is playing, and marks the control
        /// free for the next Update.
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                EffectGrid.Visibility = Visibility.Collapsed;
                if (null != sBoard)
                {
                    if (!IsFree)
                    {
                        
                        sBoard.Stop();
                    }
                }

                IsFree = true;

            }
            catch (Exception ex)
            {
                
            }
        }
    }
}
