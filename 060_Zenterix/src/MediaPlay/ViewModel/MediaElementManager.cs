/*
 * Supports playback through a pooled WPF MediaPlayer. MediaExceptionEventArgs carries a failure's
 * exception in a routed event. PlayerHelper wraps one MediaPlayer and re-raises its opened, failed
 * and ended events on the MediaElementCtrl that currently owns it. MediaElementManager, a lazy
 * singleton, hands that player out and takes it back. GetFreePlayer only uses the first list entry
 * and adds one only when the list is empty, so the list holds at most one player.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenterix.MediaPlay.ViewModel
{
    public class MediaExceptionEventArgs : System.Windows.RoutedEventArgs
    {
        //
        // 摘要:
        //     System.Exception that was the cause of the error.
        public Exception Exception { get; private set; }

        /// <summary>
        /// No routed event is set here; callers assign RoutedEvent before raising.
        /// </summary>
        public MediaExceptionEventArgs(Exception ex)
        {
            this.Exception = ex;
        }
    }

    //播放信号，与播放器一一对应
    public class PlayerHelper
    {
        /// <summary>
        /// Created with the helper and kept for its lifetime; the constructor wires its three
        /// events once.
        /// </summary>
        public MediaPlayer Player = new MediaPlayer();
        /// <summary>
        /// Target of the forwarded events; GetFreePlayer sets it and SetPlayerFree clears it.
        /// </summary>
        public MediaElementCtrl ctrl;
        //该Player是否已经被占用
        public bool bOccupied = false;

        public PlayerHelper()
        {
            Player.MediaOpened += Player_MediaOpened;
            Player.MediaFailed += Player_MediaFailed;
            Player.MediaEnded += Player_MediaEnded;
        }

        private void Player_MediaOpened(object sender, EventArgs e)
        {
            var ex = new System.Windows.RoutedEventArgs(MediaElementCtrl.MediaOpenedEvent, e);
            this.ctrl.RaiseEvent(ex);
        }

        private void Player_MediaFailed(object sender, ExceptionEventArgs e)
        {
            var ex = new MediaExceptionEventArgs(e.ErrorException);
            ex.RoutedEvent = MediaElementCtrl.MediaFailedEvent;
            this.ctrl.RaiseEvent(ex);
        }

        private void Player_MediaEnded(object sender, EventArgs e)
        {
            var ex = new System.Windows.RoutedEventArgs(MediaElementCtrl.MediaEndedEvent, e);
            this.ctrl.RaiseEvent(ex);
        }
    }

    public class MediaElementManager
    {
        // 指定静态字段的值的工厂
        private static Lazy<MediaElementManager> Lazy = new Lazy<MediaElementManager>(() =>
        {
            var temp = new MediaElementManager();
            return temp;
        });
        public static MediaElementManager Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        /// <summary>
        /// Filled only through AddPlayer, which skips an instance that is already present.
        /// </summary>
        List<PlayerHelper> Helper = new List<PlayerHelper>();

        public MediaElementManager()
        {
        }

        void AddPlayer(PlayerHelper player)
        {
            if (!this.Helper.Contains(player))
            {
                this.Helper.Add(player);
            }
        }

        /// <summary>
        /// StopAll and CloseAll act on every player but leave ctrl and bOccupied as they are,
        /// unlike SetPlayerFree.
        /// </summary>
        public void StopAll()
        {
            foreach (PlayerHelper item in this.Helper)
            {
                if (item.Player != null)
                {
                    item.Player.Stop();
                }
            }
        }

        public void CloseAll()
        {
            foreach (PlayerHelper item in this.Helper)
            {
                if (item.Player != null)
                {
                    item.Player.Close();
                }
            }
        }

        /// <summary>
        /// Creates the first player on demand, then gives it only to a control whose AdvType equals
        /// MediaElementCtrl.LastReqAdv, rebinding ctrl and copying IsMuted. Any other control gets
        /// null, and so does a call that throws.
        /// </summary>
        public MediaPlayer GetFreePlayer(MediaElementCtrl ctrl)
        {
            try
            {
                if (this.Helper.Count == 0)
                {
                    this.AddPlayer(new PlayerHelper());
                    //刷新占用状态
                    this.Helper[0].ctrl = ctrl;
                    this.Helper[0].Player.IsMuted = ctrl.IsMuted;
                    this.Helper[0].bOccupied = true;
                }
                if (ctrl.AdvType == MediaElementCtrl.LastReqAdv)
                {
                    //刷新占用状态
                    this.Helper[0].ctrl = ctrl;
                    this.Helper[0].Player.IsMuted = ctrl.IsMuted;
                    this.Helper[0].bOccupied = true;
                    return Helper[0].Player;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                return null;
            }
        }

        //设置该Player为准备状态
        public bool SetPlayerFree(MediaPlayer p, string method)
        {
            //输入不可为空
            if (p == null)
            {
                LogHelper.LogError(method + ":输入的player为空，不做任何操作");
                return false;
            }
            //遍历List，找到该player并停掉它
            try
            {
                // Matches by reference; on a match it stops the player, clears the media with
                // Open(null), unlinks the control, closes the player, marks it free and returns
                // true. A player that is not found, or an exception, gives false.
                foreach (PlayerHelper item in this.Helper)
                {
                    if (p == item.Player)
                    {
                        item.Player.Stop();
                        item.Player.Open(null);
                        item.ctrl = null;
                        item.Player.Close();
                        item.bOccupied = false;
                        return true;
                    }
                }
                LogHelper.LogError("所输入的player并未在List中找到!");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            return false;
        }
    }
}
