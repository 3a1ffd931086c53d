/*
 * Wraps the list of changed prop ids under tag 0 as a Jce struct, written, read and displayed as
 * one field.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

/// <summary>
/// 礼物配置变更通知
/// 增量更新礼物配置tab
/// </summary>
public sealed class ItemUpdateBroadcastMessage : Wup.Jce.JceStruct
{
	/// <summary>
	/// 发生改动的propId列表
	/// </summary>
	public System.Collections.Generic.List<int> vPropsId
	{
		get;
		set;
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(vPropsId, 0);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		// The list stays null if tag 0 is absent, which differs from an empty list of changes.
		vPropsId = (System.Collections.Generic.List<int>) _is.Read(vPropsId, 0, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(vPropsId, "vPropsId");
	}
}

}
