/*
 * Response message that holds a list of user profiles at Jce tag 0. ReadFrom passes the current
 * list in as the fallback with the required flag false, so if the tag is absent the list is left
 * as it was.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX {
public sealed class GetUserProfileByRoomIdRsp: JceStruct
{
	public List<UserProfile> vPresenterInfo { get; set; }

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(vPresenterInfo, 0);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		vPresenterInfo = (List<UserProfile>)_is.Read<List<UserProfile>>(vPresenterInfo, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<UserProfile>(vPresenterInfo, "vPresenterInfo");
	}

}
}
