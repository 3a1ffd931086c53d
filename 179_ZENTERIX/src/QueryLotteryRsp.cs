/*
 * Returns one page of lottery items as a list under tag 0, with a record count under tag 1.
 * WriteTo, ReadFrom and Display handle the two fields in that order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX {

	/// <summary>
	///返回竞猜结果
	/// </summary>
	public sealed class QueryLotteryRsp : JceStruct {

		public List<QueryLotteryItem> vItem { get; set; }

		private int _iTotal = 0;

		//返回的记录的数量
		public int iTotal
		{
			get { return _iTotal;}
			set { this._iTotal = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vItem, 0);
			_os.Write(iTotal, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The current list is handed to the reader, and the result is cast back to
			// List<QueryLotteryItem>.
			this.vItem = (List<QueryLotteryItem>) _is.Read(this.vItem, 0, false);
			this.iTotal = _is.Read(this.iTotal, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.vItem, "vItem");
			_ds.Display(this.iTotal, "iTotal");
		}
	}
}
