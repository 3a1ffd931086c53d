/*
 * Holds eighteen fields as one JCE struct, tagged 0 to 17. Five of them are strings sent with
 * require: true, and the rest are integers and longs. WriteTo, ReadFrom and Display all follow the
 * same tag order, so a field's position in each method matches its tag. Most fields use explicit
 * backing fields, but eNoticeType is an auto-property, and it still goes on the stream as a plain
 * int at tag 5. A field added here needs a new tag above 17, in all three methods, to stay in step
 * with peers.
 */
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuardianPresenterInfoNotice : JceStruct
	{
		private long _lUid;

		/// <summary>
		/// Each of the five string fields starts as an empty string, so the required string writes
		/// at tags 1, 4, 9, 12 and 16 have a value even on a fresh instance.
		/// </summary>
		private string _sNick = "";

		private int _iLevel;

		private long _lGuardianUid;

		private string _sGuardianNick = "";

		private int _iOpenDays;

		private int _iLastLevel;

		private int _iNobleLevel;

		private string _sGuardianLogo = "";

		private int _iGameId;

		private int _iGuardType;

		private string _sAnchorLogo = "";

		private long _lCommemorateDay;

		private long _lEndTime;

		private int _iAccompanyDay;

		private string _sGuardName = "";

		private int _iOpType;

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

		public long lGuardianUid
		{
			get
			{
				return _lGuardianUid;
			}
			set
			{
				_lGuardianUid = value;
			}
		}

		public string sGuardianNick
		{
			get
			{
				return _sGuardianNick;
			}
			set
			{
				_sGuardianNick = value;
			}
		}

		/// <summary>
		/// Auto-property of type int with no backing field. It defaults to 0 and is written and
		/// read as an ordinary integer at tag 5.
		/// </summary>
		public int eNoticeType
		{
			get;
			set;
		}

		public int iOpenDays
		{
			get
			{
				return _iOpenDays;
			}
			set
			{
				_iOpenDays = value;
			}
		}

		public int iLastLevel
		{
			get
			{
				return _iLastLevel;
			}
			set
			{
				_iLastLevel = value;
			}
		}

		public int iNobleLevel
		{
			get
			{
				return _iNobleLevel;
			}
			set
			{
				_iNobleLevel = value;
			}
		}

		public string sGuardianLogo
		{
			get
			{
				return _sGuardianLogo;
			}
			set
			{
				_sGuardianLogo = value;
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

		public int iGuardType
		{
			get
			{
				return _iGuardType;
			}
			set
			{
				_iGuardType = value;
			}
		}

		public string sAnchorLogo
		{
			get
			{
				return _sAnchorLogo;
			}
			set
			{
				_sAnchorLogo = value;
			}
		}

		public long lCommemorateDay
		{
			get
			{
				return _lCommemorateDay;
			}
			set
			{
				_lCommemorateDay = value;
			}
		}

		public long lEndTime
		{
			get
			{
				return _lEndTime;
			}
			set
			{
				_lEndTime = value;
			}
		}

		public int iAccompanyDay
		{
			get
			{
				return _iAccompanyDay;
			}
			set
			{
				_iAccompanyDay = value;
			}
		}

		public string sGuardName
		{
			get
			{
				return _sGuardName;
			}
			set
			{
				_sGuardName = value;
			}
		}

		public int iOpType
		{
			get
			{
				return _iOpType;
			}
			set
			{
				_iOpType = value;
			}
		}

		/// <summary>
		/// Writes tags 0 to 17 in ascending order. A receiver matches each value by its tag, so
		/// moving a field to another number changes what a peer reads in that slot.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(sNick, 1, require: true);
			_os.Write(iLevel, 2);
			_os.Write(lGuardianUid, 3);
			_os.Write(sGuardianNick, 4, require: true);
			// eNoticeType is encoded with the int overload, like any other integer field.
			_os.Write(eNoticeType, 5);
			_os.Write(iOpenDays, 6);
			_os.Write(iLastLevel, 7);
			_os.Write(iNobleLevel, 8);
			_os.Write(sGuardianLogo, 9, require: true);
			_os.Write(iGameId, 10);
			_os.Write(iGuardType, 11);
			_os.Write(sAnchorLogo, 12, require: true);
			_os.Write(lCommemorateDay, 13);
			_os.Write(lEndTime, 14);
			_os.Write(iAccompanyDay, 15);
			// The last string field. It uses require: true like the other four strings.
			_os.Write(sGuardName, 16, require: true);
			_os.Write(iOpType, 17);
		}

		/// <summary>
		/// Reads all eighteen tags with require: false and passes each field's current value as a
		/// fallback, so a shorter message from a sender that stops at, for example, tag 14 leaves
		/// tags 15 to 17 unchanged.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, require: false);
			sNick = _is.Read(sNick, 1, require: false);
			iLevel = _is.Read(iLevel, 2, require: false);
			lGuardianUid = _is.Read(lGuardianUid, 3, require: false);
			sGuardianNick = _is.Read(sGuardianNick, 4, require: false);
			// The same int read as the other integer fields, stored back into the auto-property.
			eNoticeType = _is.Read(eNoticeType, 5, require: false);
			iOpenDays = _is.Read(iOpenDays, 6, require: false);
			iLastLevel = _is.Read(iLastLevel, 7, require: false);
			iNobleLevel = _is.Read(iNobleLevel, 8, require: false);
			sGuardianLogo = _is.Read(sGuardianLogo, 9, require: false);
			iGameId = _is.Read(iGameId, 10, require: false);
			iGuardType = _is.Read(iGuardType, 11, require: false);
			sAnchorLogo = _is.Read(sAnchorLogo, 12, require: false);
			lCommemorateDay = _is.Read(lCommemorateDay, 13, require: false);
			lEndTime = _is.Read(lEndTime, 14, require: false);
			iAccompanyDay = _is.Read(iAccompanyDay, 15, require: false);
			sGuardName = _is.Read(sGuardName, 16, require: false);
			iOpType = _is.Read(iOpType, 17, require: false);
		}

		/// <summary>
		/// Writes all eighteen fields as labelled entries into the caller's builder at the given
		/// nesting level, in tag order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(lUid, "lUid");
			jceDisplayer.Display(sNick, "sNick");
			jceDisplayer.Display(iLevel, "iLevel");
			jceDisplayer.Display(lGuardianUid, "lGuardianUid");
			jceDisplayer.Display(sGuardianNick, "sGuardianNick");
			jceDisplayer.Display(eNoticeType, "eNoticeType");
			jceDisplayer.Display(iOpenDays, "iOpenDays");
			jceDisplayer.Display(iLastLevel, "iLastLevel");
			jceDisplayer.Display(iNobleLevel, "iNobleLevel");
			jceDisplayer.Display(sGuardianLogo, "sGuardianLogo");
			jceDisplayer.Display(iGameId, "iGameId");
			jceDisplayer.Display(iGuardType, "iGuardType");
			jceDisplayer.Display(sAnchorLogo, "sAnchorLogo");
			jceDisplayer.Display(lCommemorateDay, "lCommemorateDay");
			jceDisplayer.Display(lEndTime, "lEndTime");
			jceDisplayer.Display(iAccompanyDay, "iAccompanyDay");
			jceDisplayer.Display(sGuardName, "sGuardName");
			jceDisplayer.Display(iOpType, "iOpType");
		}
	}
}
