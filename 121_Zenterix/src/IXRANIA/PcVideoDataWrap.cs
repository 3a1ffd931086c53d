/*
 * Carries one video record in VideoData together with its processing status, failure reason,
 * publish flags, source details and a clip id, as a JCE struct. WriteTo puts each field under a
 * fixed tag from 0 to 10, and ReadFrom takes each one back under the same tag. Display prints the
 * fields in that same order for logging. All three must keep the same tag per field, or data
 * written by one side lands in the wrong field on the other.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class PcVideoDataWrap : JceStruct
	{
		/// <summary>
		/// No initializer, so this stays null until it is set or read from a stream; it is
		/// serialized under tag 0 ahead of the string and number fields.
		/// </summary>
		public VideoData videoData
		{
			get;
			set;
		}

		public string videoStatus
		{
			get
			{
				return this._videoStatus;
			}
			set
			{
				this._videoStatus = value;
			}
		}

		public string videoStatusCode
		{
			get
			{
				return this._videoStatusCode;
			}
			set
			{
				this._videoStatusCode = value;
			}
		}

		public string videoFailReason
		{
			get
			{
				return this._videoFailReason;
			}
			set
			{
				this._videoFailReason = value;
			}
		}

		public string playlistStatus
		{
			get
			{
				return this._playlistStatus;
			}
			set
			{
				this._playlistStatus = value;
			}
		}

		/// <summary>
		/// Stored as an int rather than a bool, so any integer value, not just 0 or 1, travels
		/// under tag 5; hasPublishClip does the same under tag 6.
		/// </summary>
		public int hasPublishMoment
		{
			get
			{
				return this._hasPublishMoment;
			}
			set
			{
				this._hasPublishMoment = value;
			}
		}

		public int hasPublishClip
		{
			get
			{
				return this._hasPublishClip;
			}
			set
			{
				this._hasPublishClip = value;
			}
		}

		public string sourceType
		{
			get
			{
				return this._sourceType;
			}
			set
			{
				this._sourceType = value;
			}
		}

		public string sourceFrom
		{
			get
			{
				return this._sourceFrom;
			}
			set
			{
				this._sourceFrom = value;
			}
		}

		public long clipId
		{
			get
			{
				return this._clipId;
			}
			set
			{
				this._clipId = value;
			}
		}

		public string videoSource
		{
			get
			{
				return this._videoSource;
			}
			set
			{
				this._videoSource = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Only the string fields pass the extra true argument; the numeric and struct fields
			// use the two-argument overloads.
			_os.Write(this.videoData, 0);
			_os.Write(this.videoStatus, 1, true);
			_os.Write(this.videoStatusCode, 2, true);
			_os.Write(this.videoFailReason, 3, true);
			_os.Write(this.playlistStatus, 4, true);
			_os.Write(this.hasPublishMoment, 5);
			_os.Write(this.hasPublishClip, 6);
			_os.Write(this.sourceType, 7, true);
			_os.Write(this.sourceFrom, 8, true);
			_os.Write(this.clipId, 9);
			_os.Write(this.videoSource, 10, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes the field's current value as the default and false for required, so
			// a tag missing from the stream leaves that field as it already was. On a fresh
			// instance that means empty strings from the initializers below.
			this.videoData = _is.Read<VideoData>(this.videoData, 0, false);
			this.videoStatus = _is.Read(this.videoStatus, 1, false);
			this.videoStatusCode = _is.Read(this.videoStatusCode, 2, false);
			this.videoFailReason = _is.Read(this.videoFailReason, 3, false);
			this.playlistStatus = _is.Read(this.playlistStatus, 4, false);
			this.hasPublishMoment = _is.Read(this.hasPublishMoment, 5, false);
			this.hasPublishClip = _is.Read(this.hasPublishClip, 6, false);
			this.sourceType = _is.Read(this.sourceType, 7, false);
			this.sourceFrom = _is.Read(this.sourceFrom, 8, false);
			this.clipId = _is.Read(this.clipId, 9, false);
			this.videoSource = _is.Read(this.videoSource, 10, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<VideoData>(this.videoData, "videoData");
			jceDisplayer.Display(this.videoStatus, "videoStatus");
			jceDisplayer.Display(this.videoStatusCode, "videoStatusCode");
			jceDisplayer.Display(this.videoFailReason, "videoFailReason");
			jceDisplayer.Display(this.playlistStatus, "playlistStatus");
			jceDisplayer.Display(this.hasPublishMoment, "hasPublishMoment");
			jceDisplayer.Display(this.hasPublishClip, "hasPublishClip");
			jceDisplayer.Display(this.sourceType, "sourceType");
			jceDisplayer.Display(this.sourceFrom, "sourceFrom");
			jceDisplayer.Display(this.clipId, "clipId");
			jceDisplayer.Display(this.videoSource, "videoSource");
		}

		/// <summary>
		/// The string backing fields start as empty strings, so a fresh instance serializes and
		/// displays empty text rather than null.
		/// </summary>
		private string _videoStatus = "";

		private string _videoStatusCode = "";

		private string _videoFailReason = "";

		private string _playlistStatus = "";

		private int _hasPublishMoment;

		private int _hasPublishClip;

		private string _sourceType = "";

		private string _sourceFrom = "";

		private long _clipId;

		private string _videoSource = "";
	}
}
