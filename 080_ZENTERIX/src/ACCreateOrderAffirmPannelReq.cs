/*
 * Jce request of seven fields at tags 0 to 6: tId, lMasterUid, iSkillId, iNum, sServiceId,
 * sCouponId and iAutoSelectCoupon. Every field defaults to zero, an empty string or null except
 * iAutoSelectCoupon, which starts at 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCreateOrderAffirmPannelReq : JceStruct 
	{

		public UserId tId { get; set; } = null;

		private long _lMasterUid = (long)(0);

		public long lMasterUid
		{
			get
			{
				return _lMasterUid;
			}

			set
			{
				_lMasterUid = value;
			}
		}

		/// <summary>
		/// iSkillId is tag 2 and iNum is tag 3 here, the reverse of ACCreateOrderPannelReq, where
		/// iNum is tag 2 and iSkillId is tag 3.
		/// </summary>
		private int _iSkillId = (int)(0);

		public int iSkillId
		{
			get
			{
				return _iSkillId;
			}

			set
			{
				_iSkillId = value;
			}
		}

		private int _iNum = (int)(0);

		public int iNum
		{
			get
			{
				return _iNum;
			}

			set
			{
				_iNum = value;
			}
		}

		public string sServiceId
		{
			get
			{
				return _sServiceId;
			}

			set
			{
				_sServiceId = value;
			}
		}

		private string _sServiceId = "";

		/// <summary>
		/// sCouponId travels as a string at tag 5, separate from the iAutoSelectCoupon flag at tag
		/// 6; nothing in this class relates the two.
		/// </summary>
		public string sCouponId
		{
			get
			{
				return _sCouponId;
			}

			set
			{
				_sCouponId = value;
			}
		}

		private string _sCouponId = "";

		/// <summary>
		/// This is the only non-zero default in the message. A fresh request writes 1 at tag 6
		/// unless a caller changes it, and ReadFrom keeps the current value when tag 6 is missing,
		/// which is 1 on a new object.
		/// </summary>
		private int _iAutoSelectCoupon = (int)(1);

		public int iAutoSelectCoupon
		{
			get
			{
				return _iAutoSelectCoupon;
			}

			set
			{
				_iAutoSelectCoupon = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lMasterUid, 1);
			_os.Write(iSkillId, 2);
			_os.Write(iNum, 3);
			_os.Write(sServiceId, 4, true);
			_os.Write(sCouponId, 5, true);
			_os.Write(iAutoSelectCoupon, 6);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			lMasterUid = _is.Read(lMasterUid, 1, false);
			iSkillId = _is.Read(iSkillId, 2, false);
			iNum = _is.Read(iNum, 3, false);
			sServiceId = _is.Read(sServiceId, 4, false);
			sCouponId = _is.Read(sCouponId, 5, false);
			iAutoSelectCoupon = _is.Read(iAutoSelectCoupon, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tId, "tId");
			_ds.Display (lMasterUid, "lMasterUid");
			_ds.Display (iSkillId, "iSkillId");
			_ds.Display (iNum, "iNum");
			_ds.Display (sServiceId, "sServiceId");
			_ds.Display (sCouponId, "sCouponId");
			_ds.Display (iAutoSelectCoupon, "iAutoSelectCoupon");
		}

	}
}
