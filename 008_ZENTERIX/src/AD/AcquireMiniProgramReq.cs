/*
 * Carries a user id, a list of BaseSlotInfo slot entries and two string dictionaries through the
 * Jce stream. WriteTo emits them as tags 0 to 3 and ReadFrom reads the same tags back, so the tag
 * number, not the property order, pairs each field with the other side.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AD {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class AcquireMiniProgramReq : JceStruct
{
	public global::ZENTERIX.UserId userId { get; set; }
	public List<global::AD.BaseSlotInfo> slotInfos { get; set; }
	public Dictionary<string, string> ext { get; set; }
	public Dictionary<string, string> mpContext { get; set; }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(userId, 0);
	_os.Write(slotInfos, 1);
	_os.Write(ext, 2);
	_os.Write(mpContext, 3);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	// Each Read passes the current value with the required flag false, so a stream that lacks a
	// tag leaves that property as it was, which is null for all four here.
	userId = (global::ZENTERIX.UserId)_is.Read(userId, 0, false);
	slotInfos = (List<global::AD.BaseSlotInfo>)_is.Read(slotInfos, 1, false);
	ext = (Dictionary<string, string>)_is.Read(ext, 2, false);
	mpContext = (Dictionary<string, string>)_is.Read(mpContext, 3, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(userId, "userId");
		_ds.Display(slotInfos, "slotInfos");
		_ds.Display(ext, "ext");
		_ds.Display(mpContext, "mpContext");
}
}

}
