/*
 * Jce reply for order creation: an ACCommRsp at tag 0, the sOrderId string at tag 1 and an
 * ACCompliantToast at tag 2.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCompliantCreateOrderRsp : JceStruct 
	{

		public ACCommRsp tRet { get; set; } = null;

		public string sOrderId
		{
			get
			{
				return _sOrderId;
			}

			set
			{
				_sOrderId = value;
			}
		}

		private string _sOrderId = "";

		public ACCompliantToast tToast { get; set; } = null;
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tRet, 0);
			_os.Write(sOrderId, 1, true);
			_os.Write(tToast, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tRet = (ACCommRsp)_is.Read(tRet, 0, false);
			sOrderId = _is.Read(sOrderId, 1, false);
			// tToast is read with the require flag false, so a reply without tag 2 leaves it at
			// its current value, which is null on a new object.
			tToast = (ACCompliantToast)_is.Read(tToast, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tRet, "tRet");
			_ds.Display (sOrderId, "sOrderId");
			_ds.Display (tToast, "tToast");
		}

	}
}
