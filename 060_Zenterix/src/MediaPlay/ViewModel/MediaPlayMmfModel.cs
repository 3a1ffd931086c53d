/*
 * Keeps the state of one media control, keyed by CtrlId, and turns actions on it into string-keyed
 * dictionaries handed to MediaPlayMmfProxy.Instance. Play, Stop and Pause send only method, id and
 * type. Volume, mute and position changes update the property first and then send a full state
 * snapshot. Opening a source stores such a snapshot on the proxy before playback starts. Replies
 * come back through RecOpenMedia, which takes the image geometry and MmfName, and through the
 * three callback fields, which the view model invokes.
 */
using Zenterix.WatchPage.ViewModel;
using System;
using System.Collections.Generic;

namespace Zenterix.MediaPlay.ViewModel
{
    public class MediaPlayMmfModel
    {
        public int CtrlId { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int ImageWidth { get; set; }
        public int ImageHeight { get; set; }
        public int Stride { get; set; }
        public long ImageSize { get; set; }
        public string AdvType { get; set; } = "";
        public string MmfName { get; set; } = "";
        public double Volume { get; set; }
        public bool IsMuted { get; set; }
        public TimeSpan Position { get; set; } = TimeSpan.Zero;
        /// <summary>
        /// The view model compares this against the current time to expire backed-up copies after
        /// 30 seconds.
        /// </summary>
        public DateTime LastModified { get; set; } = DateTime.Now;
        public MediaPlayMmfModel()
        {
            LastModified = DateTime.Now;
        }
        /// <summary>
        /// Copies every property and the three callback references; RemoveCtrl clears the callbacks
        /// before copying, so backups start with none.
        /// </summary>
        public MediaPlayMmfModel(MediaPlayMmfModel b)
        {
            CtrlId = b.CtrlId;
            AdvType = b.AdvType;
            Width = b.Width;
            Height = b.Height;
            ImageWidth = b.ImageWidth;
            ImageHeight = b.ImageHeight;
            Stride = b.Stride;
            ImageSize = b.ImageSize;
            MmfName = b.MmfName;
            Volume = b.Volume;
            IsMuted = b.IsMuted;
            Position = b.Position;
            LastModified = b.LastModified;
            MediaOpened = b.MediaOpened;
            MediaEnded = b.MediaEnded;
            MediaFailed = b.MediaFailed;
        }
        public Action<EventArgs> MediaOpened;
        public Action<EventArgs> MediaEnded;
        public Action<Exception> MediaFailed;
        public void DoVolumeChanged(double v)
        {
            Volume = v;
            MediaStateChanged("Volume");
        }
        public void DoIsMutedChanged(bool m)
        {
            IsMuted = m;
            // Mute changes are reported under the "Volume" method, so the receiver gets volume and
            // mute together.
            MediaStateChanged("Volume");
        }
        public void DoPositionChanged(TimeSpan p)
        {
            Position = p;
            MediaStateChanged("Position");
        }
        public void DoPlay()
        {
            var dict = new Dictionary<string, object>();
            dict["Method"] = "Play";
            dict["CtrlId"] = CtrlId;
            dict["AdvType"] = AdvType;
            // An empty Source marks these as plain commands, unlike the "MediaStateChanged"
            // snapshots.
            dict["Source"] = "";

            MediaPlayMmfProxy.Instance.DoMediaStateChanged(dict);
        }
        public void DoStop()
        {
            var dict = new Dictionary<string, object>();
            dict["Method"] = "Stop";
            dict["CtrlId"] = CtrlId;
            dict["AdvType"] = AdvType;
            dict["Source"] = "";

            MediaPlayMmfProxy.Instance.DoMediaStateChanged(dict);
        }
        public void DoPause()
        {
            var dict = new Dictionary<string, object>();
            dict["Method"] = "Pause";
            dict["CtrlId"] = CtrlId;
            dict["AdvType"] = AdvType;
            dict["Source"] = "";

            MediaPlayMmfProxy.Instance.DoMediaStateChanged(dict);
        }
        /// <summary>
        /// Sends the full current state, including Width and Height, after the caller has already
        /// updated the changed property.
        /// </summary>
        private void MediaStateChanged(string method)
        {
            var dict = new Dictionary<string, object>();
            dict["Method"] = method;
            dict["CtrlId"] = CtrlId;
            dict["AdvType"] = AdvType;
            dict["Source"] = "MediaStateChanged";
            dict["Position"] = Position;
            dict["Volume"] = Volume;
            dict["IsMuted"] = IsMuted;

            dict["Width"] = this.Width;
            dict["Height"] = this.Height;

            MediaPlayMmfProxy.Instance.DoMediaStateChanged(dict);
        }
        public void DoOpenSource(string source)
        {
            var dict = new Dictionary<string, object>();

            dict["Method"] = "OpenSource";
            dict["CtrlId"] = CtrlId;
            dict["AdvType"] = AdvType;
            dict["Source"] = source;
            dict["Position"] = Position;
            dict["Volume"] = Volume;
            dict["IsMuted"] = IsMuted;

            dict["Width"] = this.Width;
            dict["Height"] = this.Height;

            // The snapshot is kept on the proxy as curVideo before playback of the source starts.
            MediaPlayMmfProxy.Instance.curVideo = dict;

            MediaPlayMmfProxy.Instance.PlayAvVideo(source);
        }

        /// <summary>
        /// The casts unbox, so each value must be boxed as exactly int or long. A missing key, a
        /// wrong type or a null dictionary is only logged, and any assignments made before the
        /// failure remain.
        /// </summary>
        public void RecOpenMedia(Dictionary<string, object> dict)
        {
            try
            {
                // Both image dimensions must be present; otherwise both are reset to 0.
                if (dict.ContainsKey("ImageWidth") && dict.ContainsKey("ImageHeight"))
                {
                    ImageWidth = (int)dict["ImageWidth"];
                    ImageHeight= (int)dict["ImageHeight"];
                }
                else
                {
                    ImageWidth = 0;
                    ImageHeight = 0;
                }
                Stride = (int)dict["Stride"];
                ImageSize = (long)dict["ImageSize"];
                MmfName = dict["MmfName"].ToString();

                Width = (int)dict["Width"];
                Height = (int)dict["Height"];
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
    }
}
