/*
 * Holds the settings shared by media renders, filled from command dictionaries, and default no-op
 * playback methods that subclasses override. Each Set method unboxes dictionary values with exact
 * casts, so a value of a different boxed type throws InvalidCastException.
 */
using BelvaTra.Log;
using System;
using System.Windows;

namespace TeltaTix.RenderCtrl
{
    internal class MediaRenderBase : FrameworkElement, IDisposable, IMediaState
    {
        public MediaRenderBase()
        {

        }
        protected string Source { get; set; } = "";
        protected string AdvType { get; set; } = "";
        protected const int MmfRetryNum = 10;
        protected double Volume { get; set; }
        protected bool IsMuted { get; set; }
        protected int Width { get; set; }
        protected int Height { get; set; }
        protected int Stride { get; set; }
        protected long ImageSize { get; set; }
        protected int CtrlId { get; set; }
        protected TimeSpan Position { get; set; } = TimeSpan.Zero;
        protected bool bPlaying { get; set; } = false;
        protected bool bOpened { get; set; } = false;

        public string sMmfName { get; set; } = "";
        /// <summary>
        /// A render counts as busy while it is playing or opened. RenderManager's idle countdown
        /// advances only when every render reports false.
        /// </summary>
        public bool GetPlayState()
        {
            return bPlaying || bOpened;
        }
        public virtual void SetMediaVolume(System.Collections.Generic.Dictionary<string, object> dict)
        {
            // Volume is clamped to the range 0 to 1: 1.5 becomes 1 and -0.2 becomes 0. The same
            // message must also carry IsMuted and Position.
            this.Volume = (double)dict["Volume"];

            if (this.Volume > 1)
            {
                this.Volume = 1;
            }
            else if (this.Volume < 0)
            {
                this.Volume = 0;
            }
            this.IsMuted = (bool)dict["IsMuted"];
            this.Position = (System.TimeSpan)dict["Position"];
        }
        public virtual void SetMediaPosition(System.Collections.Generic.Dictionary<string, object> dict)
        {
            this.Position = (System.TimeSpan)dict["Position"];
        }
        public virtual void SetSource(System.Collections.Generic.Dictionary<string, object> dict)
        {
            // A null Source is kept as null, and MediaPlayerRender's SetSource then treats it as a
            // stop request.
            if (dict["Source"] == null)
            {
                this.Source = null;
            }
            else
            {
                this.Source = dict["Source"].ToString();
            }
            this.Width = (int)dict["Width"];
            this.Height = (int)dict["Height"];
            this.CtrlId = (int)dict["CtrlId"];
            this.AdvType = dict["AdvType"].ToString();
            // The mapping name joins the client's lProcessId and AdvType, so process 1234 with
            // AdvType "A" gives "1234_A", one name per render.
            this.sMmfName = string.Format("{0}_{1}", MediaPlayerMmfClient.Instance.lProcessId, this.AdvType);

            LogUtils.Log("MediaPlayerMmf", string.Format("跨进程MediaPlay代理：SetSource, CtrlId={0}, sMmfName={1}, Width={2}, Height={3}", CtrlId, sMmfName, Width, Height));
        }
        public virtual void Dispose()
        {

        }
        public virtual void Stop()
        {

        }
        public virtual void Play()
        {

        }
        public virtual void Pause()
        {

        }
        public virtual void Close()
        {

        }
    }

}
