/*
 * Observable model of one selectable stream, pairing a display name and an enabled flag with
 * MultiStreamInfo and StreamInfo objects. Those four properties notify bindings through
 * ViewModelBase.Set. sCheckTag, LineIndex and LiveRate are plain auto-properties and raise no
 * notifications.
 */
using ZENTERIX;

namespace Zenterix.AngleLive.Module.Video.Model
{
    public class StreamItem : BelvaTra.UI.ViewModelBase
    {
        public string sCheckTag { get; set; }
        
        public int LineIndex { get; set; }

        public int LiveRate { get; set; }

        /// <summary>
        /// This field starts as an empty string, while the other reference fields here start as
        /// null.
        /// </summary>
        string _sDisplayName = "";
        public string sDisplayName
        {
            get { return _sDisplayName; }
            set { Set(() => sDisplayName, ref _sDisplayName, value); }
        }

        private ZENTERIX.MultiStreamInfo _multiStreamInfo;
        public ZENTERIX.MultiStreamInfo MultiStreamInfo
        {
            get { return _multiStreamInfo; }
            set { Set(() => MultiStreamInfo, ref _multiStreamInfo, value); }
        }

        private ZENTERIX.StreamInfo _streamInfo;
        public ZENTERIX.StreamInfo StreamInfo
        {
            get { return _streamInfo; }
            set { Set(() => StreamInfo, ref _streamInfo, value); }
        }

        private bool _bEnable;
        public bool bEnable
        {
            get { return _bEnable; }
            set { Set(() => bEnable, ref _bEnable, value); }
        }
    }
}
