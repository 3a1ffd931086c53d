using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// Guard details for a streamer, with tags 0 to 10. sNick is the only string, and it starts
	/// empty so the required write at tag 1 holds on a new instance.
	/// </summary>
	public sealed class GuardPresenterInfo : JceStruct
	{
		private long _lUid;

		private string _sNick = "";

		private int _iLevel;

		private long _lEndTime;

		private int _iUseMonth;

		private int _iLeftMonth;

		private long _lPid;

		private long _lStartTime;

		private int _iGuardType;

		private long _lCommemorateDay;

		private int _iAccompanyDay;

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

		public int iUseMonth
		{
			get
			{
				return _iUseMonth;
			}
			set
			{
				_iUseMonth = value;
			}
		}

		public int iLeftMonth
		{
			get
			{
				return _iLeftMonth;
			}
			set
			{
				_iLeftMonth = value;
			}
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

		public long lStartTime
		{
			get
			{
				return _lStartTime;
			}
			set
			{
				_lStartTime = value;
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

		/// <summary>
		/// The order is fixed by tag. lPid sits on tag 6 here, unlike in GuardInfo, so tags must
		/// never be copied between these types.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			// The only required write in this class. It relies on sNick defaulting to empty rather
			// than null.
			_os.Write(sNick, 1, require: true);
			_os.Write(iLevel, 2);
			_os.Write(lEndTime, 3);
			_os.Write(iUseMonth, 4);
			_os.Write(iLeftMonth, 5);
			_os.Write(lPid, 6);
			_os.Write(lStartTime, 7);
			_os.Write(iGuardType, 8);
			_os.Write(lCommemorateDay, 9);
			_os.Write(iAccompanyDay, 10);
		}

		/// <summary>
		/// Each read keeps the current value when its tag is absent. A new instance therefore
		/// reports zero for any integer the sender omitted.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, require: false);
			sNick = _is.Read(sNick, 1, require: false);
			iLevel = _is.Read(iLevel, 2, require: false);
			lEndTime = _is.Read(lEndTime, 3, require: false);
			iUseMonth = _is.Read(iUseMonth, 4, require: false);
			iLeftMonth = _is.Read(iLeftMonth, 5, require: false);
			lPid = _is.Read(lPid, 6, require: false);
			lStartTime = _is.Read(lStartTime, 7, require: false);
			iGuardType = _is.Read(iGuardType, 8, require: false);
			lCommemorateDay = _is.Read(lCommemorateDay, 9, require: false);
			iAccompanyDay = _is.Read(iAccompanyDay, 10, require: false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(lUid, "lUid");
			jceDisplayer.Display(sNick, "sNick");
			jceDisplayer.Display(iLevel, "iLevel");
			jceDisplayer.Display(lEndTime, "lEndTime");
			jceDisplayer.Display(iUseMonth, "iUseMonth");
			jceDisplayer.Display(iLeftMonth, "iLeftMonth");
			jceDisplayer.Display(lPid, "lPid");
			jceDisplayer.Display(lStartTime, "lStartTime");
			jceDisplayer.Display(iGuardType, "iGuardType");
			jceDisplayer.Display(lCommemorateDay, "lCommemorateDay");
			jceDisplayer.Display(iAccompanyDay, "iAccompanyDay");
		}
	}
}
