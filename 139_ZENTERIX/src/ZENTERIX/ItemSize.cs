#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 玩具道具尺寸信息
/// </summary>
public sealed class ItemSize : Wup.Jce.JceStruct
{
	/// <summary>
	/// 图像部分高度
	/// </summary>
	public int iPicHeight
	{
		get
		{
			return _iPicHeight;
		}
		set
		{
			_iPicHeight = value;
		}
	}

	/// <summary>
	/// 图像部分宽度
	/// </summary>
	public int iPicWidth
	{
		get
		{
			return _iPicWidth;
		}
		set
		{
			_iPicWidth = value;
		}
	}

	/// <summary>
	/// 道具外框高度
	/// </summary>
	public int iItemHeight
	{
		get
		{
			return _iItemHeight;
		}
		set
		{
			_iItemHeight = value;
		}
	}

	/// <summary>
	/// 道具外框宽度
	/// </summary>
	public int iItemWidth
	{
		get
		{
			return _iItemWidth;
		}
		set
		{
			_iItemWidth = value;
		}
	}

	/// <summary>
	/// Height comes before width for both the picture (tags 0 and 1) and the frame (tags 2 and 3).
	/// Swapping them transposes the size without raising any error.
	/// </summary>
	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(iPicHeight, 0);
		_os.Write(iPicWidth, 1);
		_os.Write(iItemHeight, 2);
		_os.Write(iItemWidth, 3);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		iPicHeight = _is.Read(iPicHeight, 0, false);
		iPicWidth = _is.Read(iPicWidth, 1, false);
		iItemHeight = _is.Read(iItemHeight, 2, false);
		iItemWidth = _is.Read(iItemWidth, 3, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(iPicHeight, "iPicHeight");
		_ds.Display(iPicWidth, "iPicWidth");
		_ds.Display(iItemHeight, "iItemHeight");
		_ds.Display(iItemWidth, "iItemWidth");
	}

	/// <summary>
	/// All four default to 0, so an unset size has zero area. Guard any ratio such as iPicWidth /
	/// iPicHeight against division by zero.
	/// </summary>
	int _iPicHeight;

	int _iPicWidth;

	int _iItemHeight;

	int _iItemWidth;
}

}
