/*
 * Carries a nine-value profile summary for one user (two ids, a nick, a percentage, month and day
 * counts, and an avatar) and converts it to and from Jce tags 0 through 8. WriteTo and ReadFrom
 * use the same tag for each property, and Display labels the values in that order. All three work
 * only through the properties over the private fields.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class TProfileDetailInfo : JceStruct
	{
		public TProfileDetailInfo()
		{
		}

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

		public long lYY
		{
			get
			{
				return _lYY;
			}
			set
			{
				_lYY = value;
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

		/// <summary>
		/// iOwPercent is a plain int, and no check holds it within 0 to 100.
		/// </summary>
		public int iOwPercent
		{
			get
			{
				return _iOwPercent;
			}
			set
			{
				_iOwPercent = value;
			}
		}

		public int iMonths
		{
			get
			{
				return _iMonths;
			}
			set
			{
				_iMonths = value;
			}
		}

		public int iSignTime
		{
			get
			{
				return _iSignTime;
			}
			set
			{
				_iSignTime = value;
			}
		}

		public int iActivityDays
		{
			get
			{
				return _iActivityDays;
			}
			set
			{
				_iActivityDays = value;
			}
		}

		public int iSurplusDays
		{
			get
			{
				return _iSurplusDays;
			}
			set
			{
				_iSurplusDays = value;
			}
		}

		public string sAvatar
		{
			get
			{
				return _sAvatar;
			}
			set
			{
				_sAvatar = value;
			}
		}

		/// <summary>
		/// Only the strings at tags 2 and 8 take the extra true argument; the other seven writes
		/// use the two-argument form.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(lYY, 1);
			_os.Write(sNick, 2, true);
			_os.Write(iOwPercent, 3);
			_os.Write(iMonths, 4);
			_os.Write(iSignTime, 5);
			_os.Write(iActivityDays, 6);
			_os.Write(iSurplusDays, 7);
			_os.Write(sAvatar, 8, true);
		}

		/// <summary>
		/// Each Read receives the field's current value with the not-required flag, so a tag
		/// missing from the stream keeps what the field held. On a new instance that value is 0 or
		/// an empty string.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, false);
			lYY = _is.Read(lYY, 1, false);
			sNick = _is.Read(sNick, 2, false);
			iOwPercent = _is.Read(iOwPercent, 3, false);
			iMonths = _is.Read(iMonths, 4, false);
			iSignTime = _is.Read(iSignTime, 5, false);
			iActivityDays = _is.Read(iActivityDays, 6, false);
			iSurplusDays = _is.Read(iSurplusDays, 7, false);
			sAvatar = _is.Read(sAvatar, 8, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(lUid, "lUid");
			_ds.Display(lYY, "lYY");
			_ds.Display(sNick, "sNick");
			_ds.Display(iOwPercent, "iOwPercent");
			_ds.Display(iMonths, "iMonths");
			_ds.Display(iSignTime, "iSignTime");
			_ds.Display(iActivityDays, "iActivityDays");
			_ds.Display(iSurplusDays, "iSurplusDays");
			_ds.Display(sAvatar, "sAvatar");
		}

		/// <summary>
		/// Numbers start at 0 and strings start empty, so an instance that was never set writes
		/// those values.
		/// </summary>
		private long _lUid = 0L;
		private long _lYY = 0L;
		private string _sNick = "";
		private int _iOwPercent = 0;
		private int _iMonths = 0;
		private int _iSignTime = 0;
		private int _iActivityDays = 0;
		private int _iSurplusDays = 0;
		private string _sAvatar = "";
	}
}
