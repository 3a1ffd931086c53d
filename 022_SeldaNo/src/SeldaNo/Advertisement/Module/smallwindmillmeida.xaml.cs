/*
 * Relays video load, end and failure events and the jump, mute and close clicks to the shared
 * SmallWindmillViewModle singleton, and drives the fade of ForwardImageGrid.
 * ForwardImageGrid_Animation fades the grid from fully opaque to transparent over 500 ms and
 * collapses it when the fade completes, while ForwardImageShow cancels any fade and shows the grid
 * at full opacity. Both reuse one Storyboard field, so each call first stops it and empties its
 * children before changing anything.
 */
using SeldaNo.Advertisement.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SeldaNo.Advertisement.Module
{
    public partial class SmallWindmillMeida : UserControl
    {
        private SmallWindmillViewModle vm;
        /// <summary>
        /// Reused across calls and rebuilt each time by ForwardImageGrid_Animation.
        /// </summary>
        private Storyboard ForwardImageStoryboard = new Storyboard();
        public SmallWindmillMeida()
        {
            InitializeComponent();
            vm = SmallWindmillViewModle.Instance;
        }

        private void VideoElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            vm.MediaOpened(sender, e);
        }

        private void VideoElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            vm.MediaEnded(sender, e);
        }

        private void VideoElement_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            vm.MediaFailed(sender, e);
        }

        private void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            vm.OnJumpToUrl_MouseLeftButtonDown(sender, e);
        }

        private void Mute_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            vm.OnMute_MouseLeftButtonDown(sender, e);
        }

        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            vm.OnClose_MouseLeftButtonDown(sender, e);
        }

        public void ForwardImageGrid_Animation()
        {
            // Stopping and clearing first leaves only one fade in the storyboard, even when this
            // runs again before the previous fade has finished.
            ForwardImageStoryboard.Stop();
            ForwardImageStoryboard.Children.Clear();
            // Passing null drops any animation still held on Opacity, so a finished fade holding
            // the value at 0 cannot carry into the new run.
            ForwardImageGrid.BeginAnimation(Grid.OpacityProperty, null);

            DoubleAnimation forwardImageOpacityAnimation = new DoubleAnimation
            {
                From = 1.0,
                To = 0.0,
                Duration = new Duration(TimeSpan.FromMilliseconds(500))
            };

            ForwardImageStoryboard.Children.Add(forwardImageOpacityAnimation);
            // The handler is attached to the new animation object, and that object is discarded on
            // the next rebuild.
            forwardImageOpacityAnimation.Completed += ForwardImageOpacityAnimation_Completed;

            Storyboard.SetTarget(forwardImageOpacityAnimation, ForwardImageGrid);
            Storyboard.SetTargetProperty(forwardImageOpacityAnimation, new PropertyPath("Opacity"));


            ForwardImageStoryboard.Begin();
        }


        /// <summary>
        /// Clearing the animation before setting Opacity matters because a completed fade holds
        /// Opacity at 0 by default, which would override the local value of 1.0.
        /// </summary>
        public void ForwardImageShow()
        {
            ForwardImageStoryboard.Stop();
            ForwardImageStoryboard.Children.Clear();
            ForwardImageGrid.BeginAnimation(Grid.OpacityProperty, null);
            ForwardImageGrid.Opacity = 1.0;
            ForwardImageGrid.Visibility = Visibility.Visible;
        }

        private void ForwardImageOpacityAnimation_Completed(object sender, EventArgs e)
        {
            ForwardImageGrid.Visibility = Visibility.Collapsed;
        }
    }
}
