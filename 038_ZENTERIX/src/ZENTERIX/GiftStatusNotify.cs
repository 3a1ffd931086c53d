/*
 * Carries a gift status notice as a Jce struct: a list of gift ids under tag 0, one int status
 * under tag 1 and an anchor id under tag 2, all handled in that tag order.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 道具禁用通知
/// </summary>
public sealed class GiftStatusNotify : Wup.Jce.JceStruct
{
	/// <summary>
	/// 礼物ID，json中使用
	/// </summary>
	public System.Collections.Generic.List<int> vGiftId
	{
		get;
		set;
	}

	/// <summary>
	/// 1:可用，0不可用
	/// </summary>
	public int iStatus
	{
		get
		{
			return _iStatus;
		}
		set
		{
			_iStatus = value;
		}
	}

	/// <summary>
	/// 主播ID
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
		_os.Write(vGiftId, 0);
		_os.Write(iStatus, 1);
		_os.Write(lPid, 2);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		// vGiftId stays null if tag 0 is absent, so readers must handle a null list as well as an
		// empty one.
		vGiftId = (System.Collections.Generic.List<int>) _is.Read(vGiftId, 0, false);
		iStatus = _is.Read(iStatus, 1, false);
		lPid = _is.Read(lPid, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(vGiftId, "vGiftId");
		_ds.Display(iStatus, "iStatus");
		_ds.Display(lPid, "lPid");
	}

	int _iStatus;

	long _lPid;
}

}
