/*
 * Jce pair tying an ACCouponBase at tag 0 to its ACCouponStatuInfo at tag 1; lists of it appear in
 * the order panel replies, and a single one in ACCreateOrderReq.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCouponInfo : JceStruct 
	{
		
		public ACCouponBase tCP { get; set; } = null;

		public ACCouponStatuInfo tInfo { get; set; } = null;
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tCP, 0);
			_os.Write(tInfo, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tCP = (ACCouponBase)_is.Read(tCP, 0, false);
			tInfo = (ACCouponStatuInfo)_is.Read(tInfo, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tCP, "tCP");
			_ds.Display (tInfo, "tInfo");
		}

	}
}
