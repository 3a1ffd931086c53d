/*
 * View model for one selectable stream within a playback line. It holds a display name, the stream
 * description objects, a rate and a checked state. sDisplayName, MultiStreamInfo, StreamInfo and
 * bItemChecked write through Set. sCheckTag, LineIndex and LiveRate are plain auto-properties with
 * no Set call.
 */
using ZENTERIX;
using BelvaTra.UI;

namespace Zenterix.HomePage.Model
{
    public class VideoStreamItem : ViewModelBase
    {
        public string sCheckTag { get; set; }
        public int LineIndex { get; set; }
        private string _sDisplayName = "";
        public string sDisplayName {
            get
            {
                return _sDisplayName;
            }
            set
            {
                Set(()=>sDisplayName, ref _sDisplayName, value);
            }
        }
        private MultiStreamInfo _multiStreamInfo;
        public MultiStreamInfo MultiStreamInfo
        {
            get
            {
                return _multiStreamInfo;
            }
            set
            {
                Set(() => MultiStreamInfo, ref _multiStreamInfo, value);
            }
        }
        private StreamInfo _streamInfo;
        public StreamInfo StreamInfo
        {
            get
            {
                return _streamInfo;
            }
            set
            {
                Set(() => StreamInfo, ref _streamInfo, value);
            }
        }
        public int LiveRate { get; set; }

        /// <summary>
        /// Starts false, so a new item is unchecked until something assigns bItemChecked.
        /// </summary>
        private bool _bItemChecked;
        public bool bItemChecked
        {
            get
            {
                return _bItemChecked;
            }
            set
            {
                Set(() => bItemChecked, ref _bItemChecked, value);
            }
        }
    }
}
