/*
 * Request and response records for creating and editing a channel, setting a guild member's iVip
 * value and exporting a channel's monthly detail, each serialized field by field with JCE tags.
 * Every class follows the same pattern: WriteTo emits properties in ascending tag order, ReadFrom
 * reads the same tags back into the properties, and Display prints each field with its name. Tag
 * numbers are the wire contract, so a field's tag in WriteTo must match the one in ReadFrom and
 * the peer's definition. String backing fields start as empty strings, while UserId properties
 * have no initializer and stay null until assigned.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Create-channel request: the caller's identity is a nested UserId struct at tag 0, followed
	/// by the channel's text fields and three numeric values.
	/// </summary>
	public sealed class CreateChannelReq : JceStruct
	{
		public UserId userId { get; set; }

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public string desc
		{
			get
			{
				return this._desc;
			}
			set
			{
				this._desc = value;
			}
		}

		public string logo
		{
			get
			{
				return this._logo;
			}
			set
			{
				this._logo = value;
			}
		}

		public long owUid
		{
			get
			{
				return this._owUid;
			}
			set
			{
				this._owUid = value;
			}
		}

		public long opter
		{
			get
			{
				return this._opter;
			}
			set
			{
				this._opter = value;
			}
		}

		public int from
		{
			get
			{
				return this._from;
			}
			set
			{
				this._from = value;
			}
		}

		/// <summary>
		/// Tags 0 to 6 are written in order, and the three string writes pass true as their extra
		/// flag, the same way every string field in this file is written.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.userId, 0);
			_os.Write(this.name, 1, true);
			_os.Write(this.desc, 2, true);
			_os.Write(this.logo, 3, true);
			_os.Write(this.owUid, 4);
			_os.Write(this.opter, 5);
			_os.Write(this.from, 6);
		}

		/// <summary>
		/// Each Read receives the current property value, so a field whose tag is absent keeps what
		/// it held, with the false flag marking it as not required. The UserId result comes back as
		/// object and is cast.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.userId = (UserId)_is.Read<UserId>(this.userId, 0, false);
			this.name = _is.Read(this.name, 1, false);
			this.desc = _is.Read(this.desc, 2, false);
			this.logo = _is.Read(this.logo, 3, false);
			this.owUid = _is.Read(this.owUid, 4, false);
			this.opter = _is.Read(this.opter, 5, false);
			this.from = _is.Read(this.from, 6, false);
		}

		/// <summary>
		/// Writes one labelled entry per field into _os at indent _level, with userId displayed as
		/// a nested struct.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.userId, "userId");
			jceDisplayer.Display(this.name, "name");
			jceDisplayer.Display(this.desc, "desc");
			jceDisplayer.Display(this.logo, "logo");
			jceDisplayer.Display(this.owUid, "owUid");
			jceDisplayer.Display(this.opter, "opter");
			jceDisplayer.Display(this.from, "from");
		}

		private long _owUid;

		private long _opter;

		private int _from;

		private string _name = "";

		private string _desc = "";

		private string _logo = "";
	}

	/// <summary>
	/// Reply to CreateChannelReq: a result code and message, plus channelId and channelNumber
	/// values, at tags 0 to 3.
	/// </summary>
	public sealed class CreateChannelRsp : JceStruct
	{
		public int code
		{
			get
			{
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}

		public string msg
		{
			get
			{
				return this._msg;
			}
			set
			{
				this._msg = value;
			}
		}

		public long channelId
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

		public long channelNumber
		{
			get
			{
				return this._channelNumber;
			}
			set
			{
				this._channelNumber = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.code, 0);
			_os.Write(this.msg, 1, true);
			_os.Write(this.channelId, 2);
			// channelNumber is a separate long from channelId, at tag 3, and both are written
			// unconditionally.
			_os.Write(this.channelNumber, 3);
		}

		/// <summary>
		/// Reads tags in the same order they are written. On a fresh instance, code and the two ids
		/// stay 0 when their tags are absent.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.code = _is.Read(this.code, 0, false);
			this.msg = _is.Read(this.msg, 1, false);
			this.channelId = _is.Read(this.channelId, 2, false);
			this.channelNumber = _is.Read(this.channelNumber, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.code, "code");
			jceDisplayer.Display(this.msg, "msg");
			jceDisplayer.Display(this.channelId, "channelId");
			jceDisplayer.Display(this.channelNumber, "channelNumber");
		}

		private int _code;

		private string _msg = "";

		private long _channelId;

		private long _channelNumber;
	}

	/// <summary>
	/// Edit request. Unlike CreateChannelReq, it places channelId at tag 1 and has no owUid, so the
	/// name, desc and logo tags shift by one between the two structs and must not be mixed up.
	/// </summary>
	public sealed class EditChannelReq : JceStruct
	{
		public UserId userId { get; set; }

		public long channelId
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

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public string desc
		{
			get
			{
				return this._desc;
			}
			set
			{
				this._desc = value;
			}
		}

		public string logo
		{
			get
			{
				return this._logo;
			}
			set
			{
				this._logo = value;
			}
		}

		public long opter
		{
			get
			{
				return this._opter;
			}
			set
			{
				this._opter = value;
			}
		}

		public int from
		{
			get
			{
				return this._from;
			}
			set
			{
				this._from = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.userId, 0);
			_os.Write(this.channelId, 1);
			_os.Write(this.name, 2, true);
			_os.Write(this.desc, 3, true);
			_os.Write(this.logo, 4, true);
			_os.Write(this.opter, 5);
			_os.Write(this.from, 6);
		}

		/// <summary>
		/// Tag 1 here is a long, so the reader expects a numeric value at the position where
		/// CreateChannelReq puts its name string.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.userId = (UserId)_is.Read<UserId>(this.userId, 0, false);
			this.channelId = _is.Read(this.channelId, 1, false);
			this.name = _is.Read(this.name, 2, false);
			this.desc = _is.Read(this.desc, 3, false);
			this.logo = _is.Read(this.logo, 4, false);
			this.opter = _is.Read(this.opter, 5, false);
			this.from = _is.Read(this.from, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.userId, "userId");
			jceDisplayer.Display(this.channelId, "channelId");
			jceDisplayer.Display(this.name, "name");
			jceDisplayer.Display(this.desc, "desc");
			jceDisplayer.Display(this.logo, "logo");
			jceDisplayer.Display(this.opter, "opter");
			jceDisplayer.Display(this.from, "from");
		}

		private long _channelId;

		private long _opter;

		private int _from;

		private string _name = "";

		private string _desc = "";

		private string _logo = "";
	}

	/// <summary>
	/// Plain code-and-message reply for the edit request, at tags 0 and 1.
	/// </summary>
	public sealed class EditChannelRsp : JceStruct
	{
		public int code
		{
			get
			{
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}

		public string msg
		{
			get
			{
				return this._msg;
			}
			set
			{
				this._msg = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.code, 0);
			_os.Write(this.msg, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.code = _is.Read(this.code, 0, false);
			this.msg = _is.Read(this.msg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.code, "code");
			jceDisplayer.Display(this.msg, "msg");
		}

		private int _code;

		private string _msg = "";
	}

	/// <summary>
	/// VIP edit request: the caller's UserId at tag 0, then lGuildId, lTarUid, iVip, lPid and
	/// sTarName at tags 1 to 5.
	/// </summary>
	public sealed class EditGuildVipReq : JceStruct
	{
		public UserId tId { get; set; }

		public long lGuildId
		{
			get
			{
				return this._lGuildId;
			}
			set
			{
				this._lGuildId = value;
			}
		}

		public long lTarUid
		{
			get
			{
				return this._lTarUid;
			}
			set
			{
				this._lTarUid = value;
			}
		}

		public int iVip
		{
			get
			{
				return this._iVip;
			}
			set
			{
				this._iVip = value;
			}
		}

		public long lPid
		{
			get
			{
				return this._lPid;
			}
			set
			{
				this._lPid = value;
			}
		}

		public string sTarName
		{
			get
			{
				return this._sTarName;
			}
			set
			{
				this._sTarName = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lGuildId, 1);
			_os.Write(this.lTarUid, 2);
			_os.Write(this.iVip, 3);
			_os.Write(this.lPid, 4);
			_os.Write(this.sTarName, 5, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// tId is read as a nested struct and cast from the object Read returns. When tag 0 is
			// absent, the current tId is kept, which is null on a new instance.
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.lGuildId = _is.Read(this.lGuildId, 1, false);
			this.lTarUid = _is.Read(this.lTarUid, 2, false);
			this.iVip = _is.Read(this.iVip, 3, false);
			this.lPid = _is.Read(this.lPid, 4, false);
			this.sTarName = _is.Read(this.sTarName, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tId, "tId");
			jceDisplayer.Display(this.lGuildId, "lGuildId");
			jceDisplayer.Display(this.lTarUid, "lTarUid");
			jceDisplayer.Display(this.iVip, "iVip");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.sTarName, "sTarName");
		}

		private long _lGuildId;

		private long _lTarUid;

		private int _iVip;

		private long _lPid;

		private string _sTarName = "";
	}

	/// <summary>
	/// Result of the VIP edit. iRet is preset to -1, so a fresh instance, or one read from a stream
	/// that omits tag 0, reports -1 rather than 0.
	/// </summary>
	public sealed class EditGuildVipRsp : JceStruct
	{
		public int iRet
		{
			get
			{
				return this._iRet;
			}
			set
			{
				this._iRet = value;
			}
		}

		public string sDesc
		{
			get
			{
				return this._sDesc;
			}
			set
			{
				this._sDesc = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iRet, 0);
			_os.Write(this.sDesc, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iRet = _is.Read(this.iRet, 0, false);
			this.sDesc = _is.Read(this.sDesc, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iRet, "iRet");
			jceDisplayer.Display(this.sDesc, "sDesc");
		}

		private int _iRet = -1;

		private string _sDesc = "";
	}

	/// <summary>
	/// Export request for one channel: user identity, channel id, an int date value, a receiver
	/// string, a verification code string and an iType selector, at tags 0 to 5.
	/// </summary>
	public sealed class ExportChannelMonthDetailReq : JceStruct
	{
		public UserId tUserId { get; set; }

		public long lChannelId
		{
			get
			{
				return this._lChannelId;
			}
			set
			{
				this._lChannelId = value;
			}
		}

		public int iDateTime
		{
			get
			{
				return this._iDateTime;
			}
			set
			{
				this._iDateTime = value;
			}
		}

		public string sReceiver
		{
			get
			{
				return this._sReceiver;
			}
			set
			{
				this._sReceiver = value;
			}
		}

		public string sVerifyCode
		{
			get
			{
				return this._sVerifyCode;
			}
			set
			{
				this._sVerifyCode = value;
			}
		}

		public int iType
		{
			get
			{
				return this._iType;
			}
			set
			{
				this._iType = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// tUserId at tag 0 is a nested struct, and the remaining five fields follow in tag
			// order.
			_os.Write(this.tUserId, 0);
			_os.Write(this.lChannelId, 1);
			_os.Write(this.iDateTime, 2);
			_os.Write(this.sReceiver, 3, true);
			_os.Write(this.sVerifyCode, 4, true);
			_os.Write(this.iType, 5);
		}

		/// <summary>
		/// Every field is optional on read, so an empty stream leaves the strings empty, the
		/// numbers 0 and tUserId unchanged.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
			this.lChannelId = _is.Read(this.lChannelId, 1, false);
			this.iDateTime = _is.Read(this.iDateTime, 2, false);
			this.sReceiver = _is.Read(this.sReceiver, 3, false);
			this.sVerifyCode = _is.Read(this.sVerifyCode, 4, false);
			this.iType = _is.Read(this.iType, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tUserId, "tUserId");
			jceDisplayer.Display(this.lChannelId, "lChannelId");
			jceDisplayer.Display(this.iDateTime, "iDateTime");
			jceDisplayer.Display(this.sReceiver, "sReceiver");
			jceDisplayer.Display(this.sVerifyCode, "sVerifyCode");
			jceDisplayer.Display(this.iType, "iType");
		}

		private long _lChannelId;

		private int _iDateTime;

		private string _sReceiver = "";

		private string _sVerifyCode = "";

		private int _iType;
	}

	/// <summary>
	/// Generic export reply with iCode at tag 0 and sMessage at tag 1. It has the same shape as
	/// EditChannelRsp and EditGuildVipRsp, but with different property names and a default code of
	/// 0.
	/// </summary>
	public sealed class ExportDataRsp : JceStruct
	{
		public int iCode
		{
			get
			{
				return this._iCode;
			}
			set
			{
				this._iCode = value;
			}
		}

		public string sMessage
		{
			get
			{
				return this._sMessage;
			}
			set
			{
				this._sMessage = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iCode, 0);
			_os.Write(this.sMessage, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iCode = _is.Read(this.iCode, 0, false);
			this.sMessage = _is.Read(this.sMessage, 1, false);
		}

		/// <summary>
		/// Display labels are literal copies of the property names, so renaming a property without
		/// updating these strings makes the output disagree with the code.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iCode, "iCode");
			jceDisplayer.Display(this.sMessage, "sMessage");
		}

		private int _iCode;

		private string _sMessage = "";
	}
}
