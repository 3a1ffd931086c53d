/*
 * Bindable view model for one selectable stream: a line's StreamInfo paired with one
 * MultiStreamInfo bitrate. sDisplayName, MultiStreamInfo, StreamInfo and bItemChecked raise
 * PropertyChanged through Set only when the value changes. sCheckTag, LineIndex and LiveRate are
 * plain properties that notify nothing.
 */
using GalaSoft.MvvmLight;
using ZENTERIX;

namespace Zenterix.WatchFrame.VideoStream
{
    public class StreamItem : ViewModelBase
    {
        private MultiStreamInfo _multiStreamInfo;
        private StreamInfo _streamInfo;
        private string _sDisplayName = "";
        private bool _bItemChecked = false;
        /// <summary>
        /// StreamFunc builds this as the sCdnType and the bitrate joined by an underscore, such as
        /// "X_2000".
        /// </summary>
        public string sCheckTag { get; set; }
        public int LineIndex { get; set; }  //与StreamInfo.iLineIndex对应
        public int LiveRate { get; set; } //当前直播码率，代表默认选择的码率
        public string sDisplayName
        {
            get
            {
                return _sDisplayName;
            }
            set
            {
                base.Set("sDisplayName", ref _sDisplayName, value);
            }
        }
        public MultiStreamInfo MultiStreamInfo
        {
            get
            {
                return _multiStreamInfo;
            }
            set
            {
                base.Set("MultiStreamInfo", ref _multiStreamInfo, value);
            }
        }
        public StreamInfo StreamInfo
        {
            get
            {
                return _streamInfo;
            }
            set
            {
                base.Set("StreamInfo", ref _streamInfo, value);
            }
        }
        public bool bItemChecked
        {
            get
            {
                return _bItemChecked;
            }
            set
            {
                base.Set("bItemChecked", ref _bItemChecked, value);
            }
        }
    }
}
