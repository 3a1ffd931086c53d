/*
 * Describes how an award is shown, as a Jce struct: a LuckyBagAwardId under tag 0, name and icon
 * strings under tags 1 and 2, and an int price under tag 3. WriteTo, ReadFrom and Display all
 * follow that order.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 福袋奖项UI定义
/// </summary>
public sealed class LuckyBagAwardUI : Wup.Jce.JceStruct
{
	/// <summary>
	/// 物品标识
	/// </summary>
	public LuckyBagAwardId tAwardId
	{
		// Auto-property with no initializer, so it is null until set or read from tag 0.
		get;
		set;
	}

	/// <summary>
	/// 物品名称
	/// </summary>
	public string sAwardName
	{
		get
		{
			return _sAwardName;
		}
		set
		{
			_sAwardName = value;
		}
	}

	/// <summary>
	/// 物品图标名称
	/// </summary>
	public string sAwardIcon
	{
		get
		{
			return _sAwardIcon;
		}
		set
		{
			_sAwardIcon = value;
		}
	}

	/// <summary>
	/// 物品价格
	/// </summary>
	public int iPrice
	{
		// Stored as an int with no range check; its unit is not set in this struct.
		get
		{
			return _iPrice;
		}
		set
		{
			_iPrice = value;
		}
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(tAwardId, 0);
		_os.Write(sAwardName, 1, true);
		_os.Write(sAwardIcon, 2, true);
		_os.Write(iPrice, 3);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		tAwardId = (LuckyBagAwardId) _is.Read(tAwardId, 0, false);
		sAwardName = _is.Read(sAwardName, 1, false);
		sAwardIcon = _is.Read(sAwardIcon, 2, false);
		iPrice = _is.Read(iPrice, 3, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(tAwardId, "tAwardId");
		_ds.Display(sAwardName, "sAwardName");
		_ds.Display(sAwardIcon, "sAwardIcon");
		_ds.Display(iPrice, "iPrice");
	}

	string _sAwardName = "";

	string _sAwardIcon = "";

	int _iPrice;
}

}
