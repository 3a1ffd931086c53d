/*
 * Five scalar fields at tags 0 to 4 and a string dictionary at tag 7, with tags 5 and 6 unused by
 * this struct; the three methods handle them in that order.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class Imp : JceStruct
{
	public int id { get { return _id; } set { _id = value; } }
	public string slotCode { get { return _slotCode; } set { _slotCode = value; } }
	public int slotCnt { get { return _slotCnt; } set { _slotCnt = value; } }
	public int campaignDate { get { return _campaignDate; } set { _campaignDate = value; } }
	public int slideCnt { get { return _slideCnt; } set { _slideCnt = value; } }
	public Dictionary<string, string> extra { get; set; }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(id, 0);
	_os.Write(slotCode, 1, true);
	_os.Write(slotCnt, 2);
	_os.Write(campaignDate, 3);
	_os.Write(slideCnt, 4);
	// extra jumps to tag 7. The same number appears in ReadFrom, and the two must change together
	// or the dictionary written here will not land in extra when read.
	_os.Write(extra, 7);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	id = _is.Read(id, 0, false);
	slotCode = _is.Read(slotCode, 1, false);
	slotCnt = _is.Read(slotCnt, 2, false);
	campaignDate = _is.Read(campaignDate, 3, false);
	slideCnt = _is.Read(slideCnt, 4, false);
	extra = (Dictionary<string, string>)_is.Read(extra, 7, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(id, "id");
		_ds.Display(slotCode, "slotCode");
		_ds.Display(slotCnt, "slotCnt");
		_ds.Display(campaignDate, "campaignDate");
		_ds.Display(slideCnt, "slideCnt");
		_ds.Display(extra, "extra");
}
	/// <summary>
	/// The int fields start at 0 and the slot code at "". extra has no initialiser and stays null
	/// when tag 7 is absent.
	/// </summary>
	private int _id;
	private string _slotCode = "";
	private int _slotCnt;
	private int _campaignDate;
	private int _slideCnt;
}

}
