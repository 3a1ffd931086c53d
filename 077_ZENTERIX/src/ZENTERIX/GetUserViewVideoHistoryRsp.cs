/*
 * Holds a message string, a list of view records, a context string and an int flag under tags 0 to
 * 3. Reading, writing and display all follow that tag order. The list starts null, while the other
 * fields start at "" or 0.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserViewVideoHistoryRsp</summary>
	public sealed class GetUserViewVideoHistoryRsp : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>sMessage</summary>
		public string sMessage
		{
			get => _sMessage;
			set => _sMessage = value;
		}
		/// <summary>vRecord</summary>
		public List<ZENTERIX.UserViewVideoRecord> vRecord { get; set; }
		/// <summary>sContext</summary>
		public string sContext
		{
			get => _sContext;
			set => _sContext = value;
		}
		/// <summary>iHasMore</summary>
		public int iHasMore
		{
			get => _iHasMore;
			set => _iHasMore = value;
		}
		#endregion

		#region Serialize & Deserialize
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(sMessage, 0, true);
			_os.Write(vRecord, 1);
			// Here sContext takes tag 2 and iHasMore tag 3, the reverse of
			// GetUserViewLiveHistoryDetailRsp, so the tags must be kept per type and never copied
			// across.
			_os.Write(sContext, 2, true);
			_os.Write(iHasMore, 3);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sMessage = _is.Read(sMessage, 0, false);
			// vRecord starts null. If tag 1 is absent, the read returns the value passed in, so
			// the list stays null.
			this.vRecord = _is.Read(vRecord, 1, false);
			this.sContext = _is.Read(sContext, 2, false);
			this.iHasMore = _is.Read(iHasMore, 3, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sMessage, "sMessage");
			_ds.Display(vRecord, "vRecord");
			_ds.Display(sContext, "sContext");
			_ds.Display(iHasMore, "iHasMore");
		}
		#endregion
		#region Field
		private string _sMessage = "";
		private string _sContext = "";
		private int _iHasMore = default(int);
		#endregion
	}
}
