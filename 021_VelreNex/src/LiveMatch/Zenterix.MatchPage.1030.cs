/*
 * Declares the wire messages and nested records for a match listing feature. Each is a JceStruct
 * that writes its properties under fixed numeric tags, reads them back by the same tags, and
 * prints them with field names. There are two request/response pairs: GetMatchListLibraryReq/Resp
 * returns a list of MatchListLibraryInfo, and GetMatchListScheduleReq/Resp returns dates that hold
 * schedule entries. The schedule response nests deepest (vDate, vSchedule, tSchedule, vTeam,
 * tTeam), so encoding or decoding one response covers that whole tree. The tag numbers are the
 * contract with whatever produces or consumes these bytes, so both sides must keep them identical.
 */
namespace LiveMatch{
	/// <summary>
	/// Request for the library list, with tId at tag 0 and ePlatform at tag 1.
	/// </summary>
	public sealed class GetMatchListLibraryReq : Wup.Jce.JceStruct
	{

		#region ajce-gen
		public ZENTERIX.UserId tId {get;set;}
		public int ePlatform {get;set;}
		/// <summary>
		/// Writes each property under its tag. These numbers must match ReadFrom exactly, because
		/// the decoder locates values by tag, not by name or declaration order.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.ePlatform, 1);
		}
		/// <summary>
		/// Every read passes false as the last argument, so a missing tag is not an error. The
		/// property instead keeps the value passed in as the first argument; for a new object,
		/// ePlatform stays 0.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// The value read for a nested struct is cast back to UserId before it is stored.
			this.tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
			this.ePlatform = _is.Read(ePlatform, 1, false);
		}
		/// <summary>
		/// Appends each property with its name to the builder through a JceDisplayer at the given
		/// nesting level, in tag order. It only produces text and changes no field.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.tId, "tId");
			d.Display(this.ePlatform, "ePlatform");
		}
		#endregion
	}
	/// <summary>
	/// Response to the library request, with tCacheInfo at tag 0 and the library entries at tag 1.
	/// </summary>
	public sealed class GetMatchListLibraryResp : Wup.Jce.JceStruct
	{

		#region ajce-gen
		public LiveBase.CacheInfo tCacheInfo {get;set;}
		/// <summary>
		/// vLibrary has no initializer, so it is null until it is assigned or decoded.
		/// </summary>
		public System.Collections.Generic.List<MatchListLibraryInfo> vLibrary {get;set;}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tCacheInfo, 0);
			_os.Write(this.vLibrary, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tCacheInfo = (LiveBase.CacheInfo)_is.Read(tCacheInfo, 0, false);
			// The decoded list is cast to List<MatchListLibraryInfo>, so whatever the peer wrote
			// at tag 1 must be a list of that element type.
			this.vLibrary = (System.Collections.Generic.List<MatchListLibraryInfo>)_is.Read(vLibrary, 1, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.tCacheInfo, "tCacheInfo");
			d.Display(this.vLibrary, "vLibrary");
		}
		#endregion
	}
	/// <summary>
	/// Keeps the library request's layout at tags 0 and 1 and adds iType at tag 2 and iGid at tag
	/// 3.
	/// </summary>
	public sealed class GetMatchListScheduleReq : Wup.Jce.JceStruct
	{

		#region ajce-gen
		public ZENTERIX.UserId tId {get;set;}
		public int ePlatform {get;set;}
		/// <summary>
		/// The explicit backing fields have a plain get and set with no checks, so any int value is
		/// accepted.
		/// </summary>
		private int _iType;
		public int iType
		{
			get { return _iType; }
			set { _iType = value; }
		}

		private int _iGid;
		public int iGid
		{
			get { return _iGid; }
			set { _iGid = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.ePlatform, 1);
			_os.Write(this.iType, 2);
			_os.Write(this.iGid, 3);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
			this.ePlatform = _is.Read(ePlatform, 1, false);
			this.iType = _is.Read(iType, 2, false);
			this.iGid = _is.Read(iGid, 3, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.tId, "tId");
			d.Display(this.ePlatform, "ePlatform");
			d.Display(this.iType, "iType");
			d.Display(this.iGid, "iGid");
		}
		#endregion
	}
	/// <summary>
	/// Tags are numbered per struct: iType and iGid are tags 1 and 2 here but tags 2 and 3 in the
	/// request. Code that copies between the two types must match by property, never by tag.
	/// </summary>
	public sealed class GetMatchListScheduleResp : Wup.Jce.JceStruct
	{

		#region ajce-gen
		public LiveBase.CacheInfo tCacheInfo {get;set;}
		private int _iType;
		public int iType
		{
			get { return _iType; }
			set { _iType = value; }
		}

		private int _iGid;
		public int iGid
		{
			get { return _iGid; }
			set { _iGid = value; }
		}

		private int _iCurDate;
		public int iCurDate
		{
			get { return _iCurDate; }
			set { _iCurDate = value; }
		}

		private int _iCurScheduleId;
		public int iCurScheduleId
		{
			get { return _iCurScheduleId; }
			set { _iCurScheduleId = value; }
		}

		/// <summary>
		/// String properties start as "" rather than null, so a new object decoded from input
		/// without tag 5 still has an empty sName.
		/// </summary>
		private string _sName = "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}
		/// <summary>
		/// vDate holds MatchListDateScheduleInfo items, each with its own schedule list. Writing
		/// this one property therefore writes every date, every schedule entry, its schedule, its
		/// teams and their team records.
		/// </summary>
		public System.Collections.Generic.List<MatchListDateScheduleInfo> vDate {get;set;}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// Writes go in ascending tag order, 0 through 6, the same order in which ReadFrom
			// reads them back.
			_os.Write(this.tCacheInfo, 0);
			_os.Write(this.iType, 1);
			_os.Write(this.iGid, 2);
			_os.Write(this.iCurDate, 3);
			_os.Write(this.iCurScheduleId, 4);
			_os.Write(this.sName, 5, true);
			_os.Write(this.vDate, 6);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tCacheInfo = (LiveBase.CacheInfo)_is.Read(tCacheInfo, 0, false);
			this.iType = _is.Read(iType, 1, false);
			this.iGid = _is.Read(iGid, 2, false);
			this.iCurDate = _is.Read(iCurDate, 3, false);
			this.iCurScheduleId = _is.Read(iCurScheduleId, 4, false);
			this.sName = _is.Read(sName, 5, false);
			// vDate, like tCacheInfo, has no initializer, so it stays null on a new object when
			// tag 6 is absent.
			this.vDate = (System.Collections.Generic.List<MatchListDateScheduleInfo>)_is.Read(vDate, 6, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.tCacheInfo, "tCacheInfo");
			d.Display(this.iType, "iType");
			d.Display(this.iGid, "iGid");
			d.Display(this.iCurDate, "iCurDate");
			d.Display(this.iCurScheduleId, "iCurScheduleId");
			d.Display(this.sName, "sName");
			d.Display(this.vDate, "vDate");
		}
		#endregion
	}
	/// <summary>
	/// One day in the schedule response: iDate at tag 0, that day's schedule entries at tag 1 and
	/// iIsCurDate at tag 2.
	/// </summary>
	public sealed class MatchListDateScheduleInfo : Wup.Jce.JceStruct
	{

		#region ajce-gen
		private int _iDate;
		public int iDate
		{
			get { return _iDate; }
			set { _iDate = value; }
		}
		public System.Collections.Generic.List<MatchListScheduleInfo> vSchedule {get;set;}
		private int _iIsCurDate;
		public int iIsCurDate
		{
			get { return _iIsCurDate; }
			set { _iIsCurDate = value; }
		}
		/// <summary>
		/// Tag 1 is a list of MatchListScheduleInfo, so writing one date entry also writes each of
		/// its schedule entries in turn.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iDate, 0);
			_os.Write(this.vSchedule, 1);
			_os.Write(this.iIsCurDate, 2);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iDate = _is.Read(iDate, 0, false);
			this.vSchedule = (System.Collections.Generic.List<MatchListScheduleInfo>)_is.Read(vSchedule, 1, false);
			this.iIsCurDate = _is.Read(iIsCurDate, 2, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.iDate, "iDate");
			d.Display(this.vSchedule, "vSchedule");
			d.Display(this.iIsCurDate, "iIsCurDate");
		}
		#endregion
	}
	/// <summary>
	/// Entry in the library list. It has five scalar fields at tags 0 to 4 and a list of long
	/// values, vUid, at tag 5.
	/// </summary>
	public sealed class MatchListLibraryInfo : Wup.Jce.JceStruct
	{

		#region ajce-gen
		private int _iId;
		public int iId
		{
			get { return _iId; }
			set { _iId = value; }
		}

		private int _iTId;
		public int iTId
		{
			get { return _iTId; }
			set { _iTId = value; }
		}

		private string _sName = "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}

		private int _iLibType;
		public int iLibType
		{
			get { return _iLibType; }
			set { _iLibType = value; }
		}

		private int _iGid;
		public int iGid
		{
			get { return _iGid; }
			set { _iGid = value; }
		}
		/// <summary>
		/// vUid starts as null. After decoding it holds the list found at tag 5, or keeps its
		/// current value if tag 5 is absent.
		/// </summary>
		public System.Collections.Generic.List<long> vUid {get;set;}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.iTId, 1);
			_os.Write(this.sName, 2, true);
			_os.Write(this.iLibType, 3);
			_os.Write(this.iGid, 4);
			_os.Write(this.vUid, 5);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iId = _is.Read(iId, 0, false);
			this.iTId = _is.Read(iTId, 1, false);
			this.sName = _is.Read(sName, 2, false);
			this.iLibType = _is.Read(iLibType, 3, false);
			this.iGid = _is.Read(iGid, 4, false);
			this.vUid = (System.Collections.Generic.List<long>)_is.Read(vUid, 5, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.iId, "iId");
			d.Display(this.iTId, "iTId");
			d.Display(this.sName, "sName");
			d.Display(this.iLibType, "iLibType");
			d.Display(this.iGid, "iGid");
			d.Display(this.vUid, "vUid");
		}
		#endregion
	}
	/// <summary>
	/// Schedule entry with fourteen fields at tags 0 through 13. tSchedule and tProfile are nested
	/// structs, and the rest are ints, one long and two strings.
	/// </summary>
	public sealed class MatchListScheduleInfo : Wup.Jce.JceStruct
	{

		#region ajce-gen
		private int _iId;
		public int iId
		{
			get { return _iId; }
			set { _iId = value; }
		}

		private int _iMid;
		public int iMid
		{
			get { return _iMid; }
			set { _iMid = value; }
		}

		private string _sName = "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}

		private int _iScheduleId;
		public int iScheduleId
		{
			get { return _iScheduleId; }
			set { _iScheduleId = value; }
		}
		/// <summary>
		/// tSchedule and tProfile have no initializers, so both are null on a new entry until they
		/// are assigned or decoded.
		/// </summary>
		public MatchScheduleInfo tSchedule {get;set;}
		public LiveBase.ProfileInfoCommon tProfile {get;set;}
		private int _iIsGaming;
		public int iIsGaming
		{
			get { return _iIsGaming; }
			set { _iIsGaming = value; }
		}

		private int _iWeight;
		public int iWeight
		{
			get { return _iWeight; }
			set { _iWeight = value; }
		}

		private int _iSource;
		public int iSource
		{
			get { return _iSource; }
			set { _iSource = value; }
		}

		/// <summary>
		/// lCustomizeMid is the only long in this struct, so it goes through the long overloads of
		/// Write and Read at tag 9.
		/// </summary>
		private long _lCustomizeMid;
		public long lCustomizeMid
		{
			get { return _lCustomizeMid; }
			set { _lCustomizeMid = value; }
		}

		private int _iLiveStatus;
		public int iLiveStatus
		{
			get { return _iLiveStatus; }
			set { _iLiveStatus = value; }
		}

		private string _sMatchStatus = "";
		public string sMatchStatus
		{
			get { return _sMatchStatus; }
			set { _sMatchStatus = value; }
		}

		/// <summary>
		/// iSortWeight is the only field in this file with a default other than 0 or "". A new
		/// entry decoded from input without tag 12 keeps 1, while input that carries tag 12 with
		/// the value 0 leaves it at 0.
		/// </summary>
		private int _iSortWeight = 1;
		public int iSortWeight
		{
			get { return _iSortWeight; }
			set { _iSortWeight = value; }
		}

		private int _iIsCurSchedule;
		public int iIsCurSchedule
		{
			get { return _iIsCurSchedule; }
			set { _iIsCurSchedule = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.iMid, 1);
			_os.Write(this.sName, 2, true);
			_os.Write(this.iScheduleId, 3);
			_os.Write(this.tSchedule, 4);
			_os.Write(this.tProfile, 5);
			_os.Write(this.iIsGaming, 6);
			_os.Write(this.iWeight, 7);
			_os.Write(this.iSource, 8);
			_os.Write(this.lCustomizeMid, 9);
			_os.Write(this.iLiveStatus, 10);
			_os.Write(this.sMatchStatus, 11, true);
			_os.Write(this.iSortWeight, 12);
			_os.Write(this.iIsCurSchedule, 13);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iId = _is.Read(iId, 0, false);
			this.iMid = _is.Read(iMid, 1, false);
			this.sName = _is.Read(sName, 2, false);
			this.iScheduleId = _is.Read(iScheduleId, 3, false);
			// The nested MatchScheduleInfo is read at tag 4 and cast back, so its whole subtree of
			// teams and video lists is decoded here.
			this.tSchedule = (MatchScheduleInfo)_is.Read(tSchedule, 4, false);
			this.tProfile = (LiveBase.ProfileInfoCommon)_is.Read(tProfile, 5, false);
			this.iIsGaming = _is.Read(iIsGaming, 6, false);
			this.iWeight = _is.Read(iWeight, 7, false);
			this.iSource = _is.Read(iSource, 8, false);
			this.lCustomizeMid = _is.Read(lCustomizeMid, 9, false);
			this.iLiveStatus = _is.Read(iLiveStatus, 10, false);
			this.sMatchStatus = _is.Read(sMatchStatus, 11, false);
			// Reading into an object that already holds data keeps the old value for any missing
			// tag, not the initializer. For example, an entry with iSortWeight 5 decoded from
			// input without tag 12 still has 5.
			this.iSortWeight = _is.Read(iSortWeight, 12, false);
			this.iIsCurSchedule = _is.Read(iIsCurSchedule, 13, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.iId, "iId");
			d.Display(this.iMid, "iMid");
			d.Display(this.sName, "sName");
			d.Display(this.iScheduleId, "iScheduleId");
			d.Display(this.tSchedule, "tSchedule");
			d.Display(this.tProfile, "tProfile");
			d.Display(this.iIsGaming, "iIsGaming");
			d.Display(this.iWeight, "iWeight");
			d.Display(this.iSource, "iSource");
			d.Display(this.lCustomizeMid, "lCustomizeMid");
			d.Display(this.iLiveStatus, "iLiveStatus");
			d.Display(this.sMatchStatus, "sMatchStatus");
			d.Display(this.iSortWeight, "iSortWeight");
			d.Display(this.iIsCurSchedule, "iIsCurSchedule");
		}
		#endregion
	}
	/// <summary>
	/// Match detail reached through MatchListScheduleInfo.tSchedule. It carries its own team list
	/// in vTeam and two video lists: plain strings at tag 12 and MatchVideoInfo records at tag 13.
	/// </summary>
	public sealed class MatchScheduleInfo : Wup.Jce.JceStruct
	{

		#region ajce-gen
		private int _iId;
		public int iId
		{
			get { return _iId; }
			set { _iId = value; }
		}

		private int _iMid;
		public int iMid
		{
			get { return _iMid; }
			set { _iMid = value; }
		}

		private string _sTitle = "";
		public string sTitle
		{
			get { return _sTitle; }
			set { _sTitle = value; }
		}

		/// <summary>
		/// iTeamNum and vTeam are stored separately, and nothing here keeps the count equal to the
		/// list length.
		/// </summary>
		private int _iTeamNum;
		public int iTeamNum
		{
			get { return _iTeamNum; }
			set { _iTeamNum = value; }
		}
		public System.Collections.Generic.List<MatchScheduleTeamInfo> vTeam {get;set;}
		private int _iStage;
		public int iStage
		{
			get { return _iStage; }
			set { _iStage = value; }
		}

		private string _sBattleForm = "";
		public string sBattleForm
		{
			get { return _sBattleForm; }
			set { _sBattleForm = value; }
		}

		private int _iIdx;
		public int iIdx
		{
			get { return _iIdx; }
			set { _iIdx = value; }
		}

		private int _iProgramId;
		public int iProgramId
		{
			get { return _iProgramId; }
			set { _iProgramId = value; }
		}

		/// <summary>
		/// iStartTime and iEndTime are plain ints with no check that the end comes after the start.
		/// </summary>
		private int _iStartTime;
		public int iStartTime
		{
			get { return _iStartTime; }
			set { _iStartTime = value; }
		}

		private int _iEndTime;
		public int iEndTime
		{
			get { return _iEndTime; }
			set { _iEndTime = value; }
		}

		private string _sUrlNews = "";
		public string sUrlNews
		{
			get { return _sUrlNews; }
			set { _sUrlNews = value; }
		}
		public System.Collections.Generic.List<string> vUrlVideo {get;set;}
		public System.Collections.Generic.List<MatchVideoInfo> vVideo {get;set;}
		/// <summary>
		/// Three strings (tags 2, 6 and 11) and three lists (tags 4, 12 and 13) are interleaved
		/// with the ints. Every value goes out in strictly ascending tag order.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.iMid, 1);
			_os.Write(this.sTitle, 2, true);
			_os.Write(this.iTeamNum, 3);
			_os.Write(this.vTeam, 4);
			_os.Write(this.iStage, 5);
			_os.Write(this.sBattleForm, 6, true);
			_os.Write(this.iIdx, 7);
			_os.Write(this.iProgramId, 8);
			_os.Write(this.iStartTime, 9);
			_os.Write(this.iEndTime, 10);
			_os.Write(this.sUrlNews, 11, true);
			_os.Write(this.vUrlVideo, 12);
			_os.Write(this.vVideo, 13);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iId = _is.Read(iId, 0, false);
			this.iMid = _is.Read(iMid, 1, false);
			this.sTitle = _is.Read(sTitle, 2, false);
			this.iTeamNum = _is.Read(iTeamNum, 3, false);
			this.vTeam = (System.Collections.Generic.List<MatchScheduleTeamInfo>)_is.Read(vTeam, 4, false);
			this.iStage = _is.Read(iStage, 5, false);
			this.sBattleForm = _is.Read(sBattleForm, 6, false);
			this.iIdx = _is.Read(iIdx, 7, false);
			this.iProgramId = _is.Read(iProgramId, 8, false);
			this.iStartTime = _is.Read(iStartTime, 9, false);
			this.iEndTime = _is.Read(iEndTime, 10, false);
			this.sUrlNews = _is.Read(sUrlNews, 11, false);
			this.vUrlVideo = (System.Collections.Generic.List<string>)_is.Read(vUrlVideo, 12, false);
			this.vVideo = (System.Collections.Generic.List<MatchVideoInfo>)_is.Read(vVideo, 13, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.iId, "iId");
			d.Display(this.iMid, "iMid");
			d.Display(this.sTitle, "sTitle");
			d.Display(this.iTeamNum, "iTeamNum");
			d.Display(this.vTeam, "vTeam");
			d.Display(this.iStage, "iStage");
			d.Display(this.sBattleForm, "sBattleForm");
			d.Display(this.iIdx, "iIdx");
			d.Display(this.iProgramId, "iProgramId");
			d.Display(this.iStartTime, "iStartTime");
			d.Display(this.iEndTime, "iEndTime");
			d.Display(this.sUrlNews, "sUrlNews");
			d.Display(this.vUrlVideo, "vUrlVideo");
			d.Display(this.vVideo, "vVideo");
		}
		#endregion
	}
	/// <summary>
	/// Team record within a schedule. It links iScheduleId and iTeamId to a full MatchTeamInfo at
	/// tag 2 and adds per-match scalar fields at tags 3 to 6.
	/// </summary>
	public sealed class MatchScheduleTeamInfo : Wup.Jce.JceStruct
	{

		#region ajce-gen
		private int _iScheduleId;
		public int iScheduleId
		{
			get { return _iScheduleId; }
			set { _iScheduleId = value; }
		}

		private int _iTeamId;
		public int iTeamId
		{
			get { return _iTeamId; }
			set { _iTeamId = value; }
		}
		public MatchTeamInfo tTeam {get;set;}
		private int _iIdx;
		public int iIdx
		{
			get { return _iIdx; }
			set { _iIdx = value; }
		}

		private int _iScore;
		public int iScore
		{
			get { return _iScore; }
			set { _iScore = value; }
		}

		private int _iKillScore;
		public int iKillScore
		{
			get { return _iKillScore; }
			set { _iKillScore = value; }
		}

		private int _iWinTime;
		public int iWinTime
		{
			get { return _iWinTime; }
			set { _iWinTime = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iScheduleId, 0);
			_os.Write(this.iTeamId, 1);
			// tTeam is a nested struct, so its own fields are encoded as part of this record's
			// encoding.
			_os.Write(this.tTeam, 2);
			_os.Write(this.iIdx, 3);
			_os.Write(this.iScore, 4);
			_os.Write(this.iKillScore, 5);
			_os.Write(this.iWinTime, 6);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iScheduleId = _is.Read(iScheduleId, 0, false);
			this.iTeamId = _is.Read(iTeamId, 1, false);
			this.tTeam = (MatchTeamInfo)_is.Read(tTeam, 2, false);
			this.iIdx = _is.Read(iIdx, 3, false);
			this.iScore = _is.Read(iScore, 4, false);
			this.iKillScore = _is.Read(iKillScore, 5, false);
			this.iWinTime = _is.Read(iWinTime, 6, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.iScheduleId, "iScheduleId");
			d.Display(this.iTeamId, "iTeamId");
			d.Display(this.tTeam, "tTeam");
			d.Display(this.iIdx, "iIdx");
			d.Display(this.iScore, "iScore");
			d.Display(this.iKillScore, "iKillScore");
			d.Display(this.iWinTime, "iWinTime");
		}
		#endregion
	}
	/// <summary>
	/// Leaf of the schedule tree, holding one int id and four strings with no nested structs or
	/// lists, so encoding stops descending here.
	/// </summary>
	public sealed class MatchTeamInfo : Wup.Jce.JceStruct
	{

		#region ajce-gen
		private int _iId;
		public int iId
		{
			get { return _iId; }
			set { _iId = value; }
		}

		private string _sName = "";
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}

		private string _sAvatar = "";
		public string sAvatar
		{
			get { return _sAvatar; }
			set { _sAvatar = value; }
		}

		private string _sIntroduce = "";
		public string sIntroduce
		{
			get { return _sIntroduce; }
			set { _sIntroduce = value; }
		}

		private string _sUrlVideo = "";
		public string sUrlVideo
		{
			get { return _sUrlVideo; }
			set { _sUrlVideo = value; }
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.sName, 1, true);
			_os.Write(this.sAvatar, 2, true);
			_os.Write(this.sIntroduce, 3, true);
			_os.Write(this.sUrlVideo, 4, true);
		}
		/// <summary>
		/// All four strings start as "", so on a new object any string tag missing from the input
		/// leaves that string empty rather than null.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iId = _is.Read(iId, 0, false);
			this.sName = _is.Read(sName, 1, false);
			this.sAvatar = _is.Read(sAvatar, 2, false);
			this.sIntroduce = _is.Read(sIntroduce, 3, false);
			this.sUrlVideo = _is.Read(sUrlVideo, 4, false);
		}
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
			d.Display(this.iId, "iId");
			d.Display(this.sName, "sName");
			d.Display(this.sAvatar, "sAvatar");
			d.Display(this.sIntroduce, "sIntroduce");
			d.Display(this.sUrlVideo, "sUrlVideo");
		}
		#endregion
	}
}
