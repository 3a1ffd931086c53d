/*
 * Jce request of thirteen fields at tags 0 to 12. Tags 0 to 3 repeat ACCreateOrderPannelReq, and
 * tags 4 to 12 add iServiceTime, iPayType, iSrcType, sSrcExt, iPrice, tDisc, lCost, tCP and
 * iDisType. The price, cost, discount and coupon fields share names with fields in
 * ACCreateOrderPannelRsp, but nothing here copies or checks them.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCreateOrderReq : JceStruct 
	{

		public UserId tId { get; set; } = null;

		private long _lMTUid = (long)(0);

		public long lMTUid
		{
			get
			{
				return _lMTUid;
			}

			set
			{
				_lMTUid = value;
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

		/// <summary>
		/// iServiceTime is backed by a long, unlike the int fields around it; its Read call returns
		/// a long because a long is passed in.
		/// </summary>
		private long _iServiceTime = (long)(0);

		public long iServiceTime
		{
			get
			{
				return _iServiceTime;
			}

			set
			{
				_iServiceTime = value;
			}
		}

		private int _iPayType = (int)(0);

		public int iPayType
		{
			get
			{
				return _iPayType;
			}

			set
			{
				_iPayType = value;
			}
		}

		private int _iSrcType = (int)(0);

		public int iSrcType
		{
			get
			{
				return _iSrcType;
			}

			set
			{
				_iSrcType = value;
			}
		}

		public string sSrcExt
		{
			get
			{
				return _sSrcExt;
			}

			set
			{
				_sSrcExt = value;
			}
		}

		private string _sSrcExt = "";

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

		/// <summary>
		/// tDisc at tag 9 comes before lCost at tag 10. In ACCreateOrderPannelRsp, lCost at tag 2
		/// comes before tDisc at tag 3, so each class's field order follows its own tags.
		/// </summary>
		public ACDiscountsPriceInfo tDisc { get; set; } = null;

		private long _lCost = (long)(0);

		public long lCost
		{
			get
			{
				return _lCost;
			}

			set
			{
				_lCost = value;
			}
		}

		/// <summary>
		/// tCP is a whole ACCouponInfo, base and status together, rather than the sCouponId string
		/// that ACCreateOrderAffirmPannelReq sends.
		/// </summary>
		public ACCouponInfo tCP { get; set; } = null;

		private int _iDisType = (int)(0);

		public int iDisType
		{
			get
			{
				return _iDisType;
			}

			set
			{
				_iDisType = value;
			}
		}
		
		/// <summary>
		/// WriteTo emits tags 0 to 12 in order; sSrcExt, the only string field, gets the
		/// three-argument overload and every other field the two-argument one.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lMTUid, 1);
			_os.Write(iNum, 2);
			_os.Write(iSkillId, 3);
			_os.Write(iServiceTime, 4);
			_os.Write(iPayType, 5);
			_os.Write(iSrcType, 6);
			_os.Write(sSrcExt, 7, true);
			_os.Write(iPrice, 8);
			_os.Write(tDisc, 9);
			_os.Write(lCost, 10);
			_os.Write(tCP, 11);
			_os.Write(iDisType, 12);
		}

		/// <summary>
		/// Each Read keeps the property's current value when its tag is absent, so a sender that
		/// omits tags 4 to 12 leaves those fields at 0, an empty string or null on a new object.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			lMTUid = _is.Read(lMTUid, 1, false);
			iNum = _is.Read(iNum, 2, false);
			iSkillId = _is.Read(iSkillId, 3, false);
			iServiceTime = _is.Read(iServiceTime, 4, false);
			iPayType = _is.Read(iPayType, 5, false);
			iSrcType = _is.Read(iSrcType, 6, false);
			sSrcExt = _is.Read(sSrcExt, 7, false);
			iPrice = _is.Read(iPrice, 8, false);
			tDisc = (ACDiscountsPriceInfo)_is.Read(tDisc, 9, false);
			lCost = _is.Read(lCost, 10, false);
			tCP = (ACCouponInfo)_is.Read(tCP, 11, false);
			iDisType = _is.Read(iDisType, 12, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tId, "tId");
			_ds.Display (lMTUid, "lMTUid");
			_ds.Display (iNum, "iNum");
			_ds.Display (iSkillId, "iSkillId");
			_ds.Display (iServiceTime, "iServiceTime");
			_ds.Display (iPayType, "iPayType");
			_ds.Display (iSrcType, "iSrcType");
			_ds.Display (sSrcExt, "sSrcExt");
			_ds.Display (iPrice, "iPrice");
			_ds.Display (tDisc, "tDisc");
			_ds.Display (lCost, "lCost");
			_ds.Display (tCP, "tCP");
			_ds.Display (iDisType, "iDisType");
		}

	}
}
