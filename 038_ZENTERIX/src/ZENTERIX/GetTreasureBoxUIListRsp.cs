/*
 * Wraps one list of TreasureBoxUICfg entries under tag 0, which is written, read and displayed as
 * a single field; the list is null until it is assigned or read.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 获取宝箱UI列表响应
/// 应用于：互动宝箱，付费弹幕UI刷新
/// </summary>
public sealed class GetTreasureBoxUIListRsp : Wup.Jce.JceStruct
{
	/// <summary>
	/// 宝箱UI展示配置列表
	/// </summary>
	public System.Collections.Generic.List<TreasureBoxUICfg> vCfg
	{
		get;
		set;
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(vCfg, 0);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		// The cast is needed because the stream's Read returns a less specific type than the
		// property's list type.
		vCfg = (System.Collections.Generic.List<TreasureBoxUICfg>) _is.Read(vCfg, 0, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(vCfg, "vCfg");
	}
}

}
