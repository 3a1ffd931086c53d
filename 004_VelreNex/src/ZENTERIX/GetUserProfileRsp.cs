/*
 * Response message that wraps one nested user profile at Jce tag 0. Display passes it to
 * JceDisplayer under its property name.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class GetUserProfileRsp: JceStruct
{
	public UserProfile tUserProfile { get; set; }

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)tUserProfile, 0);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		tUserProfile = (UserProfile)_is.Read<UserProfile>(tUserProfile, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<UserProfile>(tUserProfile, "tUserProfile");
	}

}
}
