/*
 * A response record with a single string remark under tag 0 that WriteTo and ReadFrom share. The
 * remark defaults to an empty string until it is set or read.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSUNVerifyRsp: JceStruct
	{
		private string _sMsg = "";
        /// <summary>
        /// 备注字段
        /// </summary>
		public string sMsg
		{
			get
			{return _sMsg;}
			set
			{_sMsg = value;}
		}


		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMsg, 0, false);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			sMsg = _is.Read(sMsg, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sMsg, $"{nameof(sMsg)}");
		}
	}
}
