/*
 * A response record with one result code under tag 0, which WriteTo and ReadFrom share.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSUnRegisterGroupRsp: JceStruct
	{
		/// <summary>
		/// The default of 0 means success according to the doc comment, so an unset code reads as
		/// success.
		/// </summary>
		private int _iResCode = 0;
        /// <summary>
        /// 返回码 : 0: 成功，1: 请求非法
        /// </summary>
		public int iResCode
		{
			get
			{return _iResCode;}
			set
			{_iResCode = value;}
		}


		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iResCode, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iResCode = _is.Read(iResCode, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iResCode, $"{nameof(iResCode)}");
		}
	}
}
