/*
 * Presenter record as a JCE struct with 28 fields at tags 0 to 27: ids and counters as long or
 * int, a live flag, several strings, and a nested MSProfileTag at tag 8. WriteTo, ReadFrom and
 * Display visit the fields in the same tag order, so a new field needs the next free tag in all
 * three methods.
 */
using System;
using System.Text;
using Wup.Jce;


namespace ZENTERIX
{
	public sealed class SSPresenterInfo : JceStruct
	{
		/// <summary>
		/// Value-type backing fields are grouped here with zero or false defaults; string fields
		/// are declared beside their properties and start as empty strings.
		/// </summary>
		private long _lPresenterId = 0;
		private long _lSubscribe = 0;
		private bool _bLive = false;
		private long _lTid = 0;
		private long _lSTid = 0;
		private long _lSid = 0;
		private int _iGameId = 0;
		private long _lAttendeeCount = 0;
		private int _iSourceType = 0;
		private int _iScreenType = 0;
		private long _lImid = 0;
		private int _iSortIdx = 0;
		private long _lLiveCompatibleFlag = 0;
		private int _iAid = 0;
		private int _iRecLiveTime = 0;
		private int _iLevel = 0;
		private int _iRoomId = 0;
		private int _iRoomIdWb = 0;
		/// <summary>
		/// Carried as a long at tag 0, the first field in every stream this class writes.
		/// </summary>
		public long lPresenterId
		{
			get { return _lPresenterId; }
			set { _lPresenterId = value; }
		}


		public String sNickName
		{
			get { return _sNickName; }
			set { _sNickName = value; }
		}
		private String _sNickName = "";


		/// <summary>
		/// lSubscribe, lTid, lSTid and lSid are longs at tags 2, 4, 5 and 6.
		/// </summary>
		public long lSubscribe
		{
			get { return _lSubscribe; }
			set { _lSubscribe = value; }
		}


		public bool bLive
		{
			get { return _bLive; }
			set { _bLive = value; }
		}


		public long lTid
		{
			get { return _lTid; }
			set { _lTid = value; }
		}


		public long lSTid
		{
			get { return _lSTid; }
			set { _lSTid = value; }
		}


		public long lSid
		{
			get { return _lSid; }
			set { _lSid = value; }
		}


		public String sSidName
		{
			get { return _sSidName; }
			set { _sSidName = value; }
		}
		private String _sSidName = "";


		/// <summary>
		/// This auto-property has no initializer, so it is null on a new instance rather than an
		/// empty object.
		/// </summary>
		public MSProfileTag tTag { get; set; }
		public String sAvatarUrl
		{
			get { return _sAvatarUrl; }
			set { _sAvatarUrl = value; }
		}
		private String _sAvatarUrl = "";


		public String sLiveIntro
		{
			get { return _sLiveIntro; }
			set { _sLiveIntro = value; }
		}
		private String _sLiveIntro = "";


		/// <summary>
		/// iGameId is an int at tag 11, while lAttendeeCount at tag 13 is a long; each property's
		/// C# type sets its wire type.
		/// </summary>
		public int iGameId
		{
			get { return _iGameId; }
			set { _iGameId = value; }
		}


		public String sGameName
		{
			get { return _sGameName; }
			set { _sGameName = value; }
		}
		private String _sGameName = "";


		public long lAttendeeCount
		{
			get { return _lAttendeeCount; }
			set { _lAttendeeCount = value; }
		}


		public String sSimpleNick
		{
			get { return _sSimpleNick; }
			set { _sSimpleNick = value; }
		}
		private String _sSimpleNick = "";


		/// <summary>
		/// iSourceType, iScreenType and lImid sit at tags 15 to 17, the first two as ints and lImid
		/// as a long.
		/// </summary>
		public int iSourceType
		{
			get { return _iSourceType; }
			set { _iSourceType = value; }
		}


		public int iScreenType
		{
			get { return _iScreenType; }
			set { _iScreenType = value; }
		}


		public long lImid
		{
			get { return _lImid; }
			set { _lImid = value; }
		}


		public String sPrivateHost
		{
			get { return _sPrivateHost; }
			set { _sPrivateHost = value; }
		}
		private String _sPrivateHost = "";


		public int iSortIdx
		{
			get { return _iSortIdx; }
			set { _iSortIdx = value; }
		}


		/// <summary>
		/// lLiveCompatibleFlag is a long at tag 20, between iSortIdx at 19 and iAid at 21.
		/// </summary>
		public long lLiveCompatibleFlag
		{
			get { return _lLiveCompatibleFlag; }
			set { _lLiveCompatibleFlag = value; }
		}


		public int iAid
		{
			get { return _iAid; }
			set { _iAid = value; }
		}


		public int iRecLiveTime
		{
			get { return _iRecLiveTime; }
			set { _iRecLiveTime = value; }
		}


		public String sRecGameName
		{
			get { return _sRecGameName; }
			set { _sRecGameName = value; }
		}
		private String _sRecGameName = "";


		public int iLevel
		{
			get { return _iLevel; }
			set { _iLevel = value; }
		}


		public String sRecommendedText
		{
			get { return _sRecommendedText; }
			set { _sRecommendedText = value; }
		}
		private String _sRecommendedText = "";


		/// <summary>
		/// iRoomId and iRoomIdWb are the last two fields, at tags 26 and 27.
		/// </summary>
		public int iRoomId
		{
			get { return _iRoomId; }
			set { _iRoomId = value; }
		}


		public int iRoomIdWb
		{
			get { return _iRoomIdWb; }
			set { _iRoomIdWb = value; }
		}


		/// <summary>
		/// Tag numbers here fix the wire layout; renumbering a field or changing its type breaks
		/// data written by the other side.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lPresenterId, 0);
			_os.Write(sNickName, 1, false);
			_os.Write(lSubscribe, 2);
			_os.Write(bLive, 3);
			_os.Write(lTid, 4);
			_os.Write(lSTid, 5);
			_os.Write(lSid, 6);
			_os.Write(sSidName, 7, false);
			// The cast selects the struct overload, which writes tTag as a nested struct at tag 8.
			_os.Write((JceStruct)tTag, 8);
			_os.Write(sAvatarUrl, 9, false);
			_os.Write(sLiveIntro, 10, false);
			_os.Write(iGameId, 11);
			_os.Write(sGameName, 12, false);
			_os.Write(lAttendeeCount, 13);
			_os.Write(sSimpleNick, 14, false);
			_os.Write(iSourceType, 15);
			_os.Write(iScreenType, 16);
			_os.Write(lImid, 17);
			_os.Write(sPrivateHost, 18, false);
			_os.Write(iSortIdx, 19);
			_os.Write(lLiveCompatibleFlag, 20);
			_os.Write(iAid, 21);
			_os.Write(iRecLiveTime, 22);
			_os.Write(sRecGameName, 23, false);
			_os.Write(iLevel, 24);
			_os.Write(sRecommendedText, 25, false);
			_os.Write(iRoomId, 26);
			_os.Write(iRoomIdWb, 27);
		}

		/// <summary>
		/// Each read passes the current value as the fallback for an absent tag and follows
		/// ascending tag order, as WriteTo does.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lPresenterId = _is.Read(lPresenterId, 0, false);
			sNickName = _is.Read(sNickName, 1, false);
			lSubscribe = _is.Read(lSubscribe, 2, false);
			// bLive is read as a bool at tag 3, matching the bool written there.
			bLive = _is.Read(bLive, 3, false);
			lTid = _is.Read(lTid, 4, false);
			lSTid = _is.Read(lSTid, 5, false);
			lSid = _is.Read(lSid, 6, false);
			sSidName = _is.Read(sSidName, 7, false);
			// The result is cast back to MSProfileTag, so the nested struct at tag 8 must come
			// back as that type.
			tTag = (MSProfileTag)_is.Read(tTag, 8, false);
			sAvatarUrl = _is.Read(sAvatarUrl, 9, false);
			sLiveIntro = _is.Read(sLiveIntro, 10, false);
			iGameId = _is.Read(iGameId, 11, false);
			sGameName = _is.Read(sGameName, 12, false);
			lAttendeeCount = _is.Read(lAttendeeCount, 13, false);
			sSimpleNick = _is.Read(sSimpleNick, 14, false);
			iSourceType = _is.Read(iSourceType, 15, false);
			iScreenType = _is.Read(iScreenType, 16, false);
			lImid = _is.Read(lImid, 17, false);
			sPrivateHost = _is.Read(sPrivateHost, 18, false);
			iSortIdx = _is.Read(iSortIdx, 19, false);
			lLiveCompatibleFlag = _is.Read(lLiveCompatibleFlag, 20, false);
			iAid = _is.Read(iAid, 21, false);
			iRecLiveTime = _is.Read(iRecLiveTime, 22, false);
			sRecGameName = _is.Read(sRecGameName, 23, false);
			iLevel = _is.Read(iLevel, 24, false);
			sRecommendedText = _is.Read(sRecommendedText, 25, false);
			iRoomId = _is.Read(iRoomId, 26, false);
			iRoomIdWb = _is.Read(iRoomIdWb, 27, false);
		}

		/// <summary>
		/// Prints every field under its own name, in the tag order used for writing.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lPresenterId, "lPresenterId");
			_ds.Display(sNickName, "sNickName");
			_ds.Display(lSubscribe, "lSubscribe");
			_ds.Display(bLive, "bLive");
			_ds.Display(lTid, "lTid");
			_ds.Display(lSTid, "lSTid");
			_ds.Display(lSid, "lSid");
			_ds.Display(sSidName, "sSidName");
			_ds.Display(tTag, "tTag");
			_ds.Display(sAvatarUrl, "sAvatarUrl");
			_ds.Display(sLiveIntro, "sLiveIntro");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(sGameName, "sGameName");
			_ds.Display(lAttendeeCount, "lAttendeeCount");
			_ds.Display(sSimpleNick, "sSimpleNick");
			_ds.Display(iSourceType, "iSourceType");
			_ds.Display(iScreenType, "iScreenType");
			_ds.Display(lImid, "lImid");
			_ds.Display(sPrivateHost, "sPrivateHost");
			_ds.Display(iSortIdx, "iSortIdx");
			_ds.Display(lLiveCompatibleFlag, "lLiveCompatibleFlag");
			_ds.Display(iAid, "iAid");
			_ds.Display(iRecLiveTime, "iRecLiveTime");
			_ds.Display(sRecGameName, "sRecGameName");
			_ds.Display(iLevel, "iLevel");
			_ds.Display(sRecommendedText, "sRecommendedText");
			_ds.Display(iRoomId, "iRoomId");
			_ds.Display(iRoomIdWb, "iRoomIdWb");
		}
	}
}
