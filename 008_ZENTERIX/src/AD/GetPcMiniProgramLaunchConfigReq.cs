/*
 * Serialises a user id at tag 0 and the two wx strings at tags 1 and 2, then rebuilds all three
 * from those tags in ReadFrom.
 */
using Wup.Jce;
using System.Text;
namespace AD {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class GetPcMiniProgramLaunchConfigReq : JceStruct
{
	public global::ZENTERIX.UserId tId { get; set; }
	public string wxAppId { get { return _wxAppId; } set { _wxAppId = value; } }
	public string wxAppPath { get { return _wxAppPath; } set { _wxAppPath = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	// tId uses the two-argument overload, while the strings after it pass an extra true, the same
	// split every string field in these structs follows.
	_os.Write(tId, 0);
	_os.Write(wxAppId, 1, true);
	_os.Write(wxAppPath, 2, true);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	tId = (global::ZENTERIX.UserId)_is.Read(tId, 0, false);
	wxAppId = _is.Read(wxAppId, 1, false);
	wxAppPath = _is.Read(wxAppPath, 2, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(tId, "tId");
		_ds.Display(wxAppId, "wxAppId");
		_ds.Display(wxAppPath, "wxAppPath");
}
	/// <summary>
	/// Both strings start as "", so they read back empty rather than null when their tags are
	/// absent.
	/// </summary>
	private string _wxAppId = "";
	private string _wxAppPath = "";
}

}
