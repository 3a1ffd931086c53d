/*
 * Wraps one list of CardItemCountInfo entries under tag 0, written, read and displayed as one
 * field and null until assigned or read.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

public sealed class GetUserCardPackageResp : Wup.Jce.JceStruct
{
	/// <summary>
	/// 卡片列表
	/// </summary>
	public System.Collections.Generic.List<CardItemCountInfo> vUserCardItemCountLists
	{
		get;
		set;
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(vUserCardItemCountLists, 0);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		// The cast narrows the read result back to the property's list type.
		vUserCardItemCountLists = (System.Collections.Generic.List<CardItemCountInfo>) _is.Read(vUserCardItemCountLists, 0, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(vUserCardItemCountLists, "vUserCardItemCountLists");
	}
}

}
