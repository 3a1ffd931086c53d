/*
 * Holds the answer to a sequence request: a return code under tag 0 and the sequence string under
 * tag 1. WriteTo encodes them, ReadFrom decodes them and Display prints them, each in that same
 * tag order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {


	public sealed class GetSequenceRsp : JceStruct {

		private int _iRetCode = 0;

		//返回码
		public int iRetCode
		{
			get { return _iRetCode;}
			set { this._iRetCode = value;}
		}

		private string _sSeq = "";

		public string sSeq
		{
			get { return _sSeq;}
			set { this._sSeq = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRetCode, 0);
			_os.Write(sSeq, 1, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iRetCode = _is.Read(this.iRetCode, 0, false);
			this.sSeq = _is.Read(this.sSeq, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iRetCode, "iRetCode");
			_ds.Display(this.sSeq, "sSeq");
		}
	}
}
