/*
 * Jce reply carrying sMessage, iPrice, lCost and iDisType plus the nested tDisc, tRebate,
 * tService, a single tCoupon and the vCoupon list, at tags 0 to 8. Unlike ACCreateOrderPannelRsp,
 * it has no ACCommRsp field.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCreateOrderAffirmPannelRsp : JceStruct 
	{

		private string _sMessage = "";

		public string sMessage
		{
			get
			{
				return _sMessage;
			}

			set
			{
				_sMessage = value;
			}
		}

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
		/// tDisc is declared before iDisType but written at tag 4, after iDisType at tag 3; only
		/// the tag numbers fix the position in the stream.
		/// </summary>
		public ACDiscountsPriceInfo tDisc { get; set; } = null;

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

		public ACGameCoinRebateInfo tRebate { get; set; } = null;

		public ACOrderServiceInfo tService { get; set; } = null;

		public ACCouponInfo tCoupon { get; set; } = null;

		/// <summary>
		/// vCoupon is a list of ACCouponInfo at tag 8, next to the single tCoupon at tag 7; both
		/// start null and keep their current values if their tags are absent.
		/// </summary>
		public List<ACCouponInfo> vCoupon { get; set; } = null;
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMessage, 0, true);
			_os.Write(iPrice, 1);
			_os.Write(lCost, 2);
			_os.Write(iDisType, 3);
			// Compared with ACCreateOrderPannelRsp, tDisc and iDisType swap tags (4 and 3 here, 3
			// and 4 there), so the two replies cannot share one decoding routine.
			_os.Write(tDisc, 4);
			_os.Write(tRebate, 5);
			_os.Write(tService, 6);
			_os.Write(tCoupon, 7);
			_os.Write(vCoupon, 8);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sMessage = _is.Read(sMessage, 0, false);
			iPrice = _is.Read(iPrice, 1, false);
			lCost = _is.Read(lCost, 2, false);
			iDisType = _is.Read(iDisType, 3, false);
			tDisc = (ACDiscountsPriceInfo)_is.Read(tDisc, 4, false);
			tRebate = (ACGameCoinRebateInfo)_is.Read(tRebate, 5, false);
			tService = (ACOrderServiceInfo)_is.Read(tService, 6, false);
			tCoupon = (ACCouponInfo)_is.Read(tCoupon, 7, false);
			vCoupon = (List<ACCouponInfo>)_is.Read(vCoupon, 8, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (sMessage, "sMessage");
			_ds.Display (iPrice, "iPrice");
			_ds.Display (lCost, "lCost");
			_ds.Display (iDisType, "iDisType");
			_ds.Display (tDisc, "tDisc");
			_ds.Display (tRebate, "tRebate");
			_ds.Display (tService, "tService");
			_ds.Display (tCoupon, "tCoupon");
			_ds.Display (vCoupon, "vCoupon");
		}

	}
}
