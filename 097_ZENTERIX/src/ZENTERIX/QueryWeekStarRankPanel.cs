/*
 * Defines the request and response messages for a weekly star ranking panel as JCE structs, each
 * of which serializes itself field by field under numeric tags. A request carries a user, a pid
 * and a rank type. The response holds a return code and rank type, champion entries, per-gift rank
 * lists, presenter info, a rule URL and a score mode, and these are built from the smaller structs
 * further down. Every struct keeps the same contract: WriteTo emits each field with its tag,
 * ReadFrom reads the same tags back, and Display prints the fields by name. The tag numbers, not
 * the order of properties in the class, are what must agree with the peer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Request message with tUserId under tag 0, lPid under tag 1 and iRankType under tag 2.
	/// </summary>
	public sealed class QueryWeekStarRankPanelReq : Wup.Jce.JceStruct
	{
		
		/// <summary>
		/// This auto-property has no initializer, so it is null until it is assigned or read, while
		/// the scalar fields below start at zero.
		/// </summary>
		public UserId tUserId { get; set; }

		private Int64 _lPid = 0L;

		public Int64 lPid { get { return this._lPid; } set { this._lPid = value; } }

		private Int32 _iRankType = 0;

		public Int32 iRankType { get { return this._iRankType; } set { this._iRankType = value; } }

		/// <summary>
		/// Each tag here must equal the tag used in ReadFrom and by the other side. If one is
		/// changed, only that field stops matching, and the peer sees it as absent rather than as
		/// an error.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
            _os.Write(this.tUserId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.iRankType, 2);
        }

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
            // Each Read passes in the current value with required set to false, so a tag missing
            // from the stream leaves the field as it was instead of failing. Struct reads come
            // back as object, so they need the cast.
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iRankType = _is.Read(this.iRankType, 2, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
            // The displayer wraps the caller's StringBuilder at the given indent level, and each
            // Display call below appends one labelled field.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iRankType, "iRankType");
        }
	}

	/// <summary>
	/// Response message whose seven fields are written under tags 0 through 6, in ascending order.
	/// </summary>
	public sealed class QueryWeekStarRankPanelRsp : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Return code decoded from tag 0; nothing in this code interprets its values.
		/// </summary>
		private Int32 _iRetCode = 0;

		public Int32 iRetCode { get { return this._iRetCode; } set { this._iRetCode = value; } }

		private Int32 _iRankType = 0;

		public Int32 iRankType { get { return this._iRankType; } set { this._iRankType = value; } }
		
		/// <summary>
		/// The two lists and tPresenterInfo are auto-properties with no initializer, so they start
		/// null, unlike the string fields below, which start as "".
		/// </summary>
		public List<WSChampionInfo> vChampionList { get; set; }
		
		public List<WSRankList> vRankList { get; set; }
		
		public WSPresenterInfo tPresenterInfo { get; set; }

		private String _sRuleDescUrl = "";

		public String sRuleDescUrl { get { return this._sRuleDescUrl; } set { this._sRuleDescUrl = value; } }

		private Int32 _iRankScoreMode = 0;

		public Int32 iRankScoreMode { get { return this._iRankScoreMode; } set { this._iRankScoreMode = value; } }

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
            _os.Write(this.iRetCode, 0);
            _os.Write(this.iRankType, 1);
            // A list is written as one tagged value, and its elements use each element struct's
            // own WriteTo.
            _os.Write(this.vChampionList, 2);
            _os.Write(this.vRankList, 3);
            _os.Write(this.tPresenterInfo, 4);
            _os.Write(this.sRuleDescUrl, 5);
            _os.Write(this.iRankScoreMode, 6);
        }

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
            this.iRetCode = _is.Read(this.iRetCode, 0, false);
            this.iRankType = _is.Read(this.iRankType, 1, false);
            // The object returned by Read is cast to the declared type, so the peer must encode
            // the same shape under this tag or the cast fails at run time.
            this.vChampionList = (List<WSChampionInfo>)_is.Read(this.vChampionList, 2, false);
            this.vRankList = (List<WSRankList>)_is.Read(this.vRankList, 3, false);
            this.tPresenterInfo = (WSPresenterInfo)_is.Read(this.tPresenterInfo, 4, false);
            this.sRuleDescUrl = _is.Read(this.sRuleDescUrl, 5, false);
            this.iRankScoreMode = _is.Read(this.iRankScoreMode, 6, false);
        }

		/// <summary>
		/// Display follows the WriteTo order, so the printed fields line up with the wire layout.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRetCode, "iRetCode");
            _ds.Display(this.iRankType, "iRankType");
            _ds.Display(this.vChampionList, "vChampionList");
            _ds.Display(this.vRankList, "vRankList");
            _ds.Display(this.tPresenterInfo, "tPresenterInfo");
            _ds.Display(this.sRuleDescUrl, "sRuleDescUrl");
            _ds.Display(this.iRankScoreMode, "iRankScoreMode");
        }
	}
	
	/// <summary>
	/// Pairs one gift description (tag 0) with one star entry (tag 1), and vChampionList holds one
	/// of these per champion.
	/// </summary>
	public sealed class WSChampionInfo : Wup.Jce.JceStruct
	{
		
		public WSGiftInfo tGiftInfo { get; set; }
		
		public WSStarInfo tStarInfo { get; set; }

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
            _os.Write(this.tGiftInfo, 0);
            _os.Write(this.tStarInfo, 1);
        }

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
            this.tGiftInfo = (WSGiftInfo)_is.Read(this.tGiftInfo, 0, false);
            this.tStarInfo = (WSStarInfo)_is.Read(this.tStarInfo, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tGiftInfo, "tGiftInfo");
            _ds.Display(this.tStarInfo, "tStarInfo");
        }
	}

	/// <summary>
	/// Gift description that is shared by champion entries and rank lists. It has three integers
	/// under tags 0 to 2 and two strings under tags 3 and 4, and both strings start as "" rather
	/// than null.
	/// </summary>
	public sealed class WSGiftInfo : Wup.Jce.JceStruct
	{
		private Int32 _iGiftType = 0;

		public Int32 iGiftType { get { return this._iGiftType; } set { this._iGiftType = value; } }

		private Int32 _iStarType = 0;

		public Int32 iStarType { get { return this._iStarType; } set { this._iStarType = value; } }

		private Int32 _iSpecialReward = 0;

		public Int32 iSpecialReward { get { return this._iSpecialReward; } set { this._iSpecialReward = value; } }

		private String _sImageUrl = "";

		public String sImageUrl { get { return this._sImageUrl; } set { this._sImageUrl = value; } }

		private String _sJumpUrl = "";

		public String sJumpUrl { get { return this._sJumpUrl; } set { this._sJumpUrl = value; } }

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
            // The integers are written before the strings. The reader matches fields by tag, so
            // that order only matters for keeping the stream layout stable.
            _os.Write(this.iGiftType, 0);
            _os.Write(this.iStarType, 1);
            _os.Write(this.iSpecialReward, 2);
            _os.Write(this.sImageUrl, 3);
            _os.Write(this.sJumpUrl, 4);
        }

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
            this.iGiftType = _is.Read(this.iGiftType, 0, false);
            this.iStarType = _is.Read(this.iStarType, 1, false);
            this.iSpecialReward = _is.Read(this.iSpecialReward, 2, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 3, false);
            this.sJumpUrl = _is.Read(this.sJumpUrl, 4, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iGiftType, "iGiftType");
            _ds.Display(this.iStarType, "iStarType");
            _ds.Display(this.iSpecialReward, "iSpecialReward");
            _ds.Display(this.sImageUrl, "sImageUrl");
            _ds.Display(this.sJumpUrl, "sJumpUrl");
        }
	}

	/// <summary>
	/// Presenter details made of a 64-bit pid, nick and avatar URL, plus a map from an integer key
	/// to a WSRankInfo.
	/// </summary>
	public sealed class WSPresenterInfo : Wup.Jce.JceStruct
	{
		private Int64 _lPid = 0L;

		public Int64 lPid { get { return this._lPid; } set { this._lPid = value; } }

		private String _sNick = "";

		public String sNick { get { return this._sNick; } set { this._sNick = value; } }

		private String _sAvatarUrl = "";

		public String sAvatarUrl { get { return this._sAvatarUrl; } set { this._sAvatarUrl = value; } }
		
		/// <summary>
		/// The map has no initializer and stays null until it is read or assigned. Its keys are
		/// Int32 values whose meaning this code does not define.
		/// </summary>
		public Dictionary<Int32, WSRankInfo> mGiftType2RankInfo { get; set; }

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
            _os.Write(this.lPid, 0);
            _os.Write(this.sNick, 1);
            _os.Write(this.sAvatarUrl, 2);
            _os.Write(this.mGiftType2RankInfo, 3);
        }

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
            this.lPid = _is.Read(this.lPid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
            // The map comes back from Read as object and is cast to the declared key and value
            // types, which must match what the peer sent under tag 3.
            this.mGiftType2RankInfo = (Dictionary<Int32, WSRankInfo>)_is.Read(this.mGiftType2RankInfo, 3, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.mGiftType2RankInfo, "mGiftType2RankInfo");
        }
	}

	/// <summary>
	/// A rank position (Int32, tag 0) paired with a count (Int64, tag 1). Because lNumber is
	/// 64-bit, counts beyond the Int32 range fit without overflow.
	/// </summary>
	public sealed class WSRankInfo : Wup.Jce.JceStruct
	{
		private Int32 _iRank = 0;

		public Int32 iRank { get { return this._iRank; } set { this._iRank = value; } }

		private Int64 _lNumber = 0L;

		public Int64 lNumber { get { return this._lNumber; } set { this._lNumber = value; } }

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
            _os.Write(this.iRank, 0);
            _os.Write(this.lNumber, 1);
        }

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
            this.iRank = _is.Read(this.iRank, 0, false);
            this.lNumber = _is.Read(this.lNumber, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRank, "iRank");
            _ds.Display(this.lNumber, "lNumber");
        }
	}

	/// <summary>
	/// One rank list for a gift: the gift header under tag 0 and its ordered star entries under tag
	/// 1. vRankList in the response holds one of these per gift.
	/// </summary>
	public sealed class WSRankList : Wup.Jce.JceStruct
	{
		
		public WSGiftInfo tGiftInfo { get; set; }
		
		/// <summary>
		/// The list order as received is kept, and this struct does no sorting by lNumber.
		/// </summary>
		public List<WSStarInfo> vRankInfo { get; set; }

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
            _os.Write(this.tGiftInfo, 0);
            _os.Write(this.vRankInfo, 1);
        }

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
            this.tGiftInfo = (WSGiftInfo)_is.Read(this.tGiftInfo, 0, false);
            this.vRankInfo = (List<WSStarInfo>)_is.Read(this.vRankInfo, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tGiftInfo, "tGiftInfo");
            _ds.Display(this.vRankInfo, "vRankInfo");
        }
	}

	/// <summary>
	/// Star entry that is reused by champion entries and rank lists. Unlike the other structs here,
	/// its tags run from 1 to 6, so no field uses tag 0.
	/// </summary>
	public sealed class WSStarInfo : Wup.Jce.JceStruct
	{
		private Int64 _lPid = 0L;

		public Int64 lPid { get { return this._lPid; } set { this._lPid = value; } }

		private Int64 _lNumber = 0L;

		public Int64 lNumber { get { return this._lNumber; } set { this._lNumber = value; } }

		private String _sNick = "";

		public String sNick { get { return this._sNick; } set { this._sNick = value; } }

		private String _sAvatarUrl = "";

		public String sAvatarUrl { get { return this._sAvatarUrl; } set { this._sAvatarUrl = value; } }
		
		/// <summary>
		/// A string-to-string map that starts null, and the wire format carries it as a single
		/// value under tag 5.
		/// </summary>
		public Dictionary<String, String> sExtraInfo { get; set; }

		private Int32 _iRoomId = 0;

		public Int32 iRoomId { get { return this._iRoomId; } set { this._iRoomId = value; } }

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
            // Tags start at 1 here, so WriteTo and ReadFrom must keep this offset for the peer to
            // read lPid, lNumber and the rest correctly.
            _os.Write(this.lPid, 1);
            _os.Write(this.lNumber, 2);
            _os.Write(this.sNick, 3);
            _os.Write(this.sAvatarUrl, 4);
            _os.Write(this.sExtraInfo, 5);
            _os.Write(this.iRoomId, 6);
        }

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
            // These reads mirror WriteTo tag for tag. Any field missing from the stream keeps its
            // current value, which is 0 or "" on a fresh instance.
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lNumber = _is.Read(this.lNumber, 2, false);
            this.sNick = _is.Read(this.sNick, 3, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 4, false);
            this.sExtraInfo = (Dictionary<String, String>)_is.Read(this.sExtraInfo, 5, false);
            this.iRoomId = _is.Read(this.iRoomId, 6, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
            // Labels match the property names, which makes the output easy to compare against a
            // serialized message when debugging.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lNumber, "lNumber");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.sExtraInfo, "sExtraInfo");
            _ds.Display(this.iRoomId, "iRoomId");
        }
	}
}
