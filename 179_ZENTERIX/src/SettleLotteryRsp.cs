/*
 * Reports the result of settling a lottery: a return code under tag 0, a LotteryPanel under tag 1
 * and an optional error message under tag 2. The fields are encoded, decoded and printed in that
 * order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {

	/// <summary>
	///结算返回结果
	/// </summary>
	public sealed class SettleLotteryRsp : JceStruct {

		private int _iRet = 0;

		//结算返回码 0-成功 1-系统繁忙,请稍后再试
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
			this.iRet = _is.Read(this.iRet, 0, false);
			// The panel is read with its current value as the template and cast back to
			// LotteryPanel. If the tag is absent, tInfo keeps whatever it already held.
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
