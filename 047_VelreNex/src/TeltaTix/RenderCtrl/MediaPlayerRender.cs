/*
 * Plays one media source with a WPF MediaPlayer. On each composition frame while playing, it draws
 * the current video frame into a bitmap and copies its pixels into shared memory held by an
 * MmfModel. Commands arrive through the MediaRenderBase overrides, which store settings in the
 * base and then drive the player. bPlaying gates the frame copy and, together with bOpened, tells
 * RenderManager whether this render is still busy. Playback failures are reported back through
 * MediaPlayerMmfClient.
 */
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TeltaTix.RenderCtrl
{
    internal partial class MediaPlayerRender : MediaRenderBase, IMediaState
    {
        private MediaPlayer player = new MediaPlayer();
        private DrawingVisual drawingVisual;
        DrawingContext dc;
        private RenderTargetBitmap rtb;
        private Model.MmfModel mmd;
        Int32Rect sourceRect;
        int iPixelWidth;
        int iPixelHeight;
        ulong iLastTick;
        internal MediaPlayerRender()
        {
            // ScrubbingEnabled lets a paused player still update its frame after a seek.
            player.ScrubbingEnabled = true;
            player.MediaEnded += Player_MediaEnded;
            player.MediaFailed += Player_MediaFailed;
            player.MediaOpened += Player_MediaOpened;
            // Rendering fires once per WPF frame on the UI thread, and CheckReqTime thins these
            // calls to roughly one copy every 30 ms.
            CompositionTarget.Rendering += CompositionTarget_Rendering;
        }
        ~MediaPlayerRender()
        {
            CompositionTarget.Rendering -= CompositionTarget_Rendering;
        }

        public override void SetSource(System.Collections.Generic.Dictionary<string, object> dict)
        {// 新素材
            try
            {
                base.SetSource(dict);

                // A null or empty source stops playback and clears both flags without opening
                // anything.
                if (string.IsNullOrEmpty(this.Source))
                {
                    Stop();
                    return;
                }

                // Close drops the previous media and resets the flags before the new Uri is
                // opened. The Uri constructor throws UriFormatException on a malformed source,
                // which is logged below.
                Close();
                player.Open(new System.Uri(this.Source));
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：" + ex.Message);
            }
        }
        public override void SetMediaVolume(System.Collections.Generic.Dictionary<string, object> dict)
        {
            try
            {
                base.SetMediaVolume(dict);

                player.Volume = this.Volume;
                player.IsMuted = this.IsMuted;
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：" + ex.Message);
            }
        }
        public override void SetMediaPosition(System.Collections.Generic.Dictionary<string, object> dict)
        {
            try
            {
                base.SetMediaPosition(dict);

                // Seeking happens only after a source has been opened. It also starts playback, so
                // a position message resumes a paused player.
                if (player.Source != null)
                {
                    player.Position = this.Position;
                    player.Play();
                    bPlaying = true;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：" + ex.Message);
            }
        }



        private void Player_MediaFailed(object sender, ExceptionEventArgs e)
        {

            try
            {
                LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：播放结束，准备返回MediaFailed");
                var ext = new System.Collections.Generic.Dictionary<string, object>();
                ext.Add("Method", "MediaFailed");
                ext.Add("CtrlId", this.CtrlId);
                ext.Add("MediaFailed", e.ErrorException);

                LogUtils.Error("MediaPlayerMmf", string.Format("跨进程MediaPlay代理(MediaPlayer)：{0}", e.ErrorException));
                bPlaying = false;
                MediaPlayerMmfClient.Instance.SendToServer(ext);
                LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：发送MediaFailed到管道");
                bPlaying = false;
                // Clearing both flags makes GetPlayState false, so RenderManager counts this
                // render as idle.
                bOpened = false;
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：" + ex.ToString());
            }
        }
        /// <summary>
        /// Returns the current tick when more than 30 ms have passed since lastTickCount, otherwise
        /// 0 as a skip signal. With a last tick of 1000, a tick of 1025 gives 0, while 1031 returns
        /// 1031. An initial lastTickCount of 0 passes.
        /// </summary>
        public ulong CheckReqTime(ulong lastTickCount)
        {
            ulong nowTickCount = TeltaTix.Win32.GetTickCount64();
            if (nowTickCount - lastTickCount > (33 - 3))
            {
                return nowTickCount;
            }

            return 0;

        }
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            if (!bPlaying)
            {
                return;
            }
            ulong iTick = CheckReqTime(iLastTick);
            if (iTick == 0)
            {
                return;
            }
            iLastTick = iTick;

            try
            {
                // ImageSize is the destination buffer size given to CopyPixels. The frame is
                // skipped until the size and pixel dimensions are positive, shared memory is
                // mapped, and the player has a video source.
                int imageSize = (int)ImageSize;
                if (imageSize <= 0 || iPixelWidth <= 0 || iPixelHeight <= 0)
                {
                    return;
                }
                if (mmd == null || mmd.viewHandle == System.IntPtr.Zero)
                {
                    return;
                }
                if (!player.HasVideo || player.Source == null)
                {
                    return;
                }

                // DrawVideo scales the current frame to iPixelWidth by iPixelHeight inside the
                // visual. rtb then rasterizes the visual, and its pixels are copied with Stride
                // bytes per row into the mapped view.
                using (dc = drawingVisual.RenderOpen())
                {
                    dc.DrawVideo(this.player, new Rect(0, 0, iPixelWidth, iPixelHeight));
                }
                rtb.Render(drawingVisual);

                rtb.CopyPixels(sourceRect, mmd.viewHandle, imageSize, Stride);
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：" + ex.ToString());
            }
        }
        /// <summary>
        /// Stop and Close both clear the two flags, making the render idle for RenderManager.
        /// </summary>
        public override void Stop()
        {
            bOpened = false;
            bPlaying = false;
            player.Stop();
        }
        public override void Play()
        {
            bPlaying = true;
            player.Play();
        }
        public override void Pause()
        {
            bPlaying = true;
            player.Pause();
        }
        public override void Close()
        {
            bPlaying = false;
            bOpened = false;
            player.Close();
        }
        public override void Dispose()
        {
            base.Dispose();
            mmd?.Dispose();
        }
    }
}
