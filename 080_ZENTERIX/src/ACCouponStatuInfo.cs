/*
 * Jce struct of seven per-coupon status fields at tags 0 to 6: iStatus, sId, lGetTime, sOid, lUid,
 * sCouponUrl and lUseTime. It is the second half of ACCouponInfo, alongside the ACCouponBase.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCouponStatuInfo : JceStruct 
	{

		/// <summary>
		/// iStatus starts at 0, and ReadFrom leaves it there when tag 0 is absent, so a missing
		/// status cannot be told apart from a 0 that was actually sent.
		/// </summary>
		private int _iStatus = (int)(0);

		public int iStatus
		{
			get
			{
				return _iStatus;
			}

			set
			{
				_iStatus = value;
			}
		}

		public string sId
		{
			get
			{
				return _sId;
			}

			set
			{
				_sId = value;
			}
		}

		private string _sId = "";

		private long _lGetTime = (long)(0);

		public long lGetTime
		{
			get
			{
				return _lGetTime;
			}

			set
			{
				_lGetTime = value;
			}
		}

		public string sOid
		{
			get
			{
				return _sOid;
			}

			set
			{
				_sOid = value;
			}
		}

		private string _sOid = "";

		private long _lUid = (long)(0);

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

		/// <summary>
		/// lUseTime, like lGetTime, is a long starting at 0, so it reads as 0 unless the sender
		/// filled tag 6.
		/// </summary>
		private long _lUseTime = (long)(0);

		public long lUseTime
		{
			get
			{
				return _lUseTime;
			}

			set
			{
				_lUseTime = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iStatus, 0);
			_os.Write(sId, 1, true);
			_os.Write(lGetTime, 2);
			_os.Write(sOid, 3, true);
			_os.Write(lUid, 4);
			_os.Write(sCouponUrl, 5, true);
			_os.Write(lUseTime, 6);
		}

		/// <summary>
		/// Reads run in ascending tag order, mirroring WriteTo; renumbering a tag on one side only
		/// breaks decoding of that field.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iStatus = _is.Read(iStatus, 0, false);
			sId = _is.Read(sId, 1, false);
			lGetTime = _is.Read(lGetTime, 2, false);
			sOid = _is.Read(sOid, 3, false);
			lUid = _is.Read(lUid, 4, false);
			sCouponUrl = _is.Read(sCouponUrl, 5, false);
			lUseTime = _is.Read(lUseTime, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display(iStatus, "iStatus");
			_ds.Display(sId, "sId");
			_ds.Display(lGetTime, "lGetTime");
			_ds.Display(sOid, "sOid");
			_ds.Display(lUid, "lUid");
			_ds.Display(sCouponUrl, "sCouponUrl");
			_ds.Display(lUseTime, "lUseTime");
		}

	}
}
