/*
 * Carries a presenter uid under tag 0 and an int live type under tag 1 as a Jce struct. Both are
 * written, read and displayed in that order and default to 0 when absent.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 礼物配置变更通知
/// 礼物配置tab全量重新加载
/// 为了防止增量通知挂掉导致端上数据不一致，降级直播开关打开时，增量通知改为每5分钟推送这个全量通知
/// </summary>
public sealed class ItemReloadBroadcastMessage : Wup.Jce.JceStruct
{
	/// <summary>
	/// Written and read under tag 0.
	/// </summary>
	public long lPresenterUid
	{
		get
		{
			return _lPresenterUid;
		}
		set
		{
			_lPresenterUid = value;
		}
	}

	/// <summary>
	/// Written and read under tag 1; stored as given with no range check.
	/// </summary>
	public int iLiveType
	{
		get
		{
			return _iLiveType;
		}
		set
		{
			_iLiveType = value;
		}
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(lPresenterUid, 0);
		_os.Write(iLiveType, 1);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		lPresenterUid = _is.Read(lPresenterUid, 0, false);
		iLiveType = _is.Read(iLiveType, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(lPresenterUid, "lPresenterUid");
		_ds.Display(iLiveType, "iLiveType");
	}

	long _lPresenterUid;

	int _iLiveType;
}

}
