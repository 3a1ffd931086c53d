/*
 * Requests a treasure-box panel as a Jce struct with a user id under tag 0 and an anchor id under
 * tag 1. WriteTo, ReadFrom and Display handle the two fields in the same tag order.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 获取宝箱面板请求
/// </summary>
public sealed class GetTreasureBoxPanelReq : Wup.Jce.JceStruct
{
	/// <summary>
	/// 登录的用户UID
	/// （用于用户的可用道具数据）
	/// </summary>
	public UserId tId
	{
		get;
		set;
	}

	/// <summary>
	/// 主播PID
	/// （用于获取有效的道具id列表）
	/// </summary>
	public long lPid
	{
		get
		{
			return _lPid;
		}
		set
		{
			_lPid = value;
		}
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(tId, 0);
		_os.Write(lPid, 1);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		// tId has no initializer, so it stays null when tag 0 is missing from the input.
		tId = (UserId) _is.Read(tId, 0, false);
		lPid = _is.Read(lPid, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(tId, "tId");
		_ds.Display(lPid, "lPid");
	}

	long _lPid;
}

}
