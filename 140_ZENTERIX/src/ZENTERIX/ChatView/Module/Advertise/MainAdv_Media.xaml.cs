/*
 * Code-behind for the main media ad, where video plays in VideoElement under an image overlay,
 * ImageAdvGrid. Media and click events from the XAML are forwarded to callbacks on the ChatViewVM
 * instance. On load the control gives the view model its player and subscribes to the two view
 * model events that fade the overlay out and restore it. Both of those handlers share one
 * storyboard.
 */
using Zenterix.ChatView.ViewModel;
using Zenterix.MediaPlay.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Zenterix.ChatView.Module.Advertise
{
    public partial class MainAdv_Media : UserControl
    {
        private ChatViewVM vm;

        public MainAdv_Media()
        {
            this.InitializeComponent();
            this.vm = ChatViewVM.Instance;
            this.DataContext = this.vm;

            this.Loaded += MainAdv_Media_Loaded;
            this.Unloaded += MainAdv_Media_Unloaded;
        }

        private void MainAdv_Media_Loaded(object sender, RoutedEventArgs e)
        {
            // This is assigned on every Loaded, so after a reload the view model points at this
            // control's player again.
            this.vm.VideoElement = this.VideoElement;

            this.vm.OnMediaAnimation += MediaAdv_Animation;
            this.vm.OnMediaClearAnimation += MediaAdv_ClearAnimation;            
        }
        private void MainAdv_Media_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing on Unloaded stops the view model from driving an off-screen control,
            // and Loaded resubscribes, so load and unload cycles do not stack handlers.
            this.vm.OnMediaAnimation -= MediaAdv_Animation;
            this.vm.OnMediaClearAnimation -= MediaAdv_ClearAnimation;
        }

        private void Mute_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.vm.OnClickMuteButton?.Invoke(sender, e);
        }

        private void VideoElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            this.vm.OnMediaOpened?.Invoke(sender, e);
        }
        private void VideoElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            this.vm.OnMediaEnded?.Invoke(sender, e);
        }

        private void VideoElement_MediaFailed(object sender, MediaExceptionEventArgs e)
        {
            this.vm.OnMediaFailed?.Invoke(sender, e);
        }

        public void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击卡片, sender=" + sender.ToString());

            this.vm.OnClickMedia?.Invoke(sender, e);
        }
        public void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击Button, sender=" + sender.ToString());

            this.vm.OnClickButton?.Invoke(sender, e);
        }
        public void Media_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击Meida, sender=" + sender.ToString());

            this.vm.OnClickMedia?.Invoke(sender, e);
        }

        #region 扩展贴片动效 2023.11.1

        /// <summary>
        /// Both animation methods share this storyboard, and a non-empty Children collection marks
        /// a fade that has been set up and not yet cleared.
        /// </summary>
        Storyboard imageBoard = new Storyboard();
        
        private void MediaAdv_Animation()
        {
            this.ImageAdvGrid.Visibility = Visibility.Visible;

            // Stopping and clearing first means a repeated call restarts the fade from 1 instead
            // of adding a second animation.
            imageBoard.Stop();
            imageBoard.Children.Clear();

            var opacity = new DoubleAnimation();
            opacity.From = 1;
            opacity.To = 0;
            opacity.Duration = TimeSpan.FromSeconds(0.5);
            // Once the 0.5 s fade ends, the grid is collapsed so it no longer catches clicks over
            // the video.
            opacity.Completed += (sender, args) => {
                this.ImageAdvGrid.Visibility = Visibility.Collapsed;
            };
            imageBoard.Children.Add(opacity);

            Storyboard.SetTarget(opacity, this.ImageAdvGrid);
            Storyboard.SetTargetProperty(opacity, new PropertyPath(Grid.OpacityProperty));
            imageBoard.Begin();
        }

        private void MediaAdv_ClearAnimation()
        {
            if (imageBoard.Children.Count > 0)
            {
                imageBoard.Stop();
                this.ImageAdvGrid.Visibility = Visibility.Visible;
                imageBoard.Children.Clear();
                // Removing any opacity animation and the local value returns the grid to its
                // normal opacity, so it shows again instead of staying at 0.
                this.ImageAdvGrid.BeginAnimation(Grid.OpacityProperty, null);
                this.ImageAdvGrid.ClearValue(Grid.OpacityProperty);
            }
        }
        #endregion
    }
}
