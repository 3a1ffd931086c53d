using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TeltaTix.RenderCtrl
{
    internal partial class MediaPlayerRender
    {
        /// <summary>
        /// Sizes the frame copy to the video, maps the shared memory the host reads, and tells the
        /// host the layout (RecOpenMedia on its side) under this control's CtrlId.
        /// </summary>
        private void Player_MediaOpened(object sender, EventArgs e)
        {
            try
            {
                iPixelWidth = player.NaturalVideoWidth;
                iPixelHeight = player.NaturalVideoHeight;
                Stride = iPixelWidth * 4;
                ImageSize = (long)Stride * iPixelHeight;
                sourceRect = new Int32Rect(0, 0, iPixelWidth, iPixelHeight);
                if (ImageSize > 0)
                {
                    drawingVisual = new DrawingVisual();
                    rtb = new RenderTargetBitmap(iPixelWidth, iPixelHeight, 96, 96, PixelFormats.Pbgra32);
                    for (int i = 0; i < MmfRetryNum; i++)
                    {
                        mmd = ViewModel.MmfManager.Instance.GetMmf(sMmfName, ImageSize);
                        if (mmd.viewHandle != IntPtr.Zero)
                        {
                            break;
                        }
                    }
                }
                bOpened = true;

                var ext = new Dictionary<string, object>();
                ext.Add("Method", "MediaOpened");
                ext.Add("CtrlId", this.CtrlId);
                ext.Add("MediaOpened", EventArgs.Empty);
                ext.Add("ImageWidth", iPixelWidth);
                ext.Add("ImageHeight", iPixelHeight);
                ext.Add("Stride", Stride);
                ext.Add("ImageSize", ImageSize);
                ext.Add("MmfName", sMmfName);
                ext.Add("Width", Width);
                ext.Add("Height", Height);
                MediaPlayerMmfClient.Instance.SendToServer(ext);
                LogUtils.Log("MediaPlayerMmf", string.Format("跨进程MediaPlay代理(MediaPlayer)：MediaOpened, CtrlId={0}, ImageSize={1}", CtrlId, ImageSize));
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：" + ex.ToString());
            }
        }

        private void Player_MediaEnded(object sender, EventArgs e)
        {
            try
            {
                bPlaying = false;
                var ext = new Dictionary<string, object>();
                ext.Add("Method", "MediaEnded");
                ext.Add("CtrlId", this.CtrlId);
                ext.Add("MediaEnded", EventArgs.Empty);
                MediaPlayerMmfClient.Instance.SendToServer(ext);
            }
            catch (Exception ex)
            {
                LogUtils.Error("MediaPlayerMmf", "跨进程MediaPlay代理(MediaPlayer)：" + ex.ToString());
            }
        }
    }
}
