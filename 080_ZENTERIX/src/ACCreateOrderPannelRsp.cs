/*
 * Jce reply of six fields at tags 0 to 5: tRet, iPrice, lCost, tDisc, iDisType and the vCpInfo
 * list of ACCouponInfo. Display prints them in that same tag order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCreateOrderPannelRsp : JceStruct 
	{

		public ACCommRsp tRet { get; set; } = null;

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

		/// <summary>
		/// vCpInfo starts null; when tag 5 is missing on read, the list keeps its current value,
		/// which is null on a new object.
		/// </summary>
		public List<ACCouponInfo> vCpInfo { get; set; } = null;
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tRet, 0);
			_os.Write(iPrice, 1);
			_os.Write(lCost, 2);
			// Here tDisc is tag 3 and iDisType tag 4, the reverse of ACCreateOrderAffirmPannelRsp;
			// each class must keep its own numbering.
			_os.Write(tDisc, 3);
			_os.Write(iDisType, 4);
			_os.Write(vCpInfo, 5);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tRet = (ACCommRsp)_is.Read(tRet, 0, false);
			iPrice = _is.Read(iPrice, 1, false);
			lCost = _is.Read(lCost, 2, false);
			tDisc = (ACDiscountsPriceInfo)_is.Read(tDisc, 3, false);
			iDisType = _is.Read(iDisType, 4, false);
			vCpInfo = (List<ACCouponInfo>)_is.Read(vCpInfo, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tRet, "tRet");
			_ds.Display (iPrice, "iPrice");
			_ds.Display (lCost, "lCost");
			_ds.Display (tDisc, "tDisc");
			_ds.Display (iDisType, "iDisType");
			_ds.Display (vCpInfo, "vCpInfo");
		}

	}
}
