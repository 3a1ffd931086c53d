/*
 * Holds one video's record (id, title, description, channel, upload window, cover, counters, link,
 * duration and a nested uploader struct) and converts it to and from the Jce tagged binary format.
 * WriteTo emits each field under a fixed tag from 0 to 17, ReadFrom pulls the same tags back in
 * the same order, and Display renders the fields as named text lines. The three methods share only
 * the private backing fields and the userInfo auto-property, so a new field must be added to all
 * three with one tag. VideoData carries similar fields under different tags, so bytes written by
 * one cannot be read as the other.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
    public sealed class HYVideoInfo : JceStruct
    {
        /// <summary>
        /// Zero until set; ReadFrom passes this value as the fallback, so it survives unchanged
        /// when tag 0 is absent.
        /// </summary>
        private long _vid = 0L;
        public long vid
        {
            get
            {
                return _vid;
            }
            set
            {
                _vid = value;
            }
        }

        /// <summary>
        /// String fields start as "" rather than null, and because ReadFrom passes the current
        /// value as the fallback, a stream without tag 1 leaves "" here instead of null.
        /// </summary>
        private string _videoTitle = "";
        public string videoTitle
        {
            get
            {
                return _videoTitle;
            }
            set
            {
                _videoTitle = value;
            }
        }

        private string _brief = "";
        public string brief
        {
            get
            {
                return _brief;
            }
            set
            {
                _brief = value;
            }
        }

        /// <summary>
        /// Carried as a plain int under tag 3 with no range check, so any int value goes through a
        /// write and read unchanged.
        /// </summary>
        private int _sourceClient = 0;
        public int sourceClient
        {
            get
            {
                return _sourceClient;
            }
            set
            {
                _sourceClient = value;
            }
        }

        private string _channelId = "";
        public string channelId
        {
            get
            {
                return _channelId;
            }
            set
            {
                _channelId = value;
            }
        }

        private string _channelName = "";
        public string channelName
        {
            get
            {
                return _channelName;
            }
            set
            {
                _channelName = value;
            }
        }

        /// <summary>
        /// Start and end times are raw longs under tags 6 and 7; no check here keeps the start at
        /// or before the end.
        /// </summary>
        private long _uploadStartTime = 0L;
        public long uploadStartTime
        {
            get
            {
                return _uploadStartTime;
            }
            set
            {
                _uploadStartTime = value;
            }
        }

        private long _uploadEndTime = 0L;
        public long uploadEndTime
        {
            get
            {
                return _uploadEndTime;
            }
            set
            {
                _uploadEndTime = value;
            }
        }

        private string _cover = "";
        public string cover
        {
            get
            {
                return _cover;
            }
            set
            {
                _cover = value;
            }
        }

        /// <summary>
        /// The five counters at tags 9 to 13 are longs, so counts above int.MaxValue
        /// (2,147,483,647) fit without overflow.
        /// </summary>
        private long _playNums = 0L;
        public long playNums
        {
            get
            {
                return _playNums;
            }
            set
            {
                _playNums = value;
            }
        }

        private long _favorNums = 0L;
        public long favorNums
        {
            get
            {
                return _favorNums;
            }
            set
            {
                _favorNums = value;
            }
        }

        private long _shareNums = 0L;
        public long shareNums
        {
            get
            {
                return _shareNums;
            }
            set
            {
                _shareNums = value;
            }
        }

        private long _commentNums = 0L;
        public long commentNums
        {
            get
            {
                return _commentNums;
            }
            set
            {
                _commentNums = value;
            }
        }

        private long _danmuNums = 0L;
        public long danmuNums
        {
            get
            {
                return _danmuNums;
            }
            set
            {
                _danmuNums = value;
            }
        }

        private long _updateTime = 0L;
        public long updateTime
        {
            get
            {
                return _updateTime;
            }
            set
            {
                _updateTime = value;
            }
        }

        private string _videoUrl = "";
        public string videoUrl
        {
            get
            {
                return _videoUrl;
            }
            set
            {
                _videoUrl = value;
            }
        }

        /// <summary>
        /// Duration is kept as text, so this class does no parsing or unit conversion on it.
        /// </summary>
        private string _duration = "";
        public string duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        /// <summary>
        /// The only member without a backing field or default: it stays null until assigned or
        /// filled from tag 17.
        /// </summary>
        public VideoUserInfo userInfo { get; set; }

        /// <summary>
        /// Writes fields in ascending tag order 0 to 17; on the wire the tag number identifies each
        /// field, so changing a tag makes existing data read into the wrong field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._vid, 0);
            _os.Write(this._videoTitle, 1, false);
            _os.Write(this._brief, 2, false);
            _os.Write(this._sourceClient, 3);
            _os.Write(this._channelId, 4, false);
            _os.Write(this._channelName, 5, false);
            _os.Write(this._uploadStartTime, 6);
            _os.Write(this._uploadEndTime, 7);
            _os.Write(this._cover, 8, false);
            _os.Write(this._playNums, 9);
            _os.Write(this._favorNums, 10);
            _os.Write(this._shareNums, 11);
            _os.Write(this._commentNums, 12);
            _os.Write(this._danmuNums, 13);
            _os.Write(this._updateTime, 14);
            _os.Write(this._videoUrl, 15, false);
            _os.Write(this._duration, 16, false);
            // The cast selects the JceStruct overload, so userInfo goes out as a nested struct
            // under tag 17.
            _os.Write((JceStruct)this.userInfo, 17);
        }

        /// <summary>
        /// Each read passes the field's current value plus false, making every tag optional: a
        /// field whose tag is missing keeps what it held before the call. On a reused instance, a
        /// stream with only tags 0 and 1 therefore leaves the previous playNums and other values in
        /// place.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._vid = _is.Read(this._vid, 0, false);
            this._videoTitle = _is.Read(this._videoTitle, 1, false);
            this._brief = _is.Read(this._brief, 2, false);
            this._sourceClient = _is.Read(this._sourceClient, 3, false);
            this._channelId = _is.Read(this._channelId, 4, false);
            this._channelName = _is.Read(this._channelName, 5, false);
            this._uploadStartTime = _is.Read(this._uploadStartTime, 6, false);
            this._uploadEndTime = _is.Read(this._uploadEndTime, 7, false);
            this._cover = _is.Read(this._cover, 8, false);
            this._playNums = _is.Read(this._playNums, 9, false);
            this._favorNums = _is.Read(this._favorNums, 10, false);
            this._shareNums = _is.Read(this._shareNums, 11, false);
            this._commentNums = _is.Read(this._commentNums, 12, false);
            this._danmuNums = _is.Read(this._danmuNums, 13, false);
            this._updateTime = _is.Read(this._updateTime, 14, false);
            this._videoUrl = _is.Read(this._videoUrl, 15, false);
            this._duration = _is.Read(this._duration, 16, false);
            // The generic read fills a VideoUserInfo from tag 17 and the cast restores the type;
            // with the tag absent the current userInfo, possibly null, is kept.
            this.userInfo = (VideoUserInfo)_is.Read<VideoUserInfo>(this.userInfo, 17, false);
        }

        /// <summary>
        /// Builds a readable dump with one Display call per field in tag order, each labelled with
        /// its property name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this._vid, "vid");
            jceDisplayer.Display(this._videoTitle, "videoTitle");
            jceDisplayer.Display(this._brief, "brief");
            jceDisplayer.Display(this._sourceClient, "sourceClient");
            jceDisplayer.Display(this._channelId, "channelId");
            jceDisplayer.Display(this._channelName, "channelName");
            jceDisplayer.Display(this._uploadStartTime, "uploadStartTime");
            jceDisplayer.Display(this._uploadEndTime, "uploadEndTime");
            jceDisplayer.Display(this._cover, "cover");
            jceDisplayer.Display(this._playNums, "playNums");
            jceDisplayer.Display(this._favorNums, "favorNums");
            jceDisplayer.Display(this._shareNums, "shareNums");
            jceDisplayer.Display(this._commentNums, "commentNums");
            jceDisplayer.Display(this._danmuNums, "danmuNums");
            jceDisplayer.Display(this._updateTime, "updateTime");
            jceDisplayer.Display(this._videoUrl, "videoUrl");
            jceDisplayer.Display(this._duration, "duration");
            // The generic overload shows userInfo as a nested struct rather than a single value.
            jceDisplayer.Display<VideoUserInfo>(this.userInfo, "userInfo");
        }
    }
}
