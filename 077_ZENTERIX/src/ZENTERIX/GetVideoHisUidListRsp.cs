/*
 * Mirrors the request exactly: a user id at tag 0 and a list of long uids at tag 1, each encoded,
 * decoded and displayed in that order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetVideoHisUidListRsp</summary>
	public sealed class GetVideoHisUidListRsp : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>tId</summary>
		public ZENTERIX.UserId tId { get; set; } = default(ZENTERIX.UserId);
		/// <summary>vUid</summary>
		public List<long> vUid { get; set; }
		#endregion

		#region Serialize & Deserialize
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(vUid, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = _is.Read(tId, 0, false);
			// vUid has no initializer, so a new instance that reads a stream without tag 1 keeps
			// it null.
			this.vUid = _is.Read(vUid, 1, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(vUid, "vUid");
		}
		#endregion
	}
}
