/*
 * Holds a message string, a list of detail records, an int flag and a context string under tags 0
 * to 3. WriteTo and ReadFrom use matching tags, and Display prints the fields in tag order. The
 * int and string backing fields start at 0 or "", while the list starts null.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserViewLiveHistoryDetailRsp</summary>
	public sealed class GetUserViewLiveHistoryDetailRsp : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>sMessage</summary>
		public string sMessage
		{
			get => _sMessage;
			set => _sMessage = value;
		}
		/// <summary>vDetail</summary>
		public List<ZENTERIX.UserViewLiveRecordDetail> vDetail { get; set; }
		/// <summary>iHasMore</summary>
		public int iHasMore
		{
			get => _iHasMore;
			set => _iHasMore = value;
		}
		/// <summary>sContext</summary>
		public string sContext
		{
			get => _sContext;
			set => _sContext = value;
		}
		#endregion

		#region Serialize & Deserialize
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(sMessage, 0, true);
			_os.Write(vDetail, 1);
			// iHasMore is a plain int on the wire, so a reader sees 0 whenever tag 2 is absent or
			// was written as zero.
			_os.Write(iHasMore, 2);
			_os.Write(sContext, 3, true);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sMessage = _is.Read(sMessage, 0, false);
			// Here the list is tag 1, iHasMore is tag 2 and sContext comes last at tag 3. This
			// order differs from GetUserViewVideoHistoryRsp, so the two types do not share a wire
			// layout.
			this.vDetail = _is.Read(vDetail, 1, false);
			this.iHasMore = _is.Read(iHasMore, 2, false);
			this.sContext = _is.Read(sContext, 3, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
			_ds.Display(vDetail, "vDetail");
			_ds.Display(iHasMore, "iHasMore");
			_ds.Display(sContext, "sContext");
		}
		#endregion
		#region Field
		private string _sMessage = "";
		private int _iHasMore = default(int);
		private string _sContext = "";
		#endregion
	}
}
