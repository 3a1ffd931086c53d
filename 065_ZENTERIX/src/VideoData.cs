/*
 * Holds a fuller video record than HYVideoInfo, adding a live id, type code, cover set, tags,
 * definition list, display names and a numeric duration, and converts it to and from Jce tagged
 * binary. WriteTo writes 25 fields under tags 0 to 24, ReadFrom reads the same tags in the same
 * order with each one optional, and Display prints them by name. The nested members covers,
 * userInfo and videoDefinitions are auto-properties that start null, while every other field has a
 * zero or empty default.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class VideoData : JceStruct
    {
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
        /// liveId takes tag 1, which pushes shared fields one tag higher than in HYVideoInfo: title
        /// is 2, brief 3, sourceClient 4 and channelId 5 here.
        /// </summary>
        private string _liveId = "";
        public string liveId
        {
            get
            {
                return _liveId;
            }
            set
            {
                _liveId = value;
            }
        }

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

        /// <summary>
        /// Numeric type code under tag 6; its text form travels separately as videoTypeName under
        /// tag 23, and nothing here keeps the two in agreement.
        /// </summary>
        private int _videoType = 0;
        public int videoType
        {
            get
            {
                return _videoType;
            }
            set
            {
                _videoType = value;
            }
        }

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

        /// <summary>
        /// A VideoCover struct of four strings in place of a single cover string; null until
        /// assigned or filled from tag 9.
        /// </summary>
        public VideoCover covers { get; set; }

        /// <summary>
        /// Tags travel as one string under tag 10, and no splitting is done here.
        /// </summary>
        private string _tags = "";
        public string tags
        {
            get
            {
                return _tags;
            }
            set
            {
                _tags = value;
            }
        }

        /// <summary>
        /// The counters at tags 11 to 15 are longs, so values past int.MaxValue fit without
        /// overflow.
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
        /// Duration appears twice, as text under tag 17 and as the float rawDuration under tag 24;
        /// both are stored as given, with no conversion between them.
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
        /// updateTime sits at tag 18, after videoUrl and duration, whereas HYVideoInfo places it
        /// before them at tag 14.
        /// </summary>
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

        public VideoUserInfo userInfo { get; set; }

        /// <summary>
        /// Element type comes from the IXRANIA namespace. The list starts as null and is only set
        /// by assignment or by tag 20.
        /// </summary>
        public List<IXRANIA.VideoDefinitionInfo> videoDefinitions { get; set; }

        /// <summary>
        /// The three name strings use tags 21 to 23, after the list, so a new field needs an unused
        /// tag such as 25 to stay distinct.
        /// </summary>
        private string _sourceClientName = "";
        public string sourceClientName
        {
            get
            {
                return _sourceClientName;
            }
            set
            {
                _sourceClientName = value;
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

        private string _videoTypeName = "";
        public string videoTypeName
        {
            get
            {
                return _videoTypeName;
            }
            set
            {
                _videoTypeName = value;
            }
        }

        /// <summary>
        /// Starts at 0.0 and keeps its current value when tag 24 is missing from the input.
        /// </summary>
        private float _rawDuration = 0.0F;
        public float rawDuration
        {
            get
            {
                return _rawDuration;
            }
            set
            {
                _rawDuration = value;
            }
        }

        /// <summary>
        /// Writes all 25 fields in ascending tag order; each tag must match the one ReadFrom uses
        /// for the same field, or the value is lost or misread.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._vid, 0);
            _os.Write(this._liveId, 1, false);
            _os.Write(this._videoTitle, 2, false);
            _os.Write(this._brief, 3, false);
            _os.Write(this._sourceClient, 4);
            _os.Write(this._channelId, 5, false);
            _os.Write(this._videoType, 6);
            _os.Write(this._uploadStartTime, 7);
            _os.Write(this._uploadEndTime, 8);
            // The cast to JceStruct writes covers as a nested struct under tag 9.
            _os.Write((JceStruct)this.covers, 9);
            _os.Write(this._tags, 10, false);
            _os.Write(this._playNums, 11);
            _os.Write(this._favorNums, 12);
            _os.Write(this._shareNums, 13);
            _os.Write(this._commentNums, 14);
            _os.Write(this._danmuNums, 15);
            _os.Write(this._videoUrl, 16, false);
            _os.Write(this._duration, 17, false);
            _os.Write(this._updateTime, 18);
            _os.Write((JceStruct)this.userInfo, 19);
            // Casting to object sends the list through the object overload of Write rather than a
            // struct overload, under tag 20.
            _os.Write((object)this.videoDefinitions, 20);
            _os.Write(this._sourceClientName, 21, false);
            _os.Write(this._channelName, 22, false);
            _os.Write(this._videoTypeName, 23, false);
            _os.Write(this._rawDuration, 24);
        }

        /// <summary>
        /// Reads tags 0 to 24 in the order they were written, each optional; from an empty stream a
        /// fresh instance keeps zeros, empty strings and null nested members.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._vid = _is.Read(this._vid, 0, false);
            this._liveId = _is.Read(this._liveId, 1, false);
            this._videoTitle = _is.Read(this._videoTitle, 2, false);
            this._brief = _is.Read(this._brief, 3, false);
            this._sourceClient = _is.Read(this._sourceClient, 4, false);
            this._channelId = _is.Read(this._channelId, 5, false);
            this._videoType = _is.Read(this._videoType, 6, false);
            this._uploadStartTime = _is.Read(this._uploadStartTime, 7, false);
            this._uploadEndTime = _is.Read(this._uploadEndTime, 8, false);
            this.covers = (VideoCover)_is.Read<VideoCover>(this.covers, 9, false);
            this._tags = _is.Read(this._tags, 10, false);
            this._playNums = _is.Read(this._playNums, 11, false);
            this._favorNums = _is.Read(this._favorNums, 12, false);
            this._shareNums = _is.Read(this._shareNums, 13, false);
            this._commentNums = _is.Read(this._commentNums, 14, false);
            this._danmuNums = _is.Read(this._danmuNums, 15, false);
            this._videoUrl = _is.Read(this._videoUrl, 16, false);
            this._duration = _is.Read(this._duration, 17, false);
            this._updateTime = _is.Read(this._updateTime, 18, false);
            this.userInfo = (VideoUserInfo)_is.Read<VideoUserInfo>(this.userInfo, 19, false);
            // The current list is passed as the fallback, so with tag 20 absent videoDefinitions
            // stays as it was, which is null on a fresh instance.
            this.videoDefinitions = (List<IXRANIA.VideoDefinitionInfo>)_is.Read<List<IXRANIA.VideoDefinitionInfo>>(this.videoDefinitions, 20, false);
            this._sourceClientName = _is.Read(this._sourceClientName, 21, false);
            this._channelName = _is.Read(this._channelName, 22, false);
            this._videoTypeName = _is.Read(this._videoTypeName, 23, false);
            // The result is cast to float before storing; a missing tag 24 leaves the previous
            // value.
            this._rawDuration = (float)_is.Read(this._rawDuration, 24, false);
        }

        /// <summary>
        /// Prints each field labelled with its property name in tag order; covers, userInfo and
        /// videoDefinitions go through the generic Display overloads.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this._vid, "vid");
            jceDisplayer.Display(this._liveId, "liveId");
            jceDisplayer.Display(this._videoTitle, "videoTitle");
            jceDisplayer.Display(this._brief, "brief");
            jceDisplayer.Display(this._sourceClient, "sourceClient");
            jceDisplayer.Display(this._channelId, "channelId");
            jceDisplayer.Display(this._videoType, "videoType");
            jceDisplayer.Display(this._uploadStartTime, "uploadStartTime");
            jceDisplayer.Display(this._uploadEndTime, "uploadEndTime");
            jceDisplayer.Display<VideoCover>(this.covers, "covers");
            jceDisplayer.Display(this._tags, "tags");
            jceDisplayer.Display(this._playNums, "playNums");
            jceDisplayer.Display(this._favorNums, "favorNums");
            jceDisplayer.Display(this._shareNums, "shareNums");
            jceDisplayer.Display(this._commentNums, "commentNums");
            jceDisplayer.Display(this._danmuNums, "danmuNums");
            jceDisplayer.Display(this._videoUrl, "videoUrl");
            jceDisplayer.Display(this._duration, "duration");
            jceDisplayer.Display(this._updateTime, "updateTime");
            jceDisplayer.Display<VideoUserInfo>(this.userInfo, "userInfo");
            // The element type IXRANIA.VideoDefinitionInfo is given as the generic argument so the
            // whole list is displayed under one label.
            jceDisplayer.Display<IXRANIA.VideoDefinitionInfo>(this.videoDefinitions, "videoDefinitions");
            jceDisplayer.Display(this._sourceClientName, "sourceClientName");
            jceDisplayer.Display(this._channelName, "channelName");
            jceDisplayer.Display(this._videoTypeName, "videoTypeName");
            // rawDuration is the last line of the dump, matching its last place at tag 24.
            jceDisplayer.Display(this._rawDuration, "rawDuration");
        }
    }
}
