/*
 * Request message that carries a user identity at Jce tag 0 and a list of room ids at tag 1.
 * WriteTo and ReadFrom must use the same tag for each field, or a round trip will not restore both
 * values.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX {
public sealed class GetUserProfileByRoomIdReq: JceStruct
{
	public UserId tId { get; set; }

	public List<int> vRoomId { get; set; }

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)tId, 0);
		_os.Write(vRoomId, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		tId = (UserId)_is.Read<UserId>(tId, 0, false);
		vRoomId = (List<int>)_is.Read<List<int>>(vRoomId, 1, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<UserId>(tId, "tId");
		_ds.Display<int>(vRoomId, "vRoomId");
	}
}
}
