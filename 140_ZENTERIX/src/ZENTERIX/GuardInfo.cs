/*
 * Carries twelve values as one JCE struct: four longs, four strings and several integers. WriteTo
 * and ReadFrom use the same tag numbers, 0 to 11, and Display lists the fields in that same order.
 * Any sender or receiver of this struct has to agree on these tags. The class holds no logic
 * beyond moving its fields to and from a stream.
 */
using System.Text;
using ZENTERIX;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GuardInfo : JceStruct
	{
		private long _lUid;

		private long _lPid;

		private int _iGuardLevel;

		private long _lEndTime;

		/// <summary>
		/// The four string fields start as empty strings, so a newly built instance has a non-null
		/// value for each string that WriteTo sends.
		/// </summary>
		private string _sAttr = "";

		private string _sIcon = "";

		private int _iGuardType;

		private long _lStartTime;

		private long _lCommemorateDay;

		private int _iAccompanyDay;

		private string _sNewAttr = "";

		private string _sEnterText = "";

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

		public int iGuardLevel
		{
			get
			{
				return _iGuardLevel;
			}
			set
			{
				_iGuardLevel = value;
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

		public string sAttr
		{
			get
			{
				return _sAttr;
			}
			set
			{
				_sAttr = value;
			}
		}

		public string sIcon
		{
			get
			{
				return _sIcon;
			}
			set
			{
				_sIcon = value;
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

		public string sNewAttr
		{
			get
			{
				return _sNewAttr;
			}
			set
			{
				_sNewAttr = value;
			}
		}

		public string sEnterText
		{
			get
			{
				return _sEnterText;
			}
			set
			{
				_sEnterText = value;
			}
		}

		/// <summary>
		/// Writes the fields in ascending tag order, 0 to 11. The tag identifies a field to a
		/// reader, so renumbering one breaks exchange with any peer that uses the current numbers.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(lPid, 1);
			_os.Write(iGuardLevel, 2);
			_os.Write(lEndTime, 3);
			// Only the string writes pass require: true; every matching read in ReadFrom passes
			// require: false.
			_os.Write(sAttr, 4, require: true);
			_os.Write(sIcon, 5, require: true);
			_os.Write(iGuardType, 6);
			_os.Write(lStartTime, 7);
			_os.Write(lCommemorateDay, 8);
			_os.Write(iAccompanyDay, 9);
			_os.Write(sNewAttr, 10, require: true);
			_os.Write(sEnterText, 11, require: true);
		}

		/// <summary>
		/// Reads the same twelve tags. Each call gets the field's current value as its fallback, so
		/// when a sender omits later tags such as 10 or 11, those fields keep their current values.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, require: false);
			lPid = _is.Read(lPid, 1, require: false);
			iGuardLevel = _is.Read(iGuardLevel, 2, require: false);
			lEndTime = _is.Read(lEndTime, 3, require: false);
			sAttr = _is.Read(sAttr, 4, require: false);
			sIcon = _is.Read(sIcon, 5, require: false);
			iGuardType = _is.Read(iGuardType, 6, require: false);
			lStartTime = _is.Read(lStartTime, 7, require: false);
			lCommemorateDay = _is.Read(lCommemorateDay, 8, require: false);
			iAccompanyDay = _is.Read(iAccompanyDay, 9, require: false);
			sNewAttr = _is.Read(sNewAttr, 10, require: false);
			sEnterText = _is.Read(sEnterText, 11, require: false);
		}

		/// <summary>
		/// Adds each field to the caller's builder at the given nesting level, in tag order and
		/// labelled with its property name.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(lUid, "lUid");
			jceDisplayer.Display(lPid, "lPid");
			jceDisplayer.Display(iGuardLevel, "iGuardLevel");
			jceDisplayer.Display(lEndTime, "lEndTime");
			jceDisplayer.Display(sAttr, "sAttr");
			jceDisplayer.Display(sIcon, "sIcon");
			jceDisplayer.Display(iGuardType, "iGuardType");
			jceDisplayer.Display(lStartTime, "lStartTime");
			jceDisplayer.Display(lCommemorateDay, "lCommemorateDay");
			jceDisplayer.Display(iAccompanyDay, "iAccompanyDay");
			jceDisplayer.Display(sNewAttr, "sNewAttr");
			jceDisplayer.Display(sEnterText, "sEnterText");
		}
	}
}
