/*
 * Returns the outcome of publishing a lottery, using the same layout as the settlement result: the
 * return code at tag 0, a LotteryPanel at tag 1 and the error text at tag 2. The fields are
 * written, read and displayed in that order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {

	/// <summary>
	///发布返回结果
	/// </summary>
	public sealed class StartLotteryRsp : JceStruct {

		/// <summary>
		/// Only 0 means success; each of the codes 1 to 3 marks a different failure.
		/// </summary>
		private int _iRet = 0;

		//发布返回码 0-成功 1-竞猜不合法 2-无权限 3-系统繁忙
		public int iRet
		{
			get { return _iRet;}
			set { this._iRet = value;}
		}

		public LotteryPanel tInfo { get; set; }
		private string _sErrMsg = "";

		//错误信息 可为空
		public string sErrMsg
		{
			get { return _sErrMsg;}
			set { this._sErrMsg = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRet, 0);
			_os.Write(this.tInfo, 1);
			_os.Write(sErrMsg, 2, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// If tag 0 is missing, iRet keeps its current value, which is 0 (the success code) on
			// a fresh object.
			this.iRet = _is.Read(this.iRet, 0, false);
			this.tInfo = (LotteryPanel) _is.Read(this.tInfo, 1, false);
			this.sErrMsg = _is.Read(this.sErrMsg, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iRet, "iRet");
			_ds.Display(this.tInfo, "tInfo");
			_ds.Display(this.sErrMsg, "sErrMsg");
		}
	}
}
