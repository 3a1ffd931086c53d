/*
 * Answers a nickname search with a list of AdminUserNickInfo records under tag 0 and an int total
 * under tag 1. Both are written, read and displayed in that order.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class AdminUserNickSearchRsp : JceStruct
	{
		/// <summary>
		/// iTotal travels apart from the list and is never derived from it, so the two can differ,
		/// for example 20 records in the list against a total of 57.
		/// </summary>
		public List<AdminUserNickInfo> vUserNickInfo { get; set; }
		private int _iTotal=default(int);
		public int iTotal
		{
			get
			{
				return this._iTotal;
			}
			set
			{
				this._iTotal = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)this.vUserNickInfo, 0);
			_os.Write(this.iTotal, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vUserNickInfo = (List<AdminUserNickInfo>)_is.Read<List<AdminUserNickInfo>>(this.vUserNickInfo, 0, false);
			this.iTotal = _is.Read(this.iTotal, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<AdminUserNickInfo>(this.vUserNickInfo, "vUserNickInfo");
			jceDisplayer.Display(this.iTotal, "iTotal");
		}
	}
}
