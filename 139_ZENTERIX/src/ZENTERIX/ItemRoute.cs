#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 玩具道具位置信息
/// </summary>
public sealed class ItemRoute : Wup.Jce.JceStruct
{
	/// <summary>
	/// 道具ID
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
	/// 水平坐标
	/// </summary>
	public int iXPos
	{
		get
		{
			return _iXPos;
		}
		set
		{
			_iXPos = value;
		}
	}

	/// <summary>
	/// 垂直坐标
	/// </summary>
	public int iYPos
	{
		get
		{
			return _iYPos;
		}
		set
		{
			_iYPos = value;
		}
	}

	/// <summary>
	/// The item id goes on tag 0, then x and y. No unit or origin is given, and the values are not
	/// range-checked.
	/// </summary>
	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(iItemType, 0);
		_os.Write(iXPos, 1);
		_os.Write(iYPos, 2);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		// Missing coordinates keep their current value, which is 0 on a fresh instance.
		iItemType = _is.Read(iItemType, 0, false);
		iXPos = _is.Read(iXPos, 1, false);
		iYPos = _is.Read(iYPos, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(iItemType, "iItemType");
		_ds.Display(iXPos, "iXPos");
		_ds.Display(iYPos, "iYPos");
	}

	int _iItemType;

	int _iXPos;

	int _iYPos;
}

}
