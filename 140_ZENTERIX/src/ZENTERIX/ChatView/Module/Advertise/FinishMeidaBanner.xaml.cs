/*
 * Code-behind for an ad banner with a video element and an overlay image, bound to the shared
 * ChatViewVM instance. On load it fixes the height and hands its video element to the view model.
 * Clicks and media events are forwarded to callbacks on the view model, and clicks are also
 * logged. When the media opens, it sets the media-card flag and fades the image out through one
 * reused storyboard, which OnMedianFinish stops and empties.
 */
using Zenterix.ChatView.ViewModel;
using Zenterix.MediaPlay;
using Zenterix.MediaPlay.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Zenterix.ChatView.Module.Advertise
{
    /// <summary>
    /// FinishMeidaBanner.xaml 的交互逻辑
    /// </summary>
    public partial class FinishMeidaBanner : UserControl
    {
        ChatViewVM vm;
        /// <summary>
        /// Reused for every fade, so its Children must be cleared between runs.
        /// </summary>
        Storyboard storyboard;

        public FinishMeidaBanner()
        {
            storyboard = new Storyboard();
            InitializeComponent();
            // Every instance binds to the same singleton, so whichever banner loads last supplies
            // its VideoElement.
            this.DataContext = vm = ChatViewVM.Instance;

            this.Loaded += FinishMeidaBanner_Loaded;
        }

        void FinishMeidaBanner_Loaded(object sender, RoutedEventArgs e)
        {
            this.Height = 88;

            vm.VideoElement = VideoElement;
        }


        public void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled keeps the click from bubbling to parent handlers.
            e.Handled = true;
            LogHelper.AdvLogInfo(vm.sMeAdvName, $"点击Button, sender={sender.ToString()}");
            // When no callback is set, the click is only logged.
            vm.OnClickButton?.Invoke(sender, e);
        }

        public void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(vm.sMeAdvName, $"点击卡片, sender={sender.ToString()}");
            // Image and media clicks share OnClickMedia.
            vm.OnClickMedia?.Invoke(sender, e);
        }

        private void VideoElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            vm.OnMediaOpened?.Invoke(sender, e);

            // The flag is set before the fade starts.
            vm.bMeShowMediaCard = true;

            this.AnimationImage();
        }

        private void VideoElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            vm.OnMediaEnded?.Invoke(sender, e);
        }

        private void VideoElement_MediaFailed(object sender, MediaExceptionEventArgs e)
        {
            vm.OnMediaFailed?.Invoke(sender, e);
        }

        public void Media_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(vm.sMeAdvName, $"点击Meida, sender={sender.ToString()}");
            vm.OnClickMedia?.Invoke(sender, e);
        }


        private void AnimationImage()
        {
            try
            {
                // 如果已经存在动画面则，强制结束前一个动画
                OnMedianFinish();

                // Opacity goes from 1 to 0 over one second, ending with the image fully
                // transparent.
                DoubleAnimation doubleAnimation = new DoubleAnimation();
                doubleAnimation.From = 1;       //初始值
                doubleAnimation.To = 0;       //结束值
                doubleAnimation.Duration = TimeSpan.FromSeconds(1);
                storyboard.Children.Add(doubleAnimation);

                // 透明度渐变...
                Storyboard.SetTarget(doubleAnimation, this.ImageCtrl);
                Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(UIElement.OpacityProperty));

                storyboard.Begin();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed.
                LogHelper.LogError(ex.ToString(), 2);
            }
        }

        public void OnMedianFinish()
        {
            try
            {
                // Stop halts any running fade, and Clear empties Children so the next call does
                // not stack a second animation.
                storyboard.Stop();
                storyboard.Children.Clear();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString(), 2);
            }
        }
    }
}
