/*
 * Describes one stream as a flat Jce struct of 41 fields under tags 0 through 40. These are four
 * long ids, strings for the FLV and P2P addresses with their suffixes and codes, integer and
 * boolean flags, two string lists, a string-to-string map and a list of VodStreamInfo. WriteTo,
 * ReadFrom and Display visit the fields in the same tag order, so a new field needs the next free
 * tag in all three. Every read is optional, and a missing tag leaves the initializer value in
 * place.
 */
using System.Text;
using System.Collections.Generic;
using System.Collections;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// StreamInfo
	/// </summary>
	public sealed class StreamInfo : JceStruct
	{
		public StreamInfo()
		{
		}

		/// <summary>
		/// Each tag here must be the tag ReadFrom uses for the same field. Renumbering only one
		/// side moves a value into another field or loses it.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lPid, 0);
			_os.Write(this.lUid, 1);
			_os.Write(this.lTid, 2);
			_os.Write(this.lSid, 3);
			// String writes carry a third argument of true, while numeric and boolean writes use
			// the two-argument form.
			_os.Write(this.sNick, 4, true);
			_os.Write(this.sFlvUri, 5, true);
			_os.Write(this.iCurLine, 6);
			_os.Write(this.bIsH265, 7);
			_os.Write(this.iCurRate, 8);
			_os.Write(this.sFlvUrlSuffix, 9, true);
			_os.Write(this.sFlvAntiCode, 10, true);
			_os.Write(this.sStreamName, 11, true);
			_os.Write(this.iIsP2PSupport, 12);
			_os.Write(this.sP2PUrl, 13, true);
			_os.Write(this.sP2PUrlSuffix, 14, true);
			_os.Write(this.sP2PAntiCode, 15, true);
			_os.Write(this.lFreeFlag, 16);
			_os.Write(this.iIsHEVCSupport, 17);
			_os.Write(this.sRspFlvAntiCode, 18, true);
			_os.Write(this.iLiveRate, 19);
			// Both IP lists are cast to object so the general collection overload encodes them.
			// They have no initializer and are null until set or read.
			_os.Write((object)this.vFlvIPList, 20);
			_os.Write((object)this.vP2pIPList, 21);
			_os.Write(this.sVodUri, 22, true);
			_os.Write(this.bResumeVod, 23);
			_os.Write(this.bPriorityHardDecoder, 24);
			_os.Write(this.bVRStream, 25);
			_os.Write(this.TexType, 26);
			_os.Write(this.AngleType, 27);
			_os.Write(this.vodStartTime, 28);
			_os.Write(this.iHEVCBitRate, 29);
			_os.Write(this.bLiveVod, 30);
			_os.Write(this.iCodecType, 31);
			_os.Write(this.sContext, 32, true);
			_os.Write(this.iIsUseZenterixStream, 33);
			_os.Write(this.iLoginMode, 34);
			_os.Write(this.iGameId, 35);
			_os.Write(this.iMinBuffer, 36);
			_os.Write(this.iJitterbufferHQMode, 37);
			_os.Write(this.iVodSpeed, 38);
			// The cast to IDictionary selects the map overload for mpExtArgs, whose keys and
			// values are both strings.
			_os.Write((IDictionary)this.mpExtArgs, 39);
			// Each element of vVodStreamInfo is a VodStreamInfo struct carrying its own inner tags
			// 0 to 7.
			_os.Write((object)this.vVodStreamInfo, 40);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes in the field's current value and false as isRequire, so an absent
			// tag returns the value unchanged.
			this.lPid = _is.Read(this.lPid, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.lTid = _is.Read(this.lTid, 2, false);
			this.lSid = _is.Read(this.lSid, 3, false);
			this.sNick = _is.Read(this.sNick, 4, false);
			this.sFlvUri = _is.Read(this.sFlvUri, 5, false);
			this.iCurLine = _is.Read(this.iCurLine, 6, false);
			this.bIsH265 = _is.Read(this.bIsH265, 7, false);
			this.iCurRate = _is.Read(this.iCurRate, 8, false);
			this.sFlvUrlSuffix = _is.Read(this.sFlvUrlSuffix, 9, false);
			this.sFlvAntiCode = _is.Read(this.sFlvAntiCode, 10, false);
			this.sStreamName = _is.Read(this.sStreamName, 11, false);
			this.iIsP2PSupport = _is.Read(this.iIsP2PSupport, 12, false);
			this.sP2PUrl = _is.Read(this.sP2PUrl, 13, false);
			this.sP2PUrlSuffix = _is.Read(this.sP2PUrlSuffix, 14, false);
			this.sP2PAntiCode = _is.Read(this.sP2PAntiCode, 15, false);
			this.lFreeFlag = _is.Read(this.lFreeFlag, 16, false);
			this.iIsHEVCSupport = _is.Read(this.iIsHEVCSupport, 17, false);
			this.sRspFlvAntiCode = _is.Read(this.sRspFlvAntiCode, 18, false);
			this.iLiveRate = _is.Read(this.iLiveRate, 19, false);
			// Collection reads return object and are cast back to the List or Dictionary type the
			// property declares.
			this.vFlvIPList = (List<string>)_is.Read(this.vFlvIPList, 20, false);
			this.vP2pIPList = (List<string>)_is.Read(this.vP2pIPList, 21, false);
			this.sVodUri = _is.Read(this.sVodUri, 22, false);
			this.bResumeVod = _is.Read(this.bResumeVod, 23, false);
			this.bPriorityHardDecoder = _is.Read(this.bPriorityHardDecoder, 24, false);
			this.bVRStream = _is.Read(this.bVRStream, 25, false);
			this.TexType = _is.Read(this.TexType, 26, false);
			this.AngleType = _is.Read(this.AngleType, 27, false);
			this.vodStartTime = _is.Read(this.vodStartTime, 28, false);
			this.iHEVCBitRate = _is.Read(this.iHEVCBitRate, 29, false);
			this.bLiveVod = _is.Read(this.bLiveVod, 30, false);
			this.iCodecType = _is.Read(this.iCodecType, 31, false);
			this.sContext = _is.Read(this.sContext, 32, false);
			this.iIsUseZenterixStream = _is.Read(this.iIsUseZenterixStream, 33, false);
			this.iLoginMode = _is.Read(this.iLoginMode, 34, false);
			this.iGameId = _is.Read(this.iGameId, 35, false);
			this.iMinBuffer = _is.Read(this.iMinBuffer, 36, false);
			this.iJitterbufferHQMode = _is.Read(this.iJitterbufferHQMode, 37, false);
			this.iVodSpeed = _is.Read(this.iVodSpeed, 38, false);
			// The map read under tag 39 is cast to Dictionary<string, string>, matching the
			// IDictionary written under the same tag.
			this.mpExtArgs = (Dictionary<string, string>)_is.Read(this.mpExtArgs, 39, false);
			this.vVodStreamInfo = (List<VodStreamInfo>)_is.Read(this.vVodStreamInfo, 40, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			// Each value is labelled with its property name, and _level sets the nesting depth of
			// the output.
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.lTid, "lTid");
			_ds.Display(this.lSid, "lSid");
			_ds.Display(this.sNick, "sNick");
			_ds.Display(this.sFlvUri, "sFlvUri");
			_ds.Display(this.iCurLine, "iCurLine");
			_ds.Display(this.bIsH265, "bIsH265");
			_ds.Display(this.iCurRate, "iCurRate");
			_ds.Display(this.sFlvUrlSuffix, "sFlvUrlSuffix");
			_ds.Display(this.sFlvAntiCode, "sFlvAntiCode");
			_ds.Display(this.sStreamName, "sStreamName");
			_ds.Display(this.iIsP2PSupport, "iIsP2PSupport");
			_ds.Display(this.sP2PUrl, "sP2PUrl");
			_ds.Display(this.sP2PUrlSuffix, "sP2PUrlSuffix");
			_ds.Display(this.sP2PAntiCode, "sP2PAntiCode");
			_ds.Display(this.lFreeFlag, "lFreeFlag");
			_ds.Display(this.iIsHEVCSupport, "iIsHEVCSupport");
			_ds.Display(this.sRspFlvAntiCode, "sRspFlvAntiCode");
			_ds.Display(this.iLiveRate, "iLiveRate");
			_ds.Display<string>(this.vFlvIPList, "vFlvIPList");
			_ds.Display<string>(this.vP2pIPList, "vP2pIPList");
			_ds.Display(this.sVodUri, "sVodUri");
			_ds.Display(this.bResumeVod, "bResumeVod");
			_ds.Display(this.bPriorityHardDecoder, "bPriorityHardDecoder");
			_ds.Display(this.bVRStream, "bVRStream");
			_ds.Display(this.TexType, "TexType");
			_ds.Display(this.AngleType, "AngleType");
			_ds.Display(this.vodStartTime, "vodStartTime");
			_ds.Display(this.iHEVCBitRate, "iHEVCBitRate");
			_ds.Display(this.bLiveVod, "bLiveVod");
			_ds.Display(this.iCodecType, "iCodecType");
			_ds.Display(this.sContext, "sContext");
			_ds.Display(this.iIsUseZenterixStream, "iIsUseZenterixStream");
			_ds.Display(this.iLoginMode, "iLoginMode");
			_ds.Display(this.iGameId, "iGameId");
			_ds.Display(this.iMinBuffer, "iMinBuffer");
			_ds.Display(this.iJitterbufferHQMode, "iJitterbufferHQMode");
			_ds.Display(this.iVodSpeed, "iVodSpeed");
			// Map and list fields go through the generic Display overloads, with their element
			// types given explicitly.
			_ds.Display<string, string>(this.mpExtArgs, "mpExtArgs");
			_ds.Display<VodStreamInfo>(this.vVodStreamInfo, "vVodStreamInfo");
		}
		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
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
		public long lTid
		{
			get
			{
				return _lTid;
			}
			set
			{
				_lTid = value;
			}
		}
		public long lSid
		{
			get
			{
				return _lSid;
			}
			set
			{
				_lSid = value;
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
		public string sFlvUri
		{
			get
			{
				return _sFlvUri;
			}
			set
			{
				_sFlvUri = value;
			}
		}
		public int iCurLine
		{
			get
			{
				return _iCurLine;
			}
			set
			{
				_iCurLine = value;
			}
		}
		public bool bIsH265
		{
			get
			{
				return _bIsH265;
			}
			set
			{
				_bIsH265 = value;
			}
		}
		public int iCurRate
		{
			get
			{
				return _iCurRate;
			}
			set
			{
				_iCurRate = value;
			}
		}
		public string sFlvUrlSuffix
		{
			get
			{
				return _sFlvUrlSuffix;
			}
			set
			{
				_sFlvUrlSuffix = value;
			}
		}
		public string sFlvAntiCode
		{
			get
			{
				return _sFlvAntiCode;
			}
			set
			{
				_sFlvAntiCode = value;
			}
		}
		public string sStreamName
		{
			get
			{
				return _sStreamName;
			}
			set
			{
				_sStreamName = value;
			}
		}
		public int iIsP2PSupport
		{
			get
			{
				return _iIsP2PSupport;
			}
			set
			{
				_iIsP2PSupport = value;
			}
		}
		public string sP2PUrl
		{
			get
			{
				return _sP2PUrl;
			}
			set
			{
				_sP2PUrl = value;
			}
		}
		public string sP2PUrlSuffix
		{
			get
			{
				return _sP2PUrlSuffix;
			}
			set
			{
				_sP2PUrlSuffix = value;
			}
		}
		public string sP2PAntiCode
		{
			get
			{
				return _sP2PAntiCode;
			}
			set
			{
				_sP2PAntiCode = value;
			}
		}
		public long lFreeFlag
		{
			get
			{
				return _lFreeFlag;
			}
			set
			{
				_lFreeFlag = value;
			}
		}
		public int iIsHEVCSupport
		{
			get
			{
				return _iIsHEVCSupport;
			}
			set
			{
				_iIsHEVCSupport = value;
			}
		}
		public string sRspFlvAntiCode
		{
			get
			{
				return _sRspFlvAntiCode;
			}
			set
			{
				_sRspFlvAntiCode = value;
			}
		}
		public int iLiveRate
		{
			get
			{
				return _iLiveRate;
			}
			set
			{
				_iLiveRate = value;
			}
		}
		/// <summary>
		/// The collection properties are auto-properties without initializers, unlike the scalar
		/// ones, so they start null.
		/// </summary>
		public List<string> vFlvIPList
		{
			get;
			set;
		}
		public List<string> vP2pIPList
		{
			get;
			set;
		}
		public string sVodUri
		{
			get
			{
				return _sVodUri;
			}
			set
			{
				_sVodUri = value;
			}
		}
		public bool bResumeVod
		{
			get
			{
				return _bResumeVod;
			}
			set
			{
				_bResumeVod = value;
			}
		}
		public bool bPriorityHardDecoder
		{
			get
			{
				return _bPriorityHardDecoder;
			}
			set
			{
				_bPriorityHardDecoder = value;
			}
		}
		public bool bVRStream
		{
			get
			{
				return _bVRStream;
			}
			set
			{
				_bVRStream = value;
			}
		}
		public int TexType
		{
			get
			{
				return _TexType;
			}
			set
			{
				_TexType = value;
			}
		}
		public int AngleType
		{
			get
			{
				return _AngleType;
			}
			set
			{
				_AngleType = value;
			}
		}
		public long vodStartTime
		{
			get
			{
				return _vodStartTime;
			}
			set
			{
				_vodStartTime = value;
			}
		}
		public int iHEVCBitRate
		{
			get
			{
				return _iHEVCBitRate;
			}
			set
			{
				_iHEVCBitRate = value;
			}
		}
		/// <summary>
		/// bLiveVod is declared int, not bool, so it is written and read through the int overloads.
		/// </summary>
		public int bLiveVod
		{
			get
			{
				return _bLiveVod;
			}
			set
			{
				_bLiveVod = value;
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
		public string sContext
		{
			get
			{
				return _sContext;
			}
			set
			{
				_sContext = value;
			}
		}
		public int iIsUseZenterixStream
		{
			get
			{
				return _iIsUseZenterixStream;
			}
			set
			{
				_iIsUseZenterixStream = value;
			}
		}
		public int iLoginMode
		{
			get
			{
				return _iLoginMode;
			}
			set
			{
				_iLoginMode = value;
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
		public int iMinBuffer
		{
			get
			{
				return _iMinBuffer;
			}
			set
			{
				_iMinBuffer = value;
			}
		}
		public int iJitterbufferHQMode
		{
			get
			{
				return _iJitterbufferHQMode;
			}
			set
			{
				_iJitterbufferHQMode = value;
			}
		}
		public int iVodSpeed
		{
			get
			{
				return _iVodSpeed;
			}
			set
			{
				_iVodSpeed = value;
			}
		}
		public Dictionary<string, string> mpExtArgs
		{
			get;
			set;
		}
		public List<VodStreamInfo> vVodStreamInfo
		{
			get;
			set;
		}
		/// <summary>
		/// Backing fields for the scalar properties. Their initializers are what WriteTo sends for
		/// unset fields and what ReadFrom keeps for missing tags.
		/// </summary>
		private long _lPid = 0L;
		private long _lUid = 0L;
		private long _lTid = 0L;
		private long _lSid = 0L;
		private string _sNick = "";
		private string _sFlvUri = "";
		private int _iCurLine = 0;
		private bool _bIsH265 = false;
		private int _iCurRate = 0;
		private string _sFlvUrlSuffix = "";
		private string _sFlvAntiCode = "";
		private string _sStreamName = "";
		private int _iIsP2PSupport = 0;
		private string _sP2PUrl = "";
		private string _sP2PUrlSuffix = "";
		private string _sP2PAntiCode = "";
		private long _lFreeFlag = 0L;
		private int _iIsHEVCSupport = 0;
		private string _sRspFlvAntiCode = "";
		private int _iLiveRate = 0;
		private string _sVodUri = "";
		private bool _bResumeVod = false;
		/// <summary>
		/// _bPriorityHardDecoder is the only boolean that starts true.
		/// </summary>
		private bool _bPriorityHardDecoder = true;
		private bool _bVRStream = false;
		private int _TexType = 0;
		private int _AngleType = 0;
		private long _vodStartTime = 0L;
		/// <summary>
		/// _iHEVCBitRate starts at -1, the only negative default here. A value of -1 after ReadFrom
		/// means tag 29 was either absent or carried -1.
		/// </summary>
		private int _iHEVCBitRate = -1;
		private int _bLiveVod = 0;
		private int _iCodecType = 0;
		private string _sContext = "";
		private int _iIsUseZenterixStream = 0;
		private int _iLoginMode = 0;
		private int _iGameId = 0;
		private int _iMinBuffer = 0;
		private int _iJitterbufferHQMode = 0;
		/// <summary>
		/// _iVodSpeed starts at 100 rather than 0, so an unset speed is sent as 100 and a missing
		/// tag 38 reads back as 100.
		/// </summary>
		private int _iVodSpeed = 100;
	}
}
