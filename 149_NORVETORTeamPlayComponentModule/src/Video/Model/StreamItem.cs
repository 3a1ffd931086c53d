/*
 * Represents one selectable stream on a playback line, pairing a per-bit-rate codec entry with the
 * line's stream description and adding a display name and check state for the UI. sCheckTag,
 * LineIndex and LiveRate are plain properties without change notification. LiveRate stands in for
 * the bit rate when the codec entry has none.
 */
using ZENTERIX;
using BelvaTra.UI;
using System.Windows;

namespace NORVETOR.TeamPlayComponent.Module.Video.Model
{
    public class StreamItem : ViewModelBase
    {
        public string sCheckTag { get; set; }
        public int LineIndex { get; set; }
        public int LiveRate { get; set; }
        private string _sDisplayName = "";
        public string sDisplayName
        {
            get { return _sDisplayName; }
            set { Set("sDisplayName", ref _sDisplayName, value); }
        }

        private MultiStreamInfo _multiStreamInfo;
        public MultiStreamInfo MultiStreamInfo
        {
            get { return _multiStreamInfo; }
            set { Set("MultiStreamInfo", ref _multiStreamInfo, value); }
        }

        private StreamInfo _streamInfo;
        public StreamInfo StreamInfo
        {
            get { return _streamInfo; }
            set { Set("StreamInfo", ref _streamInfo, value); }
        }

        private bool _bItemChecked;
        public bool bItemChecked
        {
            get { return _bItemChecked; }
            set { Set("bItemChecked", ref _bItemChecked, value); }
        }

    }
}
