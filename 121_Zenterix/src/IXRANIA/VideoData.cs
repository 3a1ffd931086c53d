/*
 * Holds one video record and moves it through the Jce tagged binary encoding. The record has
 * scalar fields, two nested structures (covers and userInfo) and two lists (videoDefinitions and
 * topics), each bound to a fixed tag from 0 to 30. WriteTo emits the fields in ascending tag
 * order, ReadFrom pulls them back by the same tags, and Display prints them as named entries. All
 * three methods must agree on every tag and field, so adding or renumbering a field means changing
 * each of them. Nested values are serialized through their own WriteTo and ReadFrom overrides when
 * the stream reaches them.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	/// <summary>
	/// The Jce base class drives serialization through the three overrides below. The public
	/// properties pass values straight to the private fields at the end of the class, with no
	/// validation or conversion.
	/// </summary>
	public sealed class VideoData : JceStruct
	{
		/// <summary>
		/// Tag 0. A 64-bit id that has no initializer, so it starts at 0, unlike the string fields
		/// which start as "".
		/// </summary>
		public long vid
		{
			get
			{
				return this._vid;
			}
			set
			{
				this._vid = value;
			}
		}

		public string liveId
		{
			get
			{
				return this._liveId;
			}
			set
			{
				this._liveId = value;
			}
		}

		public string videoTitle
		{
			get
			{
				return this._videoTitle;
			}
			set
			{
				this._videoTitle = value;
			}
		}

		public string brief
		{
			get
			{
				return this._brief;
			}
			set
			{
				this._brief = value;
			}
		}
        /// <summary>
        /// Tag 4. Numeric code; sourceClientName at tag 21 is a separate string, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        public int sourceClient
        {
            get
            {
                return this._sourceClient;
            }
            set
            {
                this._sourceClient = value;
            }
        }
        /// <summary>
        /// Tag 5. Held as a string; channelName at tag 22 is set independently of it.
        /// </summary>
        public string channelId
        {
            get
            {
                return this._channelId;
            }
            set
            {
                this._channelId = value;
            }
        }
        /// <summary>
        /// Tag 6. Numeric code paired by name only with videoTypeName at tag 23; neither is derived
        /// from the other.
        /// </summary>
        public int videoType
        {
            get
            {
                return this._videoType;
            }
            set
            {
                this._videoType = value;
            }
        }
		/// <summary>
		/// Tags 7 and 8 hold the upload start and end as longs, stored as given with no ordering
		/// enforced between them.
		/// </summary>
		public long uploadStartTime
		{
			get
			{
				return this._uploadStartTime;
			}
			set
			{
				this._uploadStartTime = value;
			}
		}

		public long uploadEndTime
		{
			get
			{
				return this._uploadEndTime;
			}
			set
			{
				this._uploadEndTime = value;
			}
		}

		/// <summary>
		/// Tag 9. Nested structure with no initializer, so it is null until assigned or filled by
		/// ReadFrom.
		/// </summary>
		public VideoCover covers
		{
			get
			{
				return this._covers;
			}
			set
			{
				this._covers = value;
			}
		}

		public string tags
		{
			get
			{
				return this._tags;
			}
			set
			{
				this._tags = value;
			}
		}

		/// <summary>
		/// Tags 11 to 15 are five independent long counters; no total or relation between them is
		/// computed here.
		/// </summary>
		public long playNums
		{
			get
			{
				return this._playNums;
			}
			set
			{
				this._playNums = value;
			}
		}

		public long favorNums
		{
			get
			{
				return this._favorNums;
			}
			set
			{
				this._favorNums = value;
			}
		}

		public long shareNums
		{
			get
			{
				return this._shareNums;
			}
			set
			{
				this._shareNums = value;
			}
		}

		public long commentNums
		{
			get
			{
				return this._commentNums;
			}
			set
			{
				this._commentNums = value;
			}
		}

		public long danmuNums
		{
			get
			{
				return this._danmuNums;
			}
			set
			{
				this._danmuNums = value;
			}
		}

		public string videoUrl
		{
			get
			{
				return this._videoUrl;
			}
			set
			{
				this._videoUrl = value;
			}
		}

		/// <summary>
		/// Tag 17, a string; rawDuration at tag 24 holds a float form, and the two are assigned
		/// separately, so they can disagree.
		/// </summary>
		public string duration
		{
			get
			{
				return this._duration;
			}
			set
			{
				this._duration = value;
			}
		}

		public long updateTime
		{
			get
			{
				return this._updateTime;
			}
			set
			{
				this._updateTime = value;
			}
		}

		/// <summary>
		/// Tag 19. Nested uploader structure whose own tags run 0 to 6; null on a new instance.
		/// </summary>
		public VideoUserInfo userInfo
		{
			get
			{
				return this._userInfo;
			}
			set
			{
				this._userInfo = value;
			}
		}

		/// <summary>
		/// Tag 20. Each entry is a VideoDefinitionInfo encoded with its own nested tags 0 to 15;
		/// the list starts as null.
		/// </summary>
		public List<VideoDefinitionInfo> videoDefinitions
		{
			get
			{
				return this._videoDefinitions;
			}
			set
			{
				this._videoDefinitions = value;
			}
		}

        public string sourceClientName
        {
            get
            {
                return this._sourceClientName;
            }
            set
            {
                this._sourceClientName = value;
            }
        }

        public string channelName
        {
            get
            {
                return this._channelName;
            }
            set
            {
                this._channelName = value;
            }
        }

        public string videoTypeName
        {
            get
            {
                return this._videoTypeName;
            }
            set
            {
                this._videoTypeName = value;
            }
        }
		/// <summary>
		/// Tag 24. The only float field; ReadFrom casts what it reads back to float before storing
		/// it.
		/// </summary>
		public float rawDuration
		{
			get
			{
				return this._rawDuration;
			}
			set
			{
				this._rawDuration = value;
			}
		}

		/// <summary>
		/// Tag 25. List of VideoTopic entries with their own tags 0 to 10; null until assigned or
		/// read.
		/// </summary>
		public List<VideoTopic> topics
		{
			get
			{
				return this._topics;
			}
			set
			{
				this._topics = value;
			}
		}

		public string implicitTags
		{
			get
			{
				return this._implicitTags;
			}
			set
			{
				this._implicitTags = value;
			}
		}
		public long templateId
		{
			get
			{
				return this._templateId;
			}
			set
			{
				this._templateId = value;
			}
		}

		public int canPlay
		{
			get
			{
				return this._canPlay;
			}
			set
			{
				this._canPlay = value;
			}
		}

		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		public long publishTime
		{
			get
			{
				return this._publishTime;
			}
			set
			{
				this._publishTime = value;
			}
		}

		/// <summary>
		/// Writes every field in ascending tag order from 0 to 30. The casts on covers and userInfo
		/// select the JceStruct overload, and the casts to object on the two lists select the
		/// object overload. The string writes pass an extra true argument that the numeric writes
		/// do not.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
            _os.Write(this.vid, 0);
            _os.Write(this.liveId, 1, true);
            _os.Write(this.videoTitle, 2, true);
            _os.Write(this.brief, 3, true);
            _os.Write(this.sourceClient, 4);
            _os.Write(this.channelId, 5, true);
            _os.Write(this.videoType, 6);
            _os.Write(this.uploadStartTime, 7);
            _os.Write(this.uploadEndTime, 8);
            // Cast to JceStruct so the nested cover is written through the struct overload under
            // tag 9.
            _os.Write((JceStruct)this.covers, 9);
            _os.Write(this.tags, 10, true);
            _os.Write(this.playNums, 11);
            _os.Write(this.favorNums, 12);
            _os.Write(this.shareNums, 13);
            _os.Write(this.commentNums, 14);
            _os.Write(this.danmuNums, 15);
            _os.Write(this.videoUrl, 16, true);
            _os.Write(this.duration, 17, true);
            _os.Write(this.updateTime, 18);
            _os.Write((JceStruct)this.userInfo, 19);
            // Passed as object so the list goes to the general Write overload under tag 20; topics
            // at tag 25 is handled the same way.
            _os.Write((object)this.videoDefinitions, 20);
            _os.Write(this.sourceClientName, 21, true);
            _os.Write(this.channelName, 22, true);
            _os.Write(this.videoTypeName, 23, true);
            _os.Write(this.rawDuration, 24);
            _os.Write((object)this.topics, 25);
            _os.Write(this.implicitTags, 26, true);
            _os.Write(this.templateId, 27);
            _os.Write(this.canPlay, 28);
            _os.Write(this.status, 29);
            _os.Write(this.publishTime, 30);
		}

		/// <summary>
		/// Each Read receives the field's current value, its tag and false, which marks every field
		/// optional. A tag missing from the input leaves that field at the value it already held.
		/// For example, input carrying only tags 0 and 2 sets vid and videoTitle and leaves liveId
		/// at its initial "". The tags here must match those in WriteTo, or values land in the
		/// wrong fields.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.vid = _is.Read(this.vid, 0, false);
			this.liveId = _is.Read(this.liveId, 1, false);
			this.videoTitle = _is.Read(this.videoTitle, 2, false);
			this.brief = _is.Read(this.brief, 3, false);
            this.sourceClient = _is.Read(this.sourceClient, 4, false);
			this.channelId = _is.Read(this.channelId, 5, false);
			this.videoType = _is.Read(this.videoType, 6, false);
			this.uploadStartTime = _is.Read(this.uploadStartTime, 7, false);
			this.uploadEndTime = _is.Read(this.uploadEndTime, 8, false);
			// The generic Read result is cast back to VideoCover before it replaces the current
			// value.
			this.covers = (VideoCover)_is.Read<VideoCover>(this.covers, 9, false);
			this.tags = _is.Read(this.tags, 10, false);
			this.playNums = _is.Read(this.playNums, 11, false);
			this.favorNums = _is.Read(this.favorNums, 12, false);
			this.shareNums = _is.Read(this.shareNums, 13, false);
			this.commentNums = _is.Read(this.commentNums, 14, false);
			this.danmuNums = _is.Read(this.danmuNums, 15, false);
			this.videoUrl = _is.Read(this.videoUrl, 16, false);
			this.duration = _is.Read(this.duration, 17, false);
			this.updateTime = _is.Read(this.updateTime, 18, false);
			this.userInfo = (VideoUserInfo)_is.Read<VideoUserInfo>(this.userInfo, 19, false);
			this.videoDefinitions = (List<VideoDefinitionInfo>)_is.Read<List<VideoDefinitionInfo>>(this.videoDefinitions, 20, false);
			this.sourceClientName = _is.Read(this.sourceClientName, 21, false);
			this.channelName = _is.Read(this.channelName, 22, false);
			this.videoTypeName = _is.Read(this.videoTypeName, 23, false);
			this.rawDuration = (float)_is.Read(this.rawDuration, 24, false);
			this.topics = (List<VideoTopic>)_is.Read<List<VideoTopic>>(this.topics, 25, false);
			this.implicitTags = _is.Read(this.implicitTags, 26, false);
			this.templateId = _is.Read(this.templateId, 27, false);
			this.canPlay = _is.Read(this.canPlay, 28, false);
			this.status = _is.Read(this.status, 29, false);
			this.publishTime = _is.Read(this.publishTime, 30, false);
		}

		/// <summary>
		/// Appends each field to _os at indentation level _level under its own name, in tag order.
		/// The generic overloads format the nested structures and the two lists.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.vid, "vid");
            jceDisplayer.Display(this.liveId, "liveId");
            jceDisplayer.Display(this.videoTitle, "videoTitle");
            jceDisplayer.Display(this.brief, "brief");
            jceDisplayer.Display(this.sourceClient, "sourceClient");
            jceDisplayer.Display(this.channelId, "channelId");
            jceDisplayer.Display(this.videoType, "videoType");
            jceDisplayer.Display(this.uploadStartTime, "uploadStartTime");
            jceDisplayer.Display(this.uploadEndTime, "uploadEndTime");
            jceDisplayer.Display<VideoCover>(this.covers, "covers");
            jceDisplayer.Display(this.tags, "tags");
            jceDisplayer.Display(this.playNums, "playNums");
            jceDisplayer.Display(this.favorNums, "favorNums");
            jceDisplayer.Display(this.shareNums, "shareNums");
            jceDisplayer.Display(this.commentNums, "commentNums");
            jceDisplayer.Display(this.danmuNums, "danmuNums");
            jceDisplayer.Display(this.videoUrl, "videoUrl");
            jceDisplayer.Display(this.duration, "duration");
            jceDisplayer.Display(this.updateTime, "updateTime");
            jceDisplayer.Display<VideoUserInfo>(this.userInfo, "userInfo");
            jceDisplayer.Display<VideoDefinitionInfo>(this.videoDefinitions, "videoDefinitions");
            jceDisplayer.Display(this.sourceClientName, "sourceClientName");
            jceDisplayer.Display(this.channelName, "channelName");
            jceDisplayer.Display(this.videoTypeName, "videoTypeName");
            jceDisplayer.Display(this.rawDuration, "rawDuration");
            jceDisplayer.Display<VideoTopic>(this.topics, "topics");
            jceDisplayer.Display(this.implicitTags, "implicitTags");
            jceDisplayer.Display(this.templateId, "templateId");
            jceDisplayer.Display(this.canPlay, "canPlay");
            jceDisplayer.Display(this.status, "status");
            jceDisplayer.Display(this.publishTime, "publishTime");
        }

		private long _vid;

		/// <summary>
		/// Every string field starts as "" rather than null. On a fresh instance, ReadFrom's
		/// fallback for an absent tag is therefore an empty string, and WriteTo sees a non-null
		/// value unless a caller assigns null.
		/// </summary>
		private string _liveId = "";

		private string _videoTitle = "";

		private string _brief = "";

		private string _channelId = "";

		private string _tags = "";

		private string _videoUrl = "";

		private string _duration = "";

		private string _sourceClientName = "";

		private string _channelName = "";

		private string _videoTypeName = "";

		private string _implicitTags = "";

        private int _sourceClient;

        private int _videoType;

        private long _uploadStartTime;

        private long _uploadEndTime;

        /// <summary>
        /// Nested structures and lists below have no initializer and stay null until set. Numeric
        /// fields start at 0.
        /// </summary>
        private VideoCover _covers;

        private long _playNums;

        private long _favorNums;

        private long _shareNums;

        private long _commentNums;

        private long _danmuNums;

        private long _updateTime;

        private VideoUserInfo _userInfo;

        private List<VideoDefinitionInfo> _videoDefinitions;

        private float _rawDuration;

        private List<VideoTopic> _topics;

        private long _templateId;

        private int _canPlay;

        private int _status;

        private long _publishTime;
    }
}
