/*
 * Carries a user id, a long uid and a context string under tags 0 to 2. WriteTo, ReadFrom and
 * Display handle the fields in the same order, and sContext starts as "" rather than null.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserViewLiveHistoryDetailReq</summary>
	public sealed class GetUserViewLiveHistoryDetailReq : Wup.Jce.JceStruct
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
			// Like every string field in these structs, sContext is written with the
			// three-argument Write overload.
			_os.Write(sContext, 2, true);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = _is.Read(tId, 0, false);
			this.lUid = _is.Read(lUid, 1, false);
			// An absent tag 2 leaves sContext at its initial "", so a sender that omits this field
			// still decodes without error.
			this.sContext = _is.Read(sContext, 2, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lUid, "lUid");
			_ds.Display(sContext, "sContext");
		}
		#endregion
		#region Field
		private long _lUid = default(long);
		private string _sContext = "";
		#endregion
	}
}
