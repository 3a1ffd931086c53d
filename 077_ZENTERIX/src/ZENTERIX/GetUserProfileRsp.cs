/*
 * Wraps one nested profile struct at tag 0. The Jce stream and the displayer handle it as a single
 * field for encoding, decoding and display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>GetUserProfileRsp</summary>
	public sealed class GetUserProfileRsp : Wup.Jce.JceStruct
	{
		#region Property
		/// <summary>tUserProfile</summary>
		public ZENTERIX.UserProfile tUserProfile { get; set; }
		#endregion

		#region Serialize & Deserialize
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(tUserProfile, 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// tUserProfile has no initializer, so it stays null until a read supplies tag 0.
			this.tUserProfile = _is.Read(tUserProfile, 0, false);
		}
		#endregion

		#region Display
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tUserProfile, "tUserProfile");
		}
		#endregion
	}
}
