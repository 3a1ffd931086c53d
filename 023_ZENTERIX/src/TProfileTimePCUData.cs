/*
 * Holds one user's row of live-time and PCU figures (ids, nick, avatar, ratios, averages and a
 * total) and serializes it under Jce tags 0 through 9. WriteTo and ReadFrom pair each property
 * with the same tag, and Display prints them in that order. TProfileTimePCUDataList carries these
 * rows in its vDataList.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class TProfileTimePCUData : JceStruct
	{
		public TProfileTimePCUData()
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
		/// dLiveTimeRatio, dAvgPcuRatio and dLiveTimeSumRatio are independent doubles. No code here
		/// derives a ratio from iAvgPcu, iAvgLiveTime or iLiveTimeSum.
		/// </summary>
		public double dLiveTimeRatio
		{
			get
			{
				return _dLiveTimeRatio;
			}
			set
			{
				_dLiveTimeRatio = value;
			}
		}

		public int iAvgPcu
		{
			get
			{
				return _iAvgPcu;
			}
			set
			{
				_iAvgPcu = value;
			}
		}

		public double dAvgPcuRatio
		{
			get
			{
				return _dAvgPcuRatio;
			}
			set
			{
				_dAvgPcuRatio = value;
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

		public int iAvgLiveTime
		{
			get
			{
				return _iAvgLiveTime;
			}
			set
			{
				_iAvgLiveTime = value;
			}
		}

		public int iLiveTimeSum
		{
			get
			{
				return _iLiveTimeSum;
			}
			set
			{
				_iLiveTimeSum = value;
			}
		}

		public double dLiveTimeSumRatio
		{
			get
			{
				return _dLiveTimeSumRatio;
			}
			set
			{
				_dLiveTimeSumRatio = value;
			}
		}

		/// <summary>
		/// Tags run from 0 to 9 with no gaps, and the string writes at tags 2 and 6 take an extra
		/// true argument that the others lack. A new field would take tag 10 so existing readers
		/// keep matching.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(lYY, 1);
			_os.Write(sNick, 2, true);
			_os.Write(dLiveTimeRatio, 3);
			_os.Write(iAvgPcu, 4);
			_os.Write(dAvgPcuRatio, 5);
			_os.Write(sAvatar, 6, true);
			_os.Write(iAvgLiveTime, 7);
			_os.Write(iLiveTimeSum, 8);
			_os.Write(dLiveTimeSumRatio, 9);
		}

		/// <summary>
		/// Absent tags keep the current value through Read's not-required flag, so on a fresh
		/// instance they stay 0 or empty.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, false);
			lYY = _is.Read(lYY, 1, false);
			sNick = _is.Read(sNick, 2, false);
			dLiveTimeRatio = _is.Read(dLiveTimeRatio, 3, false);
			iAvgPcu = _is.Read(iAvgPcu, 4, false);
			dAvgPcuRatio = _is.Read(dAvgPcuRatio, 5, false);
			sAvatar = _is.Read(sAvatar, 6, false);
			iAvgLiveTime = _is.Read(iAvgLiveTime, 7, false);
			iLiveTimeSum = _is.Read(iLiveTimeSum, 8, false);
			dLiveTimeSumRatio = _is.Read(dLiveTimeSumRatio, 9, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);

			_ds.Display(lUid, "lUid");
			_ds.Display(lYY, "lYY");
			_ds.Display(sNick, "sNick");
			_ds.Display(dLiveTimeRatio, "dLiveTimeRatio");
			_ds.Display(iAvgPcu, "iAvgPcu");
			_ds.Display(dAvgPcuRatio, "dAvgPcuRatio");
			_ds.Display(sAvatar, "sAvatar");
			_ds.Display(iAvgLiveTime, "iAvgLiveTime");
			_ds.Display(iLiveTimeSum, "iLiveTimeSum");
			_ds.Display(dLiveTimeSumRatio, "dLiveTimeSumRatio");
		}

		/// <summary>
		/// Numeric fields start at 0 and the two strings start empty.
		/// </summary>
		private long _lUid = 0L;
		private long _lYY = 0L;
		private string _sNick = "";
		private double _dLiveTimeRatio = 0;
		private int _iAvgPcu = 0;
		private double _dAvgPcuRatio = 0;
		private string _sAvatar = "";
		private int _iAvgLiveTime = 0;
		private int _iLiveTimeSum = 0;
		private double _dLiveTimeSumRatio = 0;
	}
}
