/*
 * Response struct holding a message string at tag 0, a list of SlotMiniProgramList results at tag
 * 1 and a string id at tag 2, each read back from the same tag.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AD {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class AcquireMiniProgramRsp : JceStruct
{
	public string msg { get { return _msg; } set { _msg = value; } }
	public List<global::AD.SlotMiniProgramList> retData { get; set; }
	public string rid { get { return _rid; } set { _rid = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(msg, 0, true);
	_os.Write(retData, 1);
	_os.Write(rid, 2, true);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	msg = _is.Read(msg, 0, false);
	retData = (List<global::AD.SlotMiniProgramList>)_is.Read(retData, 1, false);
	rid = _is.Read(rid, 2, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(msg, "msg");
		_ds.Display(retData, "retData");
		_ds.Display(rid, "rid");
}
	/// <summary>
	/// The empty-string initialisers mean a stream missing tag 0 or 2 leaves msg or rid as ""
	/// rather than null, while retData has no initialiser and stays null.
	/// </summary>
	private string _msg = "";
	private string _rid = "";
}

}
