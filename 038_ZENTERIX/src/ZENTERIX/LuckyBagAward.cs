/*
 * Holds a lucky-bag award as a Jce struct: uid, award info string, LuckyBagUsr user info, total
 * price and a list of LuckyBagAwardElem entries. Tags start at 1 and skip 0 and 3, so the used
 * tags are 1, 2, 4, 5 and 6. WriteTo, ReadFrom and Display handle them in that order. tUsrInfo and
 * vAwardElems are auto-properties that stay null until set or read.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 福袋礼物半收费的增加奖励，包补奖励
/// </summary>
public sealed class LuckyBagAward : Wup.Jce.JceStruct
{
	/// <summary>
	/// 参与福袋用户USERID,暂时没用字段，先预留着
	/// </summary>
	public long lUid
	{
		get
		{
			return _lUid;
		}
		set
		{
			_lUid = value;
		}
	}

	/// <summary>
	/// 参与福袋用户中头奖的用户信息,json格式的字符串
	/// </summary>
	public string sAwardInfo
	{
		// A JSON string kept alongside tUsrInfo; the two are sent as separate tags and nothing
		// here keeps them in step.
		get
		{
			return _sAwardInfo;
		}
		set
		{
			_sAwardInfo = value;
		}
	}

	/// <summary>
	/// 参与福袋用户中头奖的用户信息
	/// </summary>
	public LuckyBagUsr tUsrInfo
	{
		get;
		set;
	}

	/// <summary>
	/// 本次福袋的总面值
	/// </summary>
	public int iTotalPrice
	{
		get
		{
			return _iTotalPrice;
		}
		set
		{
			_iTotalPrice = value;
		}
	}

	/// <summary>
	/// 参与福袋的各种礼物的奖券奖项个数
	/// </summary>
	public System.Collections.Generic.List<LuckyBagAwardElem> vAwardElems
	{
		get;
		set;
	}

	/// <summary>
	/// Tags 0 and 3 are not used; new fields must avoid reusing numbers the other side already
	/// reads differently.
	/// </summary>
	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(lUid, 1);
		_os.Write(sAwardInfo, 2, true);
		_os.Write(tUsrInfo, 4);
		_os.Write(iTotalPrice, 5);
		_os.Write(vAwardElems, 6);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		lUid = _is.Read(lUid, 1, false);
		sAwardInfo = _is.Read(sAwardInfo, 2, false);
		tUsrInfo = (LuckyBagUsr) _is.Read(tUsrInfo, 4, false);
		iTotalPrice = _is.Read(iTotalPrice, 5, false);
		vAwardElems = (System.Collections.Generic.List<LuckyBagAwardElem>) _is.Read(vAwardElems, 6, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(lUid, "lUid");
		_ds.Display(sAwardInfo, "sAwardInfo");
		_ds.Display(tUsrInfo, "tUsrInfo");
		_ds.Display(iTotalPrice, "iTotalPrice");
		_ds.Display(vAwardElems, "vAwardElems");
	}

	long _lUid;

	string _sAwardInfo = "";

	int _iTotalPrice;
}

}
