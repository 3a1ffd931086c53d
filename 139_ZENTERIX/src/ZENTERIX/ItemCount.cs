#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// Pairs an item type with its count. The count is 64-bit, so narrowing it to int can overflow for
/// large counts.
/// </summary>
public sealed class ItemCount : Wup.Jce.JceStruct
{
	/// <summary>
	/// 物品类型
	/// </summary>
	public int iItemType
	{
		get
		{
			return _iItemType;
		}
		set
		{
			_iItemType = value;
		}
	}

	/// <summary>
	/// 物品个数
	/// </summary>
	public long lItemCount
	{
		get
		{
			return _lItemCount;
		}
		set
		{
			_lItemCount = value;
		}
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(iItemType, 0);
		_os.Write(lItemCount, 1);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		iItemType = _is.Read(iItemType, 0, false);
		lItemCount = _is.Read(lItemCount, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(iItemType, "iItemType");
		_ds.Display(lItemCount, "lItemCount");
	}

	int _iItemType;

	long _lItemCount;
}

}
