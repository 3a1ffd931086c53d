/*
 * A prompt control shows a text, an optional close button and an optional animated loading image.
 * SetShowInfo chooses which parts show, sets the margin and makes the control visible. The loading
 * animation cycles through twelve frame images in a storyboard that repeats forever. The frames
 * are loaded once into a static list shared by all instances. StartLoadingAnimation returns early
 * while an animation exists, and StopLoadingAnimation removes it so it can be built again. The
 * close button raises CloseEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// 提示输入
    /// </summary>
    public partial class PromptCtrl
    {
        #region Constructor

        public PromptCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with null event arguments from the close button; exceptions thrown by handlers
        /// are swallowed.
        /// </summary>
        public event EventHandler CloseEvent;

        #endregion Constructor

        /// <summary>
        /// Holds at most one animation, and a non-zero Children count serves as the marker that the
        /// animation is running.
        /// </summary>
        private Storyboard storyboard = new Storyboard();

        /// <summary>
        /// 设置显示参数
        /// </summary>
        /// <param name="showCloseBtn"></param>
        /// <param name="showLoing"></param>
        /// <param name="showRightMargin"></param>
        public void SetShowInfo(bool showCloseBtn, bool showLoing, bool showRightMargin = true, string promptInfo = "Loading...")
        {
            imgLoading.Visibility = showLoing == true ? Visibility.Visible : Visibility.Collapsed;
            closeBtn.Visibility = showCloseBtn == true ? Visibility.Visible : Visibility.Collapsed;
            PromptInfo.Text = promptInfo;

            // Right margin is 20 when showRightMargin is true and 5 otherwise; the left margin is
            // always 5.
            mainStack.Margin = showRightMargin ? new Thickness(5, 0, 20, 0) : new Thickness(5, 0, 5, 0);
            Visibility = Visibility.Visible;
        }
        
        /// <summary>
        /// Static, so the frames are decoded once per process and shared by every PromptCtrl.
        /// </summary>
        private static List<BitmapImage> vImgLoading;
        private void CheckLoadImg()
        {
            if (vImgLoading != null)
                return;

            try
            {
                // The list is assigned before the loop, so after a failed load later calls return
                // early and keep the frames loaded so far.
                vImgLoading = new List<BitmapImage>();
                for (int i = 0; i < 12; i++)
                {
                    // i + 1 maps the loop to frame files 1.png through 12.png.
                    string FullPath = string.Format("pack://application:,,,/SynoTec;Component/Resources/WXGame/Loading/{0}.png", i + 1);

                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    // OnLoad decodes the image fully at EndInit, and Freeze makes the bitmap
                    // read-only so one instance can be shared safely.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new Uri(FullPath);
                    image.EndInit();
                    image.Freeze();
                    vImgLoading.Add(image);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("[WXGame] load image error! msg:" + e.Message);
            }
        }

        public void StartLoadingAnimation()
        {
            try
            {
                CheckLoadImg();

                // An animation already exists, so a second start is ignored rather than stacking
                // another one.
                if (storyboard.Children.Count > 0)
                    return;

                ObjectAnimationUsingKeyFrames AnimationValue = new ObjectAnimationUsingKeyFrames();
                AnimationValue.RepeatBehavior = RepeatBehavior.Forever;
                Storyboard.SetTargetProperty(AnimationValue, new PropertyPath(Image.SourceProperty));

                Storyboard.SetTarget(AnimationValue, imgLoading);

                int idx = 0;
                foreach (BitmapImage image in vImgLoading)
                {
                    DiscreteObjectKeyFrame tmpKeyFrame = new DiscreteObjectKeyFrame();
                    // Frames switch every 80 ms, so the 12 key times run 0, 80, … 880 ms.
                    tmpKeyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(idx * 80));
                    tmpKeyFrame.Value = image;
                    AnimationValue.KeyFrames.Add(tmpKeyFrame);
                    idx++;
                }

                storyboard.Children.Add(AnimationValue);
                storyboard.Begin();
            }
            catch (Exception e)
            {
                LogHelper.LogInfo("[WXGame] StartAnimation, error, msg:" + e.Message);
            }
        }

        public void StopLoadingAnimation()
        {
            try
            {
                // Nothing has been started, so there is nothing to stop.
                if (storyboard.Children.Count <= 0)
                    return;

                storyboard.Stop();
                // Removing the only child resets the marker, so the next StartLoadingAnimation
                // builds a fresh animation.
                storyboard.Children.RemoveAt(0);
            }
            catch (Exception e)
            {
                LogHelper.LogInfo("[WXGame] RemoveAnimation, error, msg:" + e.Message);
            }

        }
        #region Private Method

        // 关闭操作
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CloseEvent?.Invoke(this, null);
            }
            catch
            {
            }
        }
        #endregion Private Method
    }
}
