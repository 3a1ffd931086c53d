/*
 * Wraps a grid named PlayView that hosts the one shared media element owned by
 * SinglePlayerVM.Instance, and passes play, stop, position and state calls through to that
 * singleton. While the control is loaded, it subscribes to the singleton's MediaStarted and
 * MediaOpened callbacks and re-raises them through its own callbacks, so a host that is not loaded
 * receives no playback events. Stop drops those subscriptions before stopping, and they return
 * only on the next Loaded.
 */
#pragma warning disable CS8632
using System;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows;

namespace Zenterix.OrderModule.Module.SinglePlayer
{
    /// <summary>
    /// SinglePlayer.xaml 的交互逻辑
    /// </summary>
    public partial class SinglePlayer : UserControl
    {
        /// <summary>
        /// This is the same object for every SinglePlayer, so all hosts share one player element
        /// and one set of view-model callbacks.
        /// </summary>
        private ViewModel.SinglePlayerVM spVM;

        /// <summary>
        /// MediaStarted
        /// </summary>
        public Action<object, RoutedEventArgs>? MediaStarted { get; set; }

        /// <summary>
        /// MediaOpened
        /// </summary>
        public Action<object, RoutedEventArgs>? MediaOpened { get; set; }

        public SinglePlayer()
        {
            this.InitializeComponent();

            this.Loaded += SinglePlayer_Loaded;
            this.Unloaded += SinglePlayer_Unloaded;

            spVM = ViewModel.SinglePlayerVM.Instance;
        }

        private void SinglePlayer_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removes the handlers added in SinglePlayer_Loaded; removing a handler that Stop has
            // already removed leaves the delegate unchanged.
            var viewModle = spVM;
            viewModle.MediaStarted -= PlayView_MediaStarted;
            viewModle.MediaOpened -= PlayView_MediaOpened;
        }

        private void SinglePlayer_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModle = spVM;
            viewModle.MediaStarted += PlayView_MediaStarted;
            viewModle.MediaOpened += PlayView_MediaOpened;
        }

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="sUrl"></param>
        public void Play(string sUrl)
        {
            // The shared element is moved into this control's PlayView grid before it plays, so
            // whichever host held it before loses it.
            spVM.Play(this.PlayView, sUrl);
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Unsubscribing first keeps events raised while stopping from reaching this control's
            // callbacks.
            var viewModle = spVM;
            viewModle.MediaStarted -= PlayView_MediaStarted;
            viewModle.MediaOpened -= PlayView_MediaOpened;

            spVM.Stop(this.PlayView);
        }

        /// <summary>
        /// 获取播放进度
        /// </summary>
        /// <returns></returns>
        public int GetPosition()
        {
            return spVM.GetPosition();
        }

        /// <summary>
        /// 获取状态
        /// </summary>
        /// <returns></returns>
        public TeldaVio.MediaPlay.HySdkMediaPlay.HyPlayEvent GetState()
        {
            return spVM.GetState();
        }

        private void PlayView_MediaStarted(object sender, RoutedEventArgs e)
        {
            MediaStarted?.Invoke(sender, e);
        }

        private void PlayView_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exceptions from the outer MediaOpened callback are logged here rather than
                // propagating back into the view model.
                MediaOpened?.Invoke(sender, e);

                Trace.WriteLine($"PlayView_MediaOpened...");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void PlayView_MediaEnded(object sender, RoutedEventArgs e)
        {
            try
            {
                Trace.WriteLine($"PlayView_MediaEnded...");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

    }
}
