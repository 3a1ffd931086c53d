/*
 * Identifies an award as a Jce struct by an int type under tag 0 and a string id under tag 1. Only
 * the two values together identify an award.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 福袋奖项标识
/// </summary>
public sealed class LuckyBagAwardId : Wup.Jce.JceStruct
{
	/// <summary>
	/// 奖项类型 ITEM_TYPE_GA = 469/ITEM TYPE R = 117 ...
	/// </summary>
	public int iType
	{
		get
		{
			return _iType;
		}
		set
		{
			_iType = value;
		}
	}

	/// <summary>
	/// 奖项ID
	/// </summary>
	public string sId
	{
		get
		{
			return _sId;
		}
		set
		{
			_sId = value;
		}
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(iType, 0);
		// The string is written with the extra true argument, unlike the int.
		_os.Write(sId, 1, true);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		iType = _is.Read(iType, 0, false);
		// A missing tag 1 leaves sId as its current value, which is an empty string on a fresh
		// object.
		sId = _is.Read(sId, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(iType, "iType");
		_ds.Display(sId, "sId");
	}

	int _iType;

	string _sId = "";
}

}
