/*
 * Jce reply with tRet at tag 0 and the string sOrderId at tag 1; ACCompliantCreateOrderRsp uses
 * the same two tags and adds tToast at tag 2.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACCreateOrderRsp : JceStruct 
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
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tRet, 0);
			_os.Write(sOrderId, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tRet = (ACCommRsp)_is.Read(tRet, 0, false);
			// sOrderId keeps its current value if tag 1 is absent from the stream.
			sOrderId = _is.Read(sOrderId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer (_os, _level);
			_ds.Display (tRet, "tRet");
			_ds.Display (sOrderId, "sOrderId");
		}

	}
}
