/*
 * Jce struct of thirteen coupon fields at tags 0 to 12, with longs for the ids and times, ints for
 * iPrice, iThreshold and iDispathType, and strings for sName, sGroupId and sCouponUrl.
 * ACCouponInfo nests it beside an ACCouponStatuInfo. WriteTo, ReadFrom and Display all walk the
 * fields in tag order, and a tag number must not be reused for another field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCouponBase : JceStruct 
	{

		private long _lCid = (long)(0);

		public long lCid
		{
			get
			{
				return _lCid;
			}

			set
			{
				_lCid = value;
			}
		}

		/// <summary>
		/// The time fields are plain longs with no unit conversion here; whatever value the sender
		/// wrote is what ReadFrom stores.
		/// </summary>
		private long _lCreateTime = (long)(0);

		public long lCreateTime
		{
			get
			{
				return _lCreateTime;
			}

			set
			{
				_lCreateTime = value;
			}
		}

		public string sName
		{
			get
			{
				return _sName;
			}

			set
			{
				_sName = value;
			}
		}

		private string _sName = "";

		/// <summary>
		/// iPrice and iThreshold are 32-bit ints while the ids and times are 64-bit; nothing here
		/// checks iPrice against iThreshold, or lBgnTime against lEndTime.
		/// </summary>
		private int _iPrice = (int)(0);

		public int iPrice
		{
			get
			{
				return _iPrice;
			}

			set
			{
				_iPrice = value;
			}
		}

		private int _iThreshold = (int)(0);

		public int iThreshold
		{
			get
			{
				return _iThreshold;
			}

			set
			{
				_iThreshold = value;
			}
		}

		private long _lEndTime = (long)(0);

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

		/// <summary>
		/// lBgnTime takes tag 6 and lEndTime tag 5, so in the stream the end time comes before the
		/// begin time.
		/// </summary>
		private long _lBgnTime = (long)(0);

		public long lBgnTime
		{
			get
			{
				return _lBgnTime;
			}

			set
			{
				_lBgnTime = value;
			}
		}

		private int _iDispathType = (int)(0);

		public int iDispathType
		{
			get
			{
				return _iDispathType;
			}

			set
			{
				_iDispathType = value;
			}
		}

		private long _lPid = (long)(0);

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

		/// <summary>
		/// lPidZenterix is a second long id next to lPid and sits at tag 9; both start at 0 and are
		/// written and read independently.
		/// </summary>
		private long _lPidZenterix = (long)(0);

		public long lPidZenterix
		{
			get
			{
				return _lPidZenterix;
			}

			set
			{
				_lPidZenterix = value;
			}
		}

		public string sGroupId
		{
			get
			{
				return _sGroupId;
			}

			set
			{
				_sGroupId = value;
			}
		}

		private string _sGroupId = "";

		public string sCouponUrl
		{
			get
			{
				return _sCouponUrl;
			}

			set
			{
				_sCouponUrl = value;
			}
		}

		private string _sCouponUrl = "";

		private long _lPayUid = (long)(0);

		public long lPayUid
		{
			get
			{
				return _lPayUid;
			}

			set
			{
				_lPayUid = value;
			}
		}
		
		/// <summary>
		/// The three string fields pass true as a third argument, while the numeric fields use the
		/// two-argument overload.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lCid, 0);
			_os.Write(lCreateTime, 1);
			_os.Write(sName, 2, true);
			_os.Write(iPrice, 3);
			_os.Write(iThreshold, 4);
			_os.Write(lEndTime, 5);
			_os.Write(lBgnTime, 6);
			_os.Write(iDispathType, 7);
			_os.Write(lPid, 8);
			_os.Write(lPidZenterix, 9);
			_os.Write(sGroupId, 10, true);
			_os.Write(sCouponUrl, 11, true);
			_os.Write(lPayUid, 12);
		}

		/// <summary>
		/// Every field is read with the require flag false and absent tags keep the property's
		/// current value, so decoding into a reused instance can keep values from an earlier
		/// decode.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lCid = _is.Read(lCid, 0, false);
			lCreateTime = _is.Read(lCreateTime, 1, false);
			sName = _is.Read(sName, 2, false);
			iPrice = _is.Read(iPrice, 3, false);
			iThreshold = _is.Read(iThreshold, 4, false);
			lEndTime = _is.Read(lEndTime, 5, false);
			lBgnTime = _is.Read(lBgnTime, 6, false);
			iDispathType = _is.Read(iDispathType, 7, false);
			lPid = _is.Read(lPid, 8, false);
			lPidZenterix = _is.Read(lPidZenterix, 9, false);
			sGroupId = _is.Read(sGroupId, 10, false);
			sCouponUrl = _is.Read(sCouponUrl, 11, false);
			lPayUid = _is.Read(lPayUid, 12, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display(lCid, "lCid");
			_ds.Display(lCreateTime, "lCreateTime");
			_ds.Display(sName, "sName");
			_ds.Display(iPrice, "iPrice");
			_ds.Display(iThreshold, "iThreshold");
			_ds.Display(lEndTime, "lEndTime");
			_ds.Display(lBgnTime, "lBgnTime");
			_ds.Display(iDispathType, "iDispathType");
			_ds.Display(lPid, "lPid");
			_ds.Display(lPidZenterix, "lPidZenterix");
			_ds.Display(sGroupId, "sGroupId");
			_ds.Display(sCouponUrl, "sCouponUrl");
			_ds.Display(lPayUid, "lPayUid");
		}

	}
}
