/*
 * A three-field response record written to and read from Jce streams, with Display for printing.
 * WriteTo and ReadFrom pair each field with the same fixed tag, 0 to 2. The other side finds a
 * value by that tag, so a number must not change once in use.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSRegisterRsp: JceStruct
	{
		/// <summary>
		/// Starts at 0, which the doc comment counts as success, so an unset code reads as success.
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
		private long _lRequestId = 0L;
        /// <summary>
        /// 请求ID
        /// </summary>
		public long lRequestId
		{
			get
			{return _lRequestId;}
			set
			{_lRequestId = value;}
		}
		private string _sMessage = "";
        /// <summary>
        /// 错误消息
        /// </summary>
		public string sMessage
		{
			get
			{return _sMessage;}
			set
			{_sMessage = value;}
		}


		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iResCode, 0);
			_os.Write(lRequestId, 1);
			// The message goes under tag 2 after the two numeric fields, in the same order
			// ReadFrom uses.
			_os.Write(sMessage, 2, false);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iResCode = _is.Read(iResCode, 0, false);
			lRequestId = _is.Read(lRequestId, 1, false);
			sMessage = _is.Read(sMessage, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iResCode, $"{nameof(iResCode)}");
			_ds.Display(this.lRequestId, $"{nameof(lRequestId)}");
			_ds.Display(this.sMessage, $"{nameof(sMessage)}");
		}
	}
}
