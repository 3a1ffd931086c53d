/*
 * Carries only a user id at tag 0. The three overrides encode, decode and display it in the same
 * way.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserSubscriedLivePidsReq</summary>
	public sealed class GetUserSubscriedLivePidsReq : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>tId</summary>
		public ZENTERIX.UserId tId { get; set; } = default(ZENTERIX.UserId);
		#endregion

		#region Serialize & Deserialize
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tId, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// The read is optional: when tag 0 is absent, tId keeps its default(UserId) starting
			// value.
			this.tId = _is.Read(tId, 0, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
		}
		#endregion
	}
}
