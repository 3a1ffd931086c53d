/*
 * Holds one record of 44 values (ids, names, counts, stream settings and flags) and moves it to
 * and from the Jce binary format. WriteTo emits every value under a fixed numeric tag from 0 to
 * 43, ReadFrom pulls each one back by that same tag, and Display prints them with their names in
 * the same order. The three methods share only the private backing fields behind the properties,
 * so whatever a property was last set to is what the next WriteTo or Display sees. A peer reading
 * the bytes depends on the tag numbers, not on the order of the fields in the class.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Overrides JceStruct's WriteTo, ReadFrom and Display so the Jce streams can serialize this
	/// type. Every property is a plain pass-through to a private field with no checks, so any value
	/// is stored as given, including negative counts or a null string.
	/// </summary>
	public sealed class TLiveData : JceStruct
	{
		public TLiveData()
		{
		}

		public long lLiveId
		{
			get
			{
				return _lLiveId;
			}
			set
			{
				_lLiveId = value;
			}
		}

		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				_lUid = value;
			}
		}

		public long lChannelId
		{
			get
			{
				return _lChannelId;
			}
			set
			{
				_lChannelId = value;
			}
		}

		public long lShortChannel
		{
			get
			{
				return _lShortChannel;
			}
			set
			{
				_lShortChannel = value;
			}
		}

		public long lSubchannel
		{
			get
			{
				return _lSubchannel;
			}
			set
			{
				_lSubchannel = value;
			}
		}

		public string sSubchannelName
		{
			get
			{
				return _sSubchannelName;
			}
			set
			{
				_sSubchannelName = value;
			}
		}

		public int iGameId
		{
			get
			{
				return _iGameId;
			}
			set
			{
				_iGameId = value;
			}
		}

		public string sGameName
		{
			get
			{
				return _sGameName;
			}
			set
			{
				_sGameName = value;
			}
		}

		/// <summary>
		/// iAttendeeCount at tag 8 and iCdnAttendee at tag 19 are stored separately, and nothing
		/// here derives one from the other.
		/// </summary>
		public int iAttendeeCount
		{
			get
			{
				return _iAttendeeCount;
			}
			set
			{
				_iAttendeeCount = value;
			}
		}

		public int iGender
		{
			get
			{
				return _iGender;
			}
			set
			{
				_iGender = value;
			}
		}

		public int iAid
		{
			get
			{
				return _iAid;
			}
			set
			{
				_iAid = value;
			}
		}

		public string sNick
		{
			get
			{
				return _sNick;
			}
			set
			{
				_sNick = value;
			}
		}

		public string sAvatarUrl
		{
			get
			{
				return _sAvatarUrl;
			}
			set
			{
				_sAvatarUrl = value;
			}
		}

		/// <summary>
		/// iStartTime and iEndTime are 32-bit ints, and nothing checks that the end is not before
		/// the start.
		/// </summary>
		public int iStartTime
		{
			get
			{
				return _iStartTime;
			}
			set
			{
				_iStartTime = value;
			}
		}

		public int iEndTime
		{
			get
			{
				return _iEndTime;
			}
			set
			{
				_iEndTime = value;
			}
		}

		public int iSourceType
		{
			get
			{
				return _iSourceType;
			}
			set
			{
				_iSourceType = value;
			}
		}

		/// <summary>
		/// The backing field of this bool starts true rather than false, as do those of
		/// bIsRoomSecret and bCertified.
		/// </summary>
		public bool bIsCameraOpen
		{
			get
			{
				return _bIsCameraOpen;
			}
			set
			{
				_bIsCameraOpen = value;
			}
		}

		public bool bIsRoomSecret
		{
			get
			{
				return _bIsRoomSecret;
			}
			set
			{
				_bIsRoomSecret = value;
			}
		}

		public string sVideoCaptureUrl
		{
			get
			{
				return _sVideoCaptureUrl;
			}
			set
			{
				_sVideoCaptureUrl = value;
			}
		}

		public int iCdnAttendee
		{
			get
			{
				return _iCdnAttendee;
			}
			set
			{
				_iCdnAttendee = value;
			}
		}

		/// <summary>
		/// lYYId is a long at tag 20, so it holds values outside int range; converting it to an int
		/// would truncate them.
		/// </summary>
		public long lYYId
		{
			get
			{
				return _lYYId;
			}
			set
			{
				_lYYId = value;
			}
		}

		public bool bCertified
		{
			get
			{
				return _bCertified;
			}
			set
			{
				_bCertified = value;
			}
		}

		public int iRecType
		{
			get
			{
				return _iRecType;
			}
			set
			{
				_iRecType = value;
			}
		}

		public long lSignChannel
		{
			get
			{
				return _lSignChannel;
			}
			set
			{
				_lSignChannel = value;
			}
		}

		public string sLiveDesc
		{
			get
			{
				return _sLiveDesc;
			}
			set
			{
				_sLiveDesc = value;
			}
		}

		public int iLevel
		{
			get
			{
				return _iLevel;
			}
			set
			{
				_iLevel = value;
			}
		}

		public string sGameShortName
		{
			get
			{
				return _sGameShortName;
			}
			set
			{
				_sGameShortName = value;
			}
		}

		public int iGameType
		{
			get
			{
				return _iGameType;
			}
			set
			{
				_iGameType = value;
			}
		}

		public string sPrivateHost
		{
			get
			{
				return _sPrivateHost;
			}
			set
			{
				_sPrivateHost = value;
			}
		}

		public int iActivityCount
		{
			get
			{
				return _iActivityCount;
			}
			set
			{
				_iActivityCount = value;
			}
		}

		public int iStreamType
		{
			get
			{
				return _iStreamType;
			}
			set
			{
				_iStreamType = value;
			}
		}

		public int iBitRate
		{
			get
			{
				return _iBitRate;
			}
			set
			{
				_iBitRate = value;
			}
		}

		public int iResolution
		{
			get
			{
				return _iResolution;
			}
			set
			{
				_iResolution = value;
			}
		}

		public int iFrameRate
		{
			get
			{
				return _iFrameRate;
			}
			set
			{
				_iFrameRate = value;
			}
		}

		/// <summary>
		/// iIsMultiStream (an int at tag 34) and lMultiStreamFlag (a long at tag 38) are
		/// independent fields, and neither is computed from the other.
		/// </summary>
		public int iIsMultiStream
		{
			get
			{
				return _iIsMultiStream;
			}
			set
			{
				_iIsMultiStream = value;
			}
		}

		public int iExeGameId
		{
			get
			{
				return _iExeGameId;
			}
			set
			{
				_iExeGameId = value;
			}
		}

		public long lExp
		{
			get
			{
				return _lExp;
			}
			set
			{
				_lExp = value;
			}
		}

		public string sReplayHls
		{
			get
			{
				return _sReplayHls;
			}
			set
			{
				_sReplayHls = value;
			}
		}

		public long lMultiStreamFlag
		{
			get
			{
				return _lMultiStreamFlag;
			}
			set
			{
				_lMultiStreamFlag = value;
			}
		}

		public int iScreenType
		{
			get
			{
				return _iScreenType;
			}
			set
			{
				_iScreenType = value;
			}
		}

		public int iChannelType
		{
			get
			{
				return _iChannelType;
			}
			set
			{
				_iChannelType = value;
			}
		}

		public string sLocation
		{
			get
			{
				return _sLocation;
			}
			set
			{
				_sLocation = value;
			}
		}

		public int iCodecType
		{
			get
			{
				return _iCodecType;
			}
			set
			{
				_iCodecType = value;
			}
		}

		public int iRoomId
		{
			get
			{
				return _iRoomId;
			}
			set
			{
				_iRoomId = value;
			}
		}

		/// <summary>
		/// Writes each value with its tag in ascending order from 0 through 43. The C# type of each
		/// property picks the Write overload, so changing a property from int to long changes what
		/// is written under that tag even though the tag number stays the same. Every tag here must
		/// match the tag ReadFrom uses for the same property. If a tag moves or two properties
		/// share one, a reader puts the value into the wrong field.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lLiveId, 0);
			_os.Write(lUid, 1);
			_os.Write(lChannelId, 2);
			_os.Write(lShortChannel, 3);
			_os.Write(lSubchannel, 4);
			// The string writes, here and at tags 7, 11, 12, 18, 24, 26, 28, 37 and 41, pass an
			// extra true argument that the numeric and bool writes don't take. A new string tag
			// should follow the same form.
			_os.Write(sSubchannelName, 5, true);
			_os.Write(iGameId, 6);
			_os.Write(sGameName, 7, true);
			_os.Write(iAttendeeCount, 8);
			_os.Write(iGender, 9);
			_os.Write(iAid, 10);
			_os.Write(sNick, 11, true);
			_os.Write(sAvatarUrl, 12, true);
			_os.Write(iStartTime, 13);
			_os.Write(iEndTime, 14);
			_os.Write(iSourceType, 15);
			// The bools at tags 16 and 17 (and bCertified at 21) default to true, so an instance
			// that was never set writes true for them.
			_os.Write(bIsCameraOpen, 16);
			_os.Write(bIsRoomSecret, 17);
			_os.Write(sVideoCaptureUrl, 18, true);
			_os.Write(iCdnAttendee, 19);
			_os.Write(lYYId, 20);
			_os.Write(bCertified, 21);
			_os.Write(iRecType, 22);
			_os.Write(lSignChannel, 23);
			_os.Write(sLiveDesc, 24, true);
			_os.Write(iLevel, 25);
			_os.Write(sGameShortName, 26, true);
			_os.Write(iGameType, 27);
			_os.Write(sPrivateHost, 28, true);
			_os.Write(iActivityCount, 29);
			_os.Write(iStreamType, 30);
			_os.Write(iBitRate, 31);
			_os.Write(iResolution, 32);
			_os.Write(iFrameRate, 33);
			_os.Write(iIsMultiStream, 34);
			_os.Write(iExeGameId, 35);
			_os.Write(lExp, 36);
			_os.Write(sReplayHls, 37, true);
			_os.Write(lMultiStreamFlag, 38);
			_os.Write(iScreenType, 39);
			_os.Write(iChannelType, 40);
			_os.Write(sLocation, 41, true);
			_os.Write(iCodecType, 42);
			// Tag 43 is the highest in use. A new field should take 44 so every existing tag keeps
			// its meaning for readers on the other side.
			_os.Write(iRoomId, 43);
		}

		/// <summary>
		/// Reads tags 0 through 43 in the same order WriteTo writes them. Each call passes the
		/// field's current value into Read and stores the result back, and the false argument marks
		/// the tag as not required. A stream that lacks a tag therefore leaves that field at its
		/// prior value instead of failing. For example, reading a stream that holds only tags 0 and
		/// 1 into a new TLiveData sets lLiveId and lUid and leaves bIsCameraOpen true and sNick
		/// empty.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			// Because absent tags keep what was there, reading into an instance that already holds
			// an earlier record can leave some of that record's values beside the new ones.
			lLiveId = _is.Read(lLiveId, 0, false);
			lUid = _is.Read(lUid, 1, false);
			lChannelId = _is.Read(lChannelId, 2, false);
			lShortChannel = _is.Read(lShortChannel, 3, false);
			lSubchannel = _is.Read(lSubchannel, 4, false);
			sSubchannelName = _is.Read(sSubchannelName, 5, false);
			iGameId = _is.Read(iGameId, 6, false);
			sGameName = _is.Read(sGameName, 7, false);
			iAttendeeCount = _is.Read(iAttendeeCount, 8, false);
			iGender = _is.Read(iGender, 9, false);
			iAid = _is.Read(iAid, 10, false);
			sNick = _is.Read(sNick, 11, false);
			sAvatarUrl = _is.Read(sAvatarUrl, 12, false);
			iStartTime = _is.Read(iStartTime, 13, false);
			iEndTime = _is.Read(iEndTime, 14, false);
			iSourceType = _is.Read(iSourceType, 15, false);
			bIsCameraOpen = _is.Read(bIsCameraOpen, 16, false);
			bIsRoomSecret = _is.Read(bIsRoomSecret, 17, false);
			sVideoCaptureUrl = _is.Read(sVideoCaptureUrl, 18, false);
			iCdnAttendee = _is.Read(iCdnAttendee, 19, false);
			lYYId = _is.Read(lYYId, 20, false);
			bCertified = _is.Read(bCertified, 21, false);
			iRecType = _is.Read(iRecType, 22, false);
			lSignChannel = _is.Read(lSignChannel, 23, false);
			sLiveDesc = _is.Read(sLiveDesc, 24, false);
			iLevel = _is.Read(iLevel, 25, false);
			sGameShortName = _is.Read(sGameShortName, 26, false);
			iGameType = _is.Read(iGameType, 27, false);
			sPrivateHost = _is.Read(sPrivateHost, 28, false);
			iActivityCount = _is.Read(iActivityCount, 29, false);
			iStreamType = _is.Read(iStreamType, 30, false);
			iBitRate = _is.Read(iBitRate, 31, false);
			iResolution = _is.Read(iResolution, 32, false);
			iFrameRate = _is.Read(iFrameRate, 33, false);
			iIsMultiStream = _is.Read(iIsMultiStream, 34, false);
			iExeGameId = _is.Read(iExeGameId, 35, false);
			lExp = _is.Read(lExp, 36, false);
			sReplayHls = _is.Read(sReplayHls, 37, false);
			lMultiStreamFlag = _is.Read(lMultiStreamFlag, 38, false);
			iScreenType = _is.Read(iScreenType, 39, false);
			iChannelType = _is.Read(iChannelType, 40, false);
			sLocation = _is.Read(sLocation, 41, false);
			iCodecType = _is.Read(iCodecType, 42, false);
			iRoomId = _is.Read(iRoomId, 43, false);
		}

		/// <summary>
		/// Wraps the caller's StringBuilder in a JceDisplayer at the given level and emits each
		/// value with a label, in tag order. The labels are literal strings, so renaming a property
		/// does not rename its label unless the string is changed too.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(lLiveId, "lLiveId");
			_ds.Display(lUid, "lUid");
			_ds.Display(lChannelId, "lChannelId");
			_ds.Display(lShortChannel, "lShortChannel");
			_ds.Display(lSubchannel, "lSubchannel");
			_ds.Display(sSubchannelName, "sSubchannelName");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(sGameName, "sGameName");
			_ds.Display(iAttendeeCount, "iAttendeeCount");
			_ds.Display(iGender, "iGender");
			_ds.Display(iAid, "iAid");
			_ds.Display(sNick, "sNick");
			_ds.Display(sAvatarUrl, "sAvatarUrl");
			_ds.Display(iStartTime, "iStartTime");
			_ds.Display(iEndTime, "iEndTime");
			_ds.Display(iSourceType, "iSourceType");
			_ds.Display(bIsCameraOpen, "bIsCameraOpen");
			_ds.Display(bIsRoomSecret, "bIsRoomSecret");
			_ds.Display(sVideoCaptureUrl, "sVideoCaptureUrl");
			_ds.Display(iCdnAttendee, "iCdnAttendee");
			_ds.Display(lYYId, "lYYId");
			_ds.Display(bCertified, "bCertified");
			_ds.Display(iRecType, "iRecType");
			_ds.Display(lSignChannel, "lSignChannel");
			_ds.Display(sLiveDesc, "sLiveDesc");
			_ds.Display(iLevel, "iLevel");
			_ds.Display(sGameShortName, "sGameShortName");
			_ds.Display(iGameType, "iGameType");
			_ds.Display(sPrivateHost, "sPrivateHost");
			_ds.Display(iActivityCount, "iActivityCount");
			_ds.Display(iStreamType, "iStreamType");
			_ds.Display(iBitRate, "iBitRate");
			_ds.Display(iResolution, "iResolution");
			_ds.Display(iFrameRate, "iFrameRate");
			_ds.Display(iIsMultiStream, "iIsMultiStream");
			_ds.Display(iExeGameId, "iExeGameId");
			_ds.Display(lExp, "lExp");
			_ds.Display(sReplayHls, "sReplayHls");
			_ds.Display(lMultiStreamFlag, "lMultiStreamFlag");
			_ds.Display(iScreenType, "iScreenType");
			_ds.Display(iChannelType, "iChannelType");
			_ds.Display(sLocation, "sLocation");
			_ds.Display(iCodecType, "iCodecType");
			_ds.Display(iRoomId, "iRoomId");
		}

		/// <summary>
		/// These initializers set the state of a new instance. Through ReadFrom they are also the
		/// values kept for any tag a stream omits: 0 for numbers and an empty string rather than
		/// null for strings.
		/// </summary>
		private long _lLiveId = 0L;
		private long _lUid = 0L;
		private long _lChannelId = 0L;
		private long _lShortChannel = 0L;
		private long _lSubchannel = 0L;
		private string _sSubchannelName = "";
		private int _iGameId = 0;
		private string _sGameName = "";
		private int _iAttendeeCount = 0;
		private int _iGender = 0;
		private int _iAid = 0;
		private string _sNick = "";
		private string _sAvatarUrl = "";
		private int _iStartTime = 0;
		private int _iEndTime = 0;
		private int _iSourceType = 0;
		/// <summary>
		/// These three bools start true, so a new TLiveData reports bIsCameraOpen, bIsRoomSecret
		/// and bCertified as true until they are set or read.
		/// </summary>
		private bool _bIsCameraOpen = true;
		private bool _bIsRoomSecret = true;
		private string _sVideoCaptureUrl = "";
		private int _iCdnAttendee = 0;
		private long _lYYId = 0L;
		private bool _bCertified = true;
		private int _iRecType = 0;
		private long _lSignChannel = 0L;
		private string _sLiveDesc = "";
		private int _iLevel = 0;
		private string _sGameShortName = "";
		private int _iGameType = 0;
		private string _sPrivateHost = "";
		private int _iActivityCount = 0;
		private int _iStreamType = 0;
		private int _iBitRate = 0;
		private int _iResolution = 0;
		private int _iFrameRate = 0;
		private int _iIsMultiStream = 0;
		private int _iExeGameId = 0;
		private long _lExp = 0L;
		private string _sReplayHls = "";
		private long _lMultiStreamFlag = 0L;
		private int _iScreenType = 0;
		private int _iChannelType = 0;
		private string _sLocation = "";
		private int _iCodecType = 0;
		private int _iRoomId = 0;
	}
}
