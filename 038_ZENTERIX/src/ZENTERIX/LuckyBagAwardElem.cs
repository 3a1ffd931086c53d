#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// Pairs one LuckyBagAwardId (tag 0) with an int count (tag 1), written, read and displayed in that
/// order.
/// </summary>
public sealed class LuckyBagAwardElem : Wup.Jce.JceStruct
{
	/// <summary>
	/// 奖项标识
	/// </summary>
	public LuckyBagAwardId tAwardId
	{
		get;
		set;
	}

	/// <summary>
	/// 获得改福袋的奖项个数
	/// </summary>
	public int iNum
	{
		get
		{
			return _iNum;
		}
		set
		{
			_iNum = value;
		}
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(tAwardId, 0);
		_os.Write(iNum, 1);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		// tAwardId has no initializer, so it stays null when tag 0 is missing.
		tAwardId = (LuckyBagAwardId) _is.Read(tAwardId, 0, false);
		iNum = _is.Read(iNum, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(tAwardId, "tAwardId");
		_ds.Display(iNum, "iNum");
	}

	int _iNum;
}

}
