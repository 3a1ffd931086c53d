/*
 * Defines the request and reply messages for sending a card package item, both built as Jce
 * structures. A caller fills SendCardPackageItemReq through its properties, and WriteTo encodes
 * each field under a fixed numeric tag. The reply is decoded into SendCardPackageItemRsp by
 * ReadFrom, which matches tags rather than positions. Each class keeps its data in private backing
 * fields behind plain get/set properties with no checks. Display writes the same fields into a
 * StringBuilder as readable text. The tag numbers are the wire contract, so WriteTo and ReadFrom
 * in each class must keep identical tags and types, and both ends of the connection must agree on
 * them.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	/// <summary>
	/// The request payload. Every property is a plain pass-through to its backing field with no
	/// validation, so any range or meaning checks on counts, ids or strings happen outside this
	/// class.
	/// </summary>
	public sealed class SendCardPackageItemReq : JceStruct
	{
		public SendCardPackageItemReq()
		{
		}

		/// <summary>
		/// Writes the fields in ascending tag order from 0 to 23. Tag 8 is not used, so the string
		/// fields jump from sPayId at 7 to sSendContent at 9. Giving tag 8 to a new field, or
		/// renumbering an existing one, changes how a peer decodes the message. The trailing false
		/// argument appears only on the string writes.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			// tId is an auto-property with no initializer, so it is null on a fresh instance,
			// while every string field here starts as an empty string.
			_os.Write(this.tId, 0);
			_os.Write(this.lSid, 1);
			_os.Write(this.lSubSid, 2);
			_os.Write(this.iShowFreeitemInfo, 3);
			_os.Write(this.iItemType, 4);
			_os.Write(this.iItemCount, 5);
			_os.Write(this.lPresenterUid, 6);
			_os.Write(this.sPayId, 7, false);
			_os.Write(this.sSendContent, 9, false);
			_os.Write(this.sSenderNick, 10, false);
			_os.Write(this.sPresenterNick, 11, false);
			_os.Write(this.iPayPloy, 12);
			_os.Write(this.iItemCountByGroup, 13);
			_os.Write(this.iItemGroup, 14);
			_os.Write(this.iSuperPupleLevel, 15);
			_os.Write(this.iFromType, 16);
			_os.Write(this.sExpand, 17, false);
			_os.Write(this.sToken, 18, false);
			_os.Write(this.iTemplateType, 19);
			_os.Write(this.sTokencaKey, 20, false);
			_os.Write(this.sPassport, 21, false);
			_os.Write(this.iSenderShortSid, 22);
			_os.Write(this.iPayByFreeItem, 23);
		}

		/// <summary>
		/// Each call passes the field's current value in and marks the tag optional with false.
		/// With Jce's optional read, a tag missing from the stream returns the value passed in, so
		/// that property is left unchanged rather than reset. An instance reused for a second
		/// message can therefore keep values from the first. The tags here mirror WriteTo exactly,
		/// including the unused 8.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			// The generic read takes the existing tId as its template and returns an object, so
			// the result is cast back to UserId.
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.lSid = _is.Read(this.lSid, 1, false);
			this.lSubSid = _is.Read(this.lSubSid, 2, false);
			this.iShowFreeitemInfo = _is.Read(this.iShowFreeitemInfo, 3, false);
			this.iItemType = _is.Read(this.iItemType, 4, false);
			this.iItemCount = _is.Read(this.iItemCount, 5, false);
			this.lPresenterUid = _is.Read(this.lPresenterUid, 6, false);
			this.sPayId = _is.Read(this.sPayId, 7, false);
			this.sSendContent = _is.Read(this.sSendContent, 9, false);
			this.sSenderNick = _is.Read(this.sSenderNick, 10, false);
			this.sPresenterNick = _is.Read(this.sPresenterNick, 11, false);
			this.iPayPloy = _is.Read(this.iPayPloy, 12, false);
			this.iItemCountByGroup = _is.Read(this.iItemCountByGroup, 13, false);
			this.iItemGroup = _is.Read(this.iItemGroup, 14, false);
			this.iSuperPupleLevel = _is.Read(this.iSuperPupleLevel, 15, false);
			this.iFromType = _is.Read(this.iFromType, 16, false);
			this.sExpand = _is.Read(this.sExpand, 17, false);
			this.sToken = _is.Read(this.sToken, 18, false);
			this.iTemplateType = _is.Read(this.iTemplateType, 19, false);
			this.sTokencaKey = _is.Read(this.sTokencaKey, 20, false);
			this.sPassport = _is.Read(this.sPassport, 21, false);
			// iSenderShortSid is declared long despite its i prefix, and the read and write calls
			// follow that declared type.
			this.iSenderShortSid = _is.Read(this.iSenderShortSid, 22, false);
			this.iPayByFreeItem = _is.Read(this.iPayByFreeItem, 23, false);
		}

		/// <summary>
		/// JceDisplayer appends each field's name and value to _os at indentation depth _level, in
		/// the same order as the tags. The output is text for inspection and carries no tag
		/// numbers, so it cannot stand in for WriteTo.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tId, "tId");
			jceDisplayer.Display(this.lSid, "lSid");
			jceDisplayer.Display(this.lSubSid, "lSubSid");
			jceDisplayer.Display(this.iShowFreeitemInfo, "iShowFreeitemInfo");
			jceDisplayer.Display(this.iItemType, "iItemType");
			jceDisplayer.Display(this.iItemCount, "iItemCount");
			jceDisplayer.Display(this.lPresenterUid, "lPresenterUid");
			jceDisplayer.Display(this.sPayId, "sPayId");
			jceDisplayer.Display(this.sSendContent, "sSendContent");
			jceDisplayer.Display(this.sSenderNick, "sSenderNick");
			jceDisplayer.Display(this.sPresenterNick, "sPresenterNick");
			jceDisplayer.Display(this.iPayPloy, "iPayPloy");
			jceDisplayer.Display(this.iItemCountByGroup, "iItemCountByGroup");
			jceDisplayer.Display(this.iItemGroup, "iItemGroup");
			jceDisplayer.Display(this.iSuperPupleLevel, "iSuperPupleLevel");
			jceDisplayer.Display(this.iFromType, "iFromType");
			jceDisplayer.Display(this.sExpand, "sExpand");
			jceDisplayer.Display(this.sToken, "sToken");
			jceDisplayer.Display(this.iTemplateType, "iTemplateType");
			jceDisplayer.Display(this.sTokencaKey, "sTokencaKey");
			jceDisplayer.Display(this.sPassport, "sPassport");
			jceDisplayer.Display(this.iSenderShortSid, "iSenderShortSid");
			jceDisplayer.Display(this.iPayByFreeItem, "iPayByFreeItem");
		}

		public UserId tId { get; set; }

		public long lSid
		{
			get
			{
				return this._lSid;
			}
			set
			{
				this._lSid = value;
			}
		}

		public long lSubSid
		{
			get
			{
				return this._lSubSid;
			}
			set
			{
				this._lSubSid = value;
			}
		}

		public int iShowFreeitemInfo
		{
			get
			{
				return this._iShowFreeitemInfo;
			}
			set
			{
				this._iShowFreeitemInfo = value;
			}
		}

		public int iItemType
		{
			get
			{
				return this._iItemType;
			}
			set
			{
				this._iItemType = value;
			}
		}

		public int iItemCount
		{
			get
			{
				return this._iItemCount;
			}
			set
			{
				this._iItemCount = value;
			}
		}

		public long lPresenterUid
		{
			get
			{
				return this._lPresenterUid;
			}
			set
			{
				this._lPresenterUid = value;
			}
		}

		public string sPayId
		{
			get
			{
				return this._sPayId;
			}
			set
			{
				this._sPayId = value;
			}
		}

		public string sSendContent
		{
			get
			{
				return this._sSendContent;
			}
			set
			{
				this._sSendContent = value;
			}
		}

		public string sSenderNick
		{
			get
			{
				return this._sSenderNick;
			}
			set
			{
				this._sSenderNick = value;
			}
		}

		public string sPresenterNick
		{
			get
			{
				return this._sPresenterNick;
			}
			set
			{
				this._sPresenterNick = value;
			}
		}

		public int iPayPloy
		{
			get
			{
				return this._iPayPloy;
			}
			set
			{
				this._iPayPloy = value;
			}
		}

		public int iItemCountByGroup
		{
			get
			{
				return this._iItemCountByGroup;
			}
			set
			{
				this._iItemCountByGroup = value;
			}
		}

		public int iItemGroup
		{
			get
			{
				return this._iItemGroup;
			}
			set
			{
				this._iItemGroup = value;
			}
		}

		public int iSuperPupleLevel
		{
			get
			{
				return this._iSuperPupleLevel;
			}
			set
			{
				this._iSuperPupleLevel = value;
			}
		}

		public int iFromType
		{
			get
			{
				return this._iFromType;
			}
			set
			{
				this._iFromType = value;
			}
		}

		public string sExpand
		{
			get
			{
				return this._sExpand;
			}
			set
			{
				this._sExpand = value;
			}
		}

		public string sToken
		{
			get
			{
				return this._sToken;
			}
			set
			{
				this._sToken = value;
			}
		}

		public int iTemplateType
		{
			get
			{
				return this._iTemplateType;
			}
			set
			{
				this._iTemplateType = value;
			}
		}

		public string sTokencaKey
		{
			get
			{
				return this._sTokencaKey;
			}
			set
			{
				this._sTokencaKey = value;
			}
		}

		public string sPassport
		{
			get
			{
				return this._sPassport;
			}
			set
			{
				this._sPassport = value;
			}
		}

		public long iSenderShortSid
		{
			get
			{
				return this._iSenderShortSid;
			}
			set
			{
				this._iSenderShortSid = value;
			}
		}

		public int iPayByFreeItem
		{
			get
			{
				return this._iPayByFreeItem;
			}
			set
			{
				this._iPayByFreeItem = value;
			}
		}

		/// <summary>
		/// Numeric backing fields start at zero. A value read back as zero can therefore mean
		/// either that the peer sent zero or that the tag was absent.
		/// </summary>
		private long _lSid;

		private long _lSubSid;

		private int _iShowFreeitemInfo;

		private int _iItemType;

		private int _iItemCount;

		private long _lPresenterUid;

		/// <summary>
		/// String backing fields start as "" rather than null, so a request built without setting
		/// them still holds non-null strings when it is written.
		/// </summary>
		private string _sPayId = "";

		private string _sSendContent = "";

		private string _sSenderNick = "";

		private string _sPresenterNick = "";

		private int _iPayPloy;

		private int _iItemCountByGroup;

		private int _iItemGroup;

		private int _iSuperPupleLevel;

		private int _iFromType;

		private string _sExpand = "";

		private string _sToken = "";

		private int _iTemplateType;

		private string _sTokencaKey = "";

		private string _sPassport = "";

		private long _iSenderShortSid;

		private int _iPayByFreeItem;
	}

	/// <summary>
	/// The reply to SendCardPackageItemReq. Its tags run 0 to 12 with no gap and are numbered
	/// separately from the request's. The same name can sit under a different tag in each message:
	/// lPresenterUid is 6 in the request and 8 here, and sExpand is 17 there and 9 here.
	/// </summary>
	public sealed class SendCardPackageItemRsp : JceStruct
	{
		public SendCardPackageItemRsp()
		{
		}

		/// <summary>
		/// Writes the thirteen fields under tags 0 to 12 in order. The string fields use the same
		/// three-argument overload as the request.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iPayRespCode, 0);
			_os.Write(this.iItemType, 1);
			_os.Write(this.iItemCount, 2);
			_os.Write(this.strPayId, 3, false);
			_os.Write(this.strPayConfirmUrl, 4, false);
			_os.Write(this.strSendContent, 5, false);
			_os.Write(this.iItemCountByGroup, 6);
			_os.Write(this.iItemGroup, 7);
			_os.Write(this.lPresenterUid, 8);
			_os.Write(this.sExpand, 9, false);
			_os.Write(this.strPayItemInfo, 10, false);
			_os.Write(this.iPayType, 11);
			_os.Write(this.sMsg, 12, false);
		}

		/// <summary>
		/// All reads are optional, as in the request. For example, a reply that omits sMsg at tag
		/// 12 leaves sMsg at its previous value, which is "" on a fresh instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iPayRespCode = _is.Read(this.iPayRespCode, 0, false);
			this.iItemType = _is.Read(this.iItemType, 1, false);
			this.iItemCount = _is.Read(this.iItemCount, 2, false);
			this.strPayId = _is.Read(this.strPayId, 3, false);
			this.strPayConfirmUrl = _is.Read(this.strPayConfirmUrl, 4, false);
			this.strSendContent = _is.Read(this.strSendContent, 5, false);
			this.iItemCountByGroup = _is.Read(this.iItemCountByGroup, 6, false);
			this.iItemGroup = _is.Read(this.iItemGroup, 7, false);
			this.lPresenterUid = _is.Read(this.lPresenterUid, 8, false);
			this.sExpand = _is.Read(this.sExpand, 9, false);
			this.strPayItemInfo = _is.Read(this.strPayItemInfo, 10, false);
			this.iPayType = _is.Read(this.iPayType, 11, false);
			this.sMsg = _is.Read(this.sMsg, 12, false);
		}

		/// <summary>
		/// Prints the reply's fields in tag order through JceDisplayer, in the same format as the
		/// request's Display.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iPayRespCode, "iPayRespCode");
			jceDisplayer.Display(this.iItemType, "iItemType");
			jceDisplayer.Display(this.iItemCount, "iItemCount");
			jceDisplayer.Display(this.strPayId, "strPayId");
			jceDisplayer.Display(this.strPayConfirmUrl, "strPayConfirmUrl");
			jceDisplayer.Display(this.strSendContent, "strSendContent");
			jceDisplayer.Display(this.iItemCountByGroup, "iItemCountByGroup");
			jceDisplayer.Display(this.iItemGroup, "iItemGroup");
			jceDisplayer.Display(this.lPresenterUid, "lPresenterUid");
			jceDisplayer.Display(this.sExpand, "sExpand");
			jceDisplayer.Display(this.strPayItemInfo, "strPayItemInfo");
			jceDisplayer.Display(this.iPayType, "iPayType");
			jceDisplayer.Display(this.sMsg, "sMsg");
		}

		public int iPayRespCode
		{
			get
			{
				return this._iPayRespCode;
			}
			set
			{
				this._iPayRespCode = value;
			}
		}

		public int iItemType
		{
			get
			{
				return this._iItemType;
			}
			set
			{
				this._iItemType = value;
			}
		}

		public int iItemCount
		{
			get
			{
				return this._iItemCount;
			}
			set
			{
				this._iItemCount = value;
			}
		}

		public string strPayId
		{
			get
			{
				return this._strPayId;
			}
			set
			{
				this._strPayId = value;
			}
		}

		public string strPayConfirmUrl
		{
			get
			{
				return this._strPayConfirmUrl;
			}
			set
			{
				this._strPayConfirmUrl = value;
			}
		}

		public string strSendContent
		{
			get
			{
				return this._strSendContent;
			}
			set
			{
				this._strSendContent = value;
			}
		}

		public int iItemCountByGroup
		{
			get
			{
				return this._iItemCountByGroup;
			}
			set
			{
				this._iItemCountByGroup = value;
			}
		}

		public int iItemGroup
		{
			get
			{
				return this._iItemGroup;
			}
			set
			{
				this._iItemGroup = value;
			}
		}

		public long lPresenterUid
		{
			get
			{
				return this._lPresenterUid;
			}
			set
			{
				this._lPresenterUid = value;
			}
		}

		public string sExpand
		{
			get
			{
				return this._sExpand;
			}
			set
			{
				this._sExpand = value;
			}
		}

		public string strPayItemInfo
		{
			get
			{
				return this._strPayItemInfo;
			}
			set
			{
				this._strPayItemInfo = value;
			}
		}

		public int iPayType
		{
			get
			{
				return this._iPayType;
			}
			set
			{
				this._iPayType = value;
			}
		}

		public string sMsg
		{
			get
			{
				return this._sMsg;
			}
			set
			{
				this._sMsg = value;
			}
		}

		/// <summary>
		/// iPayRespCode defaults to zero. A reply that lacked tag 0 is therefore indistinguishable
		/// here from one in which the peer sent zero.
		/// </summary>
		private int _iPayRespCode;

		private int _iItemType;

		private int _iItemCount;

		private string _strPayId = "";

		private string _strPayConfirmUrl = "";

		private string _strSendContent = "";

		private int _iItemCountByGroup;

		private int _iItemGroup;

		private long _lPresenterUid;

		private string _sExpand = "";

		private string _strPayItemInfo = "";

		private int _iPayType;

		private string _sMsg = "";
	}
}
