/*
 * Keeps one process-wide HySdkMediaPlay element behind a lazily created singleton and lends it to
 * views. Play moves the element into the caller's grid and starts a URL, and Stop halts it and
 * empties that grid. The element's MediaStarted and MediaOpened events are forwarded to callbacks
 * of the same names, which loaded SinglePlayer controls attach, and any exception from a callback
 * is logged. Position and state are read straight from the element.
 */
using System;
using TeldaVio.MediaPlay;
using System.Windows.Controls;
using System.Windows;

namespace Zenterix.OrderModule.Module.SinglePlayer.ViewModel
{
    /// <summary>
    /// SinglePlayer视图模型
    /// </summary>
    public class SinglePlayerVM
    {
        /// <summary>
        /// Lazy&lt;T&gt; built with a factory uses thread-safe creation by default, so the private
        /// constructor runs once, on the first access to Instance.
        /// </summary>
        private static readonly Lazy<SinglePlayerVM> Lazy = new(() =>
        {
            var instance = new SinglePlayerVM();
            return instance;
        });

        private HySdkMediaPlay hySdkMediaPlay;

        /// <summary>
        /// 当前播放地址
        /// </summary>
        private string sCurUrl { get; set; } = "";

        /// <summary>
        /// 实例
        /// </summary>
        public static SinglePlayerVM Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        /// <summary>
        /// This is a multicast callback combined with += by each loaded SinglePlayer, and every
        /// attached handler runs for each start event.
        /// </summary>
        public Action<object, RoutedEventArgs>? MediaStarted { get; set; }

        public Action<object, RoutedEventArgs>? MediaOpened { get; set; }

        private SinglePlayerVM()
        {
            hySdkMediaPlay = new HySdkMediaPlay();
            hySdkMediaPlay.LoadedPlay = false;
            hySdkMediaPlay.MediaStarted += HySdkMediaPlay_MediaStarted;
            hySdkMediaPlay.MediaOpened += HySdkMediaPlay_MediaOpened;
            // Playback is muted with volume 0, so previews are silent.
            hySdkMediaPlay.IsMuted = true;
            hySdkMediaPlay.Volume = 0;
        }

        private void HySdkMediaPlay_MediaStarted(object sender, RoutedEventArgs e)
        {
            try
            {
                // Logging here keeps a failing subscriber from throwing out of the element's event
                // handler.
                MediaStarted?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void HySdkMediaPlay_MediaOpened(object sender, RoutedEventArgs e)
        {
            try
            {
                MediaOpened?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="url"></param>
        public void Play(Grid parent, string url)
        {
            // The player element can belong to only one parent, so it is detached from its previous
            // host and the grid is cleared before it is added; this moves it between hosts.
            try
            {
                if (hySdkMediaPlay.Parent is Panel oldParent)
                {
                    oldParent.Children.Remove(hySdkMediaPlay);
                }
                parent.Children.Clear();
                parent.Children.Add(hySdkMediaPlay);
                sCurUrl = url;
                // Source is set before PlayMedia, so the element starts the newly requested URL.
                hySdkMediaPlay.Source = url;
                hySdkMediaPlay.PlayMedia();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="parent"></param>
        public void Stop(Grid parent)
        {
            try
            {
                hySdkMediaPlay.StopMedia();
                // Clearing Source after stopping leaves the element without media until the next
                // Play.
                hySdkMediaPlay.Source = null;
                parent.Children.Remove(hySdkMediaPlay);
                // Clear also removes any other children, so the grid is empty afterwards.
                parent.Children.Clear();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 获取播放进度
        /// </summary>
        /// <returns></returns>
        public int GetPosition()
        {
            if (hySdkMediaPlay == null)
            {
                return 0;
            }
            return hySdkMediaPlay.Position;
        }

        /// <summary>
        /// 获取状态
        /// </summary>
        /// <returns></returns>
        public HySdkMediaPlay.HyPlayEvent GetState()
        {
            // The SDK's integer state is cast directly to HyPlayEvent, so it is read by that
            // enum's numbering.
            return (HySdkMediaPlay.HyPlayEvent)hySdkMediaPlay.GetStateInt();
        }

    }
}
