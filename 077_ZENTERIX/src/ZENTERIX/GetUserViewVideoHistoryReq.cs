/*
 * Carries a user id, a long uid, an int flag and a context string at tags 0 to 3. WriteTo emits
 * them in ascending tag order, ReadFrom reads them back the same way, and Display prints each by
 * name. The non-object fields begin as 0 or "".
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserViewVideoHistoryReq</summary>
	public sealed class GetUserViewVideoHistoryReq : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>tId</summary>
		public ZENTERIX.UserId tId { get; set; } = default(ZENTERIX.UserId);
		/// <summary>lUid</summary>
		public long lUid
		{
			get => _lUid;
			set => _lUid = value;
		}
		/// <summary>iNeedInfo</summary>
		public int iNeedInfo
		{
			get => _iNeedInfo;
			set => _iNeedInfo = value;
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
			_os.Write(tId, 0);
			_os.Write(lUid, 1);
			// iNeedInfo is written as a plain int at tag 2, so a reader cannot tell 0 from an
			// unset value.
			_os.Write(iNeedInfo, 2);
			_os.Write(sContext, 3, true);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = _is.Read(tId, 0, false);
			this.lUid = _is.Read(lUid, 1, false);
			this.iNeedInfo = _is.Read(iNeedInfo, 2, false);
			// Each optional read keeps the current value when its tag is missing. For a new
			// instance that means 0 for the numbers and "" for sContext.
			this.sContext = _is.Read(sContext, 3, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lUid, "lUid");
			_ds.Display(iNeedInfo, "iNeedInfo");
			_ds.Display(sContext, "sContext");
		}
		#endregion
		#region Field
		private long _lUid = default(long);
		private int _iNeedInfo = default(int);
		private string _sContext = "";
		#endregion
	}
}
