/*
 * Sends a user id object at tag 0 and a long uid at tag 1. ReadFrom mirrors WriteTo tag for tag,
 * and Display prints both fields.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserProfileReq</summary>
	public sealed class GetUserProfileReq : Wup.Jce.JceStruct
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
		#endregion

		#region Serialize & Deserialize
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lUid, 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// The reads stay in ascending tag order, 0 then 1, the same order WriteTo emits them.
			// A missing tag 1 keeps lUid at 0 on a new instance.
			this.tId = _is.Read(tId, 0, false);
			this.lUid = _is.Read(lUid, 1, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lUid, "lUid");
		}
		#endregion
		#region Field
		private long _lUid = default(long);
		#endregion
	}
}
