/*
 * Groups the RetMiniProgram entries for one slot code, with the code at tag 0 and the entry list
 * at tag 1; AcquireMiniProgramRsp holds a list of these.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AD {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class SlotMiniProgramList : JceStruct
{
	public string slotCode { get { return _slotCode; } set { _slotCode = value; } }
	public List<global::AD.RetMiniProgram> miniGames { get; set; }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(slotCode, 0, true);
	_os.Write(miniGames, 1);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	slotCode = _is.Read(slotCode, 0, false);
	miniGames = (List<global::AD.RetMiniProgram>)_is.Read(miniGames, 1, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(slotCode, "slotCode");
		_ds.Display(miniGames, "miniGames");
}
	/// <summary>
	/// slotCode reads back as "" when tag 0 is absent, but miniGames has no default and stays null.
	/// </summary>
	private string _slotCode = "";
}

}
