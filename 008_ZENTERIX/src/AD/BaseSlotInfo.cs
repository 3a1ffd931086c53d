/*
 * One slot entry for AcquireMiniProgramReq: a slot code at tag 0 and a list of game id strings at
 * tag 1, printed by Display in the same order.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AD {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class BaseSlotInfo : JceStruct
{
	public string slotCode { get { return _slotCode; } set { _slotCode = value; } }
	public List<string> miniGameIds { get; set; }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(slotCode, 0, true);
	_os.Write(miniGameIds, 1);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	slotCode = _is.Read(slotCode, 0, false);
	miniGameIds = (List<string>)_is.Read(miniGameIds, 1, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(slotCode, "slotCode");
		_ds.Display(miniGameIds, "miniGameIds");
}
	/// <summary>
	/// Starting at "" keeps slotCode non-null on a fresh object or after reading a stream without
	/// tag 0.
	/// </summary>
	private string _slotCode = "";
}

}
