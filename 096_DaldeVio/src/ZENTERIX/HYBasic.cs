/*
 * Defines the request and response messages for game categories, subscriber uid lists, keyword
 * association, black/white lists, CDN tokens and guild presenter pages, each serialized through
 * the Jce stream types. Every class follows the same pattern: WriteTo emits each field under a
 * fixed numeric tag, ReadFrom reads the same tags back into the properties, and Display prints
 * each field with its name into a StringBuilder at the given indent level. The tag numbers are the
 * contract with the other side, so WriteTo and ReadFrom of a class must keep the same field-to-tag
 * pairing. The classes share no state and need no call order beyond setting properties before
 * WriteTo.
 */
using ZENTERIX;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// Request carrying a user id and an md5 string; the string starts as empty rather than null,
    /// so the required write below has a value on a freshly built instance.
    /// </summary>
    public sealed class GetAllCategoryGameReq : JceStruct
	{
		private string _sMd5 = "";
		public UserId tId { get; set; }
		public string sMd5
		{
			get => _sMd5;
			set => _sMd5 = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The cast to JceStruct picks the struct overload of Write for the user id under tag
			// 0.
			_os.Write((JceStruct)tId, 0);
			// The string is written as required, while ReadFrom reads tag 1 as optional, so
			// reading tolerates a stream without it.
			_os.Write(sMd5, 1, required: true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The current property value is handed to Read and the result is assigned back, so the
			// same call serves for both the type and the field being filled.
			tId = (UserId)_is.Read(tId, 0, required: false);
			sMd5 = _is.Read(sMd5, 1, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(tId, "tId");
			jceDisplayer.Display(sMd5, "sMd5");
		}
	}
    /// <summary>
    /// Response pairing a category list under tag 0 with a struct under tag 1.
    /// </summary>
    public sealed class GetAllCategoryGameV2Rsp : JceStruct
    {
        public List<CategoryInfoV2> vCategory { get; set; }
        public AllFixedGameInfo tAllInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Casting the list to object routes it to the general Write overload used for
            // collections.
            _os.Write((object)vCategory, 0);
            _os.Write((JceStruct)tAllInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The result of Read comes back untyped and is cast to the concrete list type, so the
            // property type and the stored tag type must match.
            vCategory = (List<CategoryInfoV2>)_is.Read(vCategory, 0, required: false);
            tAllInfo = (AllFixedGameInfo)_is.Read(tAllInfo, 1, required: false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(vCategory, "vCategory");
            jceDisplayer.Display(tAllInfo, "tAllInfo");
        }
    }
    /// <summary>
    /// Request for the subscriber uid list of one user; the long uid sits at tag 1 after the user
    /// id struct.
    /// </summary>
    public sealed class GetAllSubscribeToUidListReq : JceStruct
	{
		private long _lUid;

		public UserId tId { get; set; }

		public long lUid
		{
			get => _lUid;
			set => _lUid = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)tId, 0);
			// Written without a required flag, unlike the string fields in this file.
			_os.Write(lUid, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, required: false);
			lUid = _is.Read(lUid, 1, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(tId, "tId");
			jceDisplayer.Display(lUid, "lUid");
		}
	}
	/// <summary>
	/// Response with a message string under tag 0 and a list of long uids under tag 1.
	/// </summary>
	public sealed class GetAllSubscribeToUidListRsp : JceStruct
	{
		private string _sMessage = "";

		public string sMessage
		{
			get => _sMessage;
			set => _sMessage = value;
		}

		public List<long> vAllUid { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// The message field starts as empty, which keeps this required write supplied with a
			// string even when the caller never sets it.
			_os.Write(sMessage, 0, required: true);
			_os.Write((object)vAllUid, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sMessage = _is.Read(sMessage, 0, required: false);
			vAllUid = (List<long>)_is.Read(vAllUid, 1, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(sMessage, "sMessage");
			jceDisplayer.Display(vAllUid, "vAllUid");
		}
	}
	/// <summary>
	/// Request holding a single keyword under tag 0; it is the only field, so the stream for this
	/// message is that one tagged string.
	/// </summary>
	public sealed class GetAssociateKeyWordReq : JceStruct
	{
		private string _sKeyWord = "";

		public string sKeyWord
		{
			get => _sKeyWord;
			set => _sKeyWord = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Required on write, optional on read, matching the other string fields here.
			_os.Write(sKeyWord, 0, required: true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sKeyWord = _is.Read(sKeyWord, 0, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(sKeyWord, "sKeyWord");
		}
	}
	/// <summary>
	/// Response offering the associated words twice: as plain strings under tag 0 and as
	/// AssociateWord entries under tag 1.
	/// </summary>
	public sealed class GetAssociateKeyWordRsp : JceStruct
	{
		public List<string> vAssociateWords { get; set; }
		public List<AssociateWord> vAssociateWordWithType { get; set; }		  //详情见AssociateWord

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)vAssociateWords, 0);
			_os.Write((object)vAssociateWordWithType, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			vAssociateWords = (List<string>)_is.Read(vAssociateWords, 0, required: false);
			vAssociateWordWithType = (List<AssociateWord>)_is.Read(vAssociateWordWithType, 1, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(vAssociateWords, "vAssociateWords");
			jceDisplayer.Display(vAssociateWordWithType, "vAssociateWordWithType");
		}
	}
	/// <summary>
	/// Request for black/white list data for a user, naming the slot codes as a string list under
	/// tag 1.
	/// </summary>
	public sealed class GetBlackWhiteListReq : JceStruct
    {
        public UserId tId { get; set; }
        public List<string> vSlotCode { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write((object)vSlotCode, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Passes false positionally where the other classes name the required argument; the
            // meaning is the same.
            tId = (UserId)_is.Read(tId, 0, false);
            vSlotCode = (List<string>)_is.Read(vSlotCode, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(tId, "tId");
            jceDisplayer.Display(vSlotCode, "vSlotCode");
        }
    }
    /// <summary>
    /// Response with a message and a map from string keys to lists of BlackWhiteListDetail.
    /// </summary>
    public sealed class GetBlackWhiteListRsp : JceStruct
    {
		private string _sMessage = "";

		public string sMessage
		{
			get => _sMessage;
			set => _sMessage = value;
		}

		public Dictionary<string, List<BlackWhiteListDetail>> mpDetail { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMessage, 0, required: true);
			// The map is cast to the non-generic IDictionary to reach the map overload of Write.
			_os.Write((System.Collections.IDictionary)mpDetail, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sMessage = _is.Read(sMessage, 0, required: false);
			// The map read back is cast to the exact nested generic type, so both the key type and
			// the list element type have to line up with the property.
			mpDetail = (Dictionary<string, List<BlackWhiteListDetail>>)_is.Read(mpDetail, 1, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(sMessage, "sMessage");
			jceDisplayer.Display(mpDetail, "mpDetail");
		}
	}
	/// <summary>
	/// CDN token request; of its five fields only the two strings are written as required, and the
	/// app id starts at a nonzero default.
	/// </summary>
	public sealed class GetCdnTokenExReq : JceStruct
	{
		private string _sFlvUrl = "";

		private string _sStreamName = "";

		private int _iLoopTime;

		/// <summary>
		/// This initial value is what WriteTo sends under tag 4 unless the caller sets iAppId.
		/// </summary>
		private int _iAppId = 66;

		public string sFlvUrl
		{
			get => _sFlvUrl;
			set => _sFlvUrl = value;
		}

		public string sStreamName
		{
			get => _sStreamName;
			set => _sStreamName = value;
		}

		public int iLoopTime
		{
			get => _iLoopTime;
			set => _iLoopTime = value;
		}

		public UserId tId { get; set; }

		public int iAppId
		{
			get => _iAppId;
			set => _iAppId = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sFlvUrl, 0, required: true);
			_os.Write(sStreamName, 1, required: true);
			// Tags 2 to 4 follow the required strings; keeping them ascending matches the order
			// ReadFrom uses.
			_os.Write(iLoopTime, 2);
			_os.Write((JceStruct)tId, 3);
			_os.Write(iAppId, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sFlvUrl = _is.Read(sFlvUrl, 0, required: false);
			sStreamName = _is.Read(sStreamName, 1, required: false);
			iLoopTime = _is.Read(iLoopTime, 2, required: false);
			// The user id struct takes tag 3 here, unlike most requests in this file where it is
			// tag 0.
			tId = (UserId)_is.Read(tId, 3, required: false);
			iAppId = _is.Read(iAppId, 4, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(sFlvUrl, "sFlvUrl");
			jceDisplayer.Display(sStreamName, "sStreamName");
			jceDisplayer.Display(iLoopTime, "iLoopTime");
			jceDisplayer.Display(tId, "tId");
			jceDisplayer.Display(iAppId, "iAppId");
		}
	}
	/// <summary>
	/// Response returning a token string under tag 0 and an integer expiry under tag 1.
	/// </summary>
	public sealed class GetCdnTokenExRsp : JceStruct
	{
		private string _sFlvToken = "";

		private int _iExpireTime;

		public string sFlvToken
		{
			get => _sFlvToken;
			set => _sFlvToken = value;
		}

		public int iExpireTime
		{
			get => _iExpireTime;
			set => _iExpireTime = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sFlvToken, 0, required: true);
			_os.Write(iExpireTime, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sFlvToken = _is.Read(sFlvToken, 0, required: false);
			iExpireTime = _is.Read(iExpireTime, 1, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(sFlvToken, "sFlvToken");
			jceDisplayer.Display(iExpireTime, "iExpireTime");
		}
	}
	/// <summary>
	/// Paged request for a guild's presenters: user id at tag 0, guild id at tag 1 and the page
	/// number at tag 2.
	/// </summary>
	public sealed class GetGuildPresenterPageInfoReq : JceStruct
	{
		private long _lGuildId;

		private int _iPage;

		public UserId tId { get; set; }

		public long lGuildId
		{
			get => _lGuildId;
			set => _lGuildId = value;
		}

		public int iPage
		{
			get => _iPage;
			set => _iPage = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)tId, 0);
			_os.Write(lGuildId, 1);
			_os.Write(iPage, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, required: false);
			lGuildId = _is.Read(lGuildId, 1, required: false);
			iPage = _is.Read(iPage, 2, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(tId, "tId");
			jceDisplayer.Display(lGuildId, "lGuildId");
			jceDisplayer.Display(iPage, "iPage");
		}
	}
	/// <summary>
	/// Paged response: the presenter list for the page under tag 0, followed by the total count and
	/// the page size as integers.
	/// </summary>
	public sealed class GetGuildPresenterPageInfoRsp : JceStruct
	{
		private int _iTotalNum;

		private int _iPageSize;

		public List<SSPresenterInfo> vPresenterInfo { get; set; }

		public int iTotalNum
		{
			get => _iTotalNum;
			set => _iTotalNum = value;
		}

		public int iPageSize
		{
			get => _iPageSize;
			set => _iPageSize = value;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The list is written first, so tag 0 carries the page contents and the two counters
			// follow at tags 1 and 2.
			_os.Write((object)vPresenterInfo, 0);
			_os.Write(iTotalNum, 1);
			_os.Write(iPageSize, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			vPresenterInfo = (List<SSPresenterInfo>)_is.Read(vPresenterInfo, 0, required: false);
			iTotalNum = _is.Read(iTotalNum, 1, required: false);
			iPageSize = _is.Read(iPageSize, 2, required: false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			// Display writes the fields in tag order, so the printed text lines up with the stream
			// layout.
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(vPresenterInfo, "vPresenterInfo");
			jceDisplayer.Display(iTotalNum, "iTotalNum");
			jceDisplayer.Display(iPageSize, "iPageSize");
		}
	}
}
