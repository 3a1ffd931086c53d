/*
 * Requests a treasure-box UI list as a Jce struct with a user id under tag 0 and an int request
 * type under tag 1. Writing, reading and display all use that order.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 获取宝箱UI列表请求
/// </summary>
public sealed class GetTreasureBoxUIListReq : Wup.Jce.JceStruct
{
	/// <summary>
	/// 登录的用户UID
	/// </summary>
	public UserId tId
	{
		get;
		set;
	}

	/// <summary>
	/// 请求道具类型
	/// </summary>
	public int iReqType
	{
		get
		{
			return _iReqType;
		}
		set
		{
			_iReqType = value;
		}
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(tId, 0);
		_os.Write(iReqType, 1);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		tId = (UserId) _is.Read(tId, 0, false);
		// iReqType starts at 0 and keeps that value if tag 1 is absent, so 0 is what the other
		// side sees when no type is set.
		iReqType = _is.Read(iReqType, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(tId, "tId");
		_ds.Display(iReqType, "iReqType");
	}

	int _iReqType;
}

}
