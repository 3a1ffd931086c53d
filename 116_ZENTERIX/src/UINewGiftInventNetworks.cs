/*
 * Declares Jce structures for gift-invent prize data and per-user gift records, plus a small class
 * of constants. GiftInventPrizeUserInfo holds the user and presenter details of one prize. It is
 * nested whole inside GiftInventSmallPrizeInfoPush under tag 0, so decoding the push also decodes
 * the inner struct. The other record structs are flat, and in each one WriteTo, ReadFrom and
 * Display walk the same fields in the same tag order. Every read is optional, so an absent tag
 * keeps the field's existing value. Const holds three negative result codes named for Redis
 * failures and one string constant.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
	/// <summary>
	/// Eleven fields under tags 0 to 10 with no gap. Long ids, times and counts are mixed with
	/// nickname and avatar strings, and all default to zero or "".
	/// </summary>
	public sealed class GiftInventPrizeUserInfo : JceStruct
	{
		public GiftInventPrizeUserInfo()
		{
		}

		/// <summary>
		/// The write order puts the user's id, nick and avatar at tags 0 to 2 and the presenter's
		/// at tags 3 to 5. Keep that grouping when adding fields, because the tags, not the order
		/// of lines, decide where each value lands on the wire.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lUid, 0);
			_os.Write(this.sUserNick, 1, false);
			_os.Write(this.sUserAvat, 2, false);
			_os.Write(this.lPid, 3);
			_os.Write(this.sPresenterNick, 4, false);
			_os.Write(this.sPresenterAvat, 5, false);
			_os.Write(this.lTid, 6);
			_os.Write(this.lSid, 7);
			_os.Write(this.lPrizeTime, 8);
			_os.Write(this.lSendItemCount, 9);
			_os.Write(this.iGiftCount, 10);
		}

		/// <summary>
		/// lSendItemCount is a long while iGiftCount is an int, so the two counts go through
		/// different Read overloads, each chosen by the property's declared type.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.sUserNick = _is.Read(this.sUserNick, 1, false);
			this.sUserAvat = _is.Read(this.sUserAvat, 2, false);
			this.lPid = _is.Read(this.lPid, 3, false);
			this.sPresenterNick = _is.Read(this.sPresenterNick, 4, false);
			this.sPresenterAvat = _is.Read(this.sPresenterAvat, 5, false);
			this.lTid = _is.Read(this.lTid, 6, false);
			this.lSid = _is.Read(this.lSid, 7, false);
			this.lPrizeTime = _is.Read(this.lPrizeTime, 8, false);
			this.lSendItemCount = _is.Read(this.lSendItemCount, 9, false);
			this.iGiftCount = _is.Read(this.iGiftCount, 10, false);
		}

		/// <summary>
		/// Field names are passed as literal strings, so renaming a property does not change its
		/// label in the displayed text.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.sUserNick, "sUserNick");
			jceDisplayer.Display(this.sUserAvat, "sUserAvat");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.sPresenterNick, "sPresenterNick");
			jceDisplayer.Display(this.sPresenterAvat, "sPresenterAvat");
			jceDisplayer.Display(this.lTid, "lTid");
			jceDisplayer.Display(this.lSid, "lSid");
			jceDisplayer.Display(this.lPrizeTime, "lPrizeTime");
			jceDisplayer.Display(this.lSendItemCount, "lSendItemCount");
			jceDisplayer.Display(this.iGiftCount, "iGiftCount");
		}

		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
			}
		}

		public string sUserNick
		{
			get
			{
				return this._sUserNick;
			}
			set
			{
				this._sUserNick = value;
			}
		}

		public string sUserAvat
		{
			get
			{
				return this._sUserAvat;
			}
			set
			{
				this._sUserAvat = value;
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

		public string sPresenterAvat
		{
			get
			{
				return this._sPresenterAvat;
			}
			set
			{
				this._sPresenterAvat = value;
			}
		}

		public long lTid
		{
			get
			{
				return this._lTid;
			}
			set
			{
				this._lTid = value;
			}
		}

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

		public long lPrizeTime
		{
			get
			{
				return this._lPrizeTime;
			}
			set
			{
				this._lPrizeTime = value;
			}
		}

		public long lSendItemCount
		{
			get
			{
				return this._lSendItemCount;
			}
			set
			{
				this._lSendItemCount = value;
			}
		}

		public int iGiftCount
		{
			get
			{
				return this._iGiftCount;
			}
			set
			{
				this._iGiftCount = value;
			}
		}

		/// <summary>
		/// Backing fields start at zero or "", so a fresh instance written straight away sends
		/// zeros and empty strings for every field.
		/// </summary>
		private long _lUid;

		private string _sUserNick = "";

		private string _sUserAvat = "";

		private long _lPid;

		private string _sPresenterNick = "";

		private string _sPresenterAvat = "";

		private long _lTid;

		private long _lSid;

		private long _lPrizeTime;

		private long _lSendItemCount;

		private int _iGiftCount;
	}

	/// <summary>
	/// A push message that wraps one GiftInventPrizeUserInfo at tag 0 and has no fields of its own.
	/// </summary>
	public sealed class GiftInventSmallPrizeInfoPush : JceStruct
	{
		public GiftInventSmallPrizeInfoPush()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Writes the whole nested struct as a single field. tPrizeUserInfo has no initializer,
			// so it is null until it is assigned or read.
			_os.Write(this.tPrizeUserInfo, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The current tPrizeUserInfo serves as the template for the nested read, and the
			// returned object is cast back. Its inner fields come from the tags inside the nested
			// struct, which are numbered 0 to 10 on their own, separate from this outer tag 0.
			this.tPrizeUserInfo = (GiftInventPrizeUserInfo)_is.Read<GiftInventPrizeUserInfo>(this.tPrizeUserInfo, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			// Display<T> renders the nested struct under the tPrizeUserInfo label at the given
			// level.
			new JceDisplayer(_os, _level).Display<GiftInventPrizeUserInfo>(this.tPrizeUserInfo, "tPrizeUserInfo");
		}

		public GiftInventPrizeUserInfo tPrizeUserInfo { get; set; }
	}

	/// <summary>
	/// Eight fields under tags 0 to 7. It leads with two string keys, sDayKey and sPayId, before
	/// the numeric ids, time stamp, item type and counts.
	/// </summary>
	public sealed class GiftInventSmallUserPrizeRecord : JceStruct
	{
		public GiftInventSmallUserPrizeRecord()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sDayKey, 0, false);
			_os.Write(this.sPayId, 1, false);
			_os.Write(this.lUid, 2);
			_os.Write(this.lPid, 3);
			_os.Write(this.lTimeStamp, 4);
			_os.Write(this.iItemType, 5);
			_os.Write(this.iItemCount, 6);
			_os.Write(this.lSendTotle, 7);
		}

		/// <summary>
		/// Tags 0 to 7 mirror WriteTo, and every read is optional.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sDayKey = _is.Read(this.sDayKey, 0, false);
			this.sPayId = _is.Read(this.sPayId, 1, false);
			this.lUid = _is.Read(this.lUid, 2, false);
			this.lPid = _is.Read(this.lPid, 3, false);
			this.lTimeStamp = _is.Read(this.lTimeStamp, 4, false);
			this.iItemType = _is.Read(this.iItemType, 5, false);
			this.iItemCount = _is.Read(this.iItemCount, 6, false);
			this.lSendTotle = _is.Read(this.lSendTotle, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sDayKey, "sDayKey");
			jceDisplayer.Display(this.sPayId, "sPayId");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.lTimeStamp, "lTimeStamp");
			jceDisplayer.Display(this.iItemType, "iItemType");
			jceDisplayer.Display(this.iItemCount, "iItemCount");
			jceDisplayer.Display(this.lSendTotle, "lSendTotle");
		}

		public string sDayKey
		{
			get
			{
				return this._sDayKey;
			}
			set
			{
				this._sDayKey = value;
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

		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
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

		public long lTimeStamp
		{
			get
			{
				return this._lTimeStamp;
			}
			set
			{
				this._lTimeStamp = value;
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

		public long lSendTotle
		{
			get
			{
				return this._lSendTotle;
			}
			set
			{
				this._lSendTotle = value;
			}
		}

		private string _sDayKey = "";

		private string _sPayId = "";

		private long _lUid;

		private long _lPid;

		private long _lTimeStamp;

		private int _iItemType;

		private int _iItemCount;

		private long _lSendTotle;
	}

	/// <summary>
	/// Seven fields under tags 0 to 6, starting with sSessionId. iGiftValue is declared long
	/// despite its i prefix, while iGiftCount is an int.
	/// </summary>
	public sealed class GiftInventUserPrizeRecord : JceStruct
	{
		public GiftInventUserPrizeRecord()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sSessionId, 0, false);
			_os.Write(this.lUid, 1);
			_os.Write(this.lPid, 2);
			_os.Write(this.lPrizeTime, 3);
			_os.Write(this.iGiftCount, 4);
			_os.Write(this.iGiftValue, 5);
			_os.Write(this.lTotalSend, 6);
		}

		/// <summary>
		/// iGiftValue at tag 5 is read through the long overload and iGiftCount at tag 4 through
		/// the int overload, each following its declared type.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sSessionId = _is.Read(this.sSessionId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.lPid = _is.Read(this.lPid, 2, false);
			this.lPrizeTime = _is.Read(this.lPrizeTime, 3, false);
			this.iGiftCount = _is.Read(this.iGiftCount, 4, false);
			this.iGiftValue = _is.Read(this.iGiftValue, 5, false);
			this.lTotalSend = _is.Read(this.lTotalSend, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sSessionId, "sSessionId");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.lPrizeTime, "lPrizeTime");
			jceDisplayer.Display(this.iGiftCount, "iGiftCount");
			jceDisplayer.Display(this.iGiftValue, "iGiftValue");
			jceDisplayer.Display(this.lTotalSend, "lTotalSend");
		}

		public string sSessionId
		{
			get
			{
				return this._sSessionId;
			}
			set
			{
				this._sSessionId = value;
			}
		}

		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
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

		public long lPrizeTime
		{
			get
			{
				return this._lPrizeTime;
			}
			set
			{
				this._lPrizeTime = value;
			}
		}

		public int iGiftCount
		{
			get
			{
				return this._iGiftCount;
			}
			set
			{
				this._iGiftCount = value;
			}
		}

		public long iGiftValue
		{
			get
			{
				return this._iGiftValue;
			}
			set
			{
				this._iGiftValue = value;
			}
		}

		public long lTotalSend
		{
			get
			{
				return this._lTotalSend;
			}
			set
			{
				this._lTotalSend = value;
			}
		}

		private string _sSessionId = "";

		private long _lUid;

		private long _lPid;

		private long _lPrizeTime;

		private int _iGiftCount;

		private long _iGiftValue;

		private long _lTotalSend;
	}

	/// <summary>
	/// Six fields under tags 0 to 5. iFactor is a double despite its i prefix and is the only
	/// floating-point field in this file.
	/// </summary>
	public sealed class GiftInventUserSendGiftTotal : JceStruct
	{
		public GiftInventUserSendGiftTotal()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sUserSendKey, 0, false);
			_os.Write(this.lUid, 1);
			_os.Write(this.lPid, 2);
			_os.Write(this.lPidWeight, 3);
			_os.Write(this.lSendGiftTotal, 4);
			_os.Write(this.iFactor, 5);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sUserSendKey = _is.Read(this.sUserSendKey, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.lPid = _is.Read(this.lPid, 2, false);
			this.lPidWeight = _is.Read(this.lPidWeight, 3, false);
			this.lSendGiftTotal = _is.Read(this.lSendGiftTotal, 4, false);
			// Tag 5 goes through the double overload of Read, and the explicit cast keeps the
			// assignment typed as double.
			this.iFactor = (double)_is.Read(this.iFactor, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sUserSendKey, "sUserSendKey");
			jceDisplayer.Display(this.lUid, "lUid");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.lPidWeight, "lPidWeight");
			jceDisplayer.Display(this.lSendGiftTotal, "lSendGiftTotal");
			jceDisplayer.Display(this.iFactor, "iFactor");
		}

		public string sUserSendKey
		{
			get
			{
				return this._sUserSendKey;
			}
			set
			{
				this._sUserSendKey = value;
			}
		}

		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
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

		public long lPidWeight
		{
			get
			{
				return this._lPidWeight;
			}
			set
			{
				this._lPidWeight = value;
			}
		}

		public long lSendGiftTotal
		{
			get
			{
				return this._lSendGiftTotal;
			}
			set
			{
				this._lSendGiftTotal = value;
			}
		}

		public double iFactor
		{
			get
			{
				return this._iFactor;
			}
			set
			{
				this._iFactor = value;
			}
		}

		private string _sUserSendKey = "";

		private long _lUid;

		private long _lPid;

		private long _lPidWeight;

		private long _lSendGiftTotal;

		private double _iFactor;
	}

	/// <summary>
	/// Three negative integer codes, -100, -101 and -102, named for a failed Redis connection, a
	/// failed command and a missing record, plus one string constant. Because these are const,
	/// their values are copied into calling code when it is compiled, so code in other assemblies
	/// must be rebuilt to see a change.
	/// </summary>
	internal class Const
	{
		public const int REDIS_CONNECT_FAIL = -100;

		public const int REDIS_COMMAND_FAIL = -101;

		public const int REDIS_RECORD_NOT_EXIST = -102;

		public const string UTSMD5KEY = "UTS_MD5_KEY_PLACEHOLDER";
	}
}
