/*
 * Returns a list of long values at tag 0. WriteTo and ReadFrom share that single tag, and Display
 * prints the list by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserSubscriedLivePidsRsp</summary>
	public sealed class GetUserSubscriedLivePidsRsp : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>vPid</summary>
		public List<long> vPid { get; set; }
		#endregion

		#region Serialize & Deserialize
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// vPid has no initializer, so it is null at this point unless it was assigned first.
			_os.Write(vPid, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.vPid = _is.Read(vPid, 0, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vPid, "vPid");
		}
		#endregion
	}
}
