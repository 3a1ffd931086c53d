/*
 * A response record holding one check result under tag 0, which WriteTo and ReadFrom share.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSVerifyZenterixTokenRsp: JceStruct
	{
		/// <summary>
		/// Only 1 means success, so the default of 0 reads as a failed check until a value is set
		/// or read.
		/// </summary>
		private int _iValidate = 0;
        /// <summary>
        /// 是否检测成功 1表示成功，其他值表示检测失败
        /// </summary>
		public int iValidate
		{
			get
			{return _iValidate;}
			set
			{_iValidate = value;}
		}


		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iValidate, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iValidate = _is.Read(iValidate, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iValidate, $"{nameof(iValidate)}");
		}
	}
}
