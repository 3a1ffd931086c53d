/*
 * Response envelope with an int code at tag 0, a message at tag 1 and a list of SlotAd at tag 2,
 * each read back from the same tag and printed in that order.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class AdRsp : JceStruct
{
	public int code { get { return _code; } set { _code = value; } }
	public string message { get { return _message; } set { _message = value; } }
	public List<global::AdxServer.SlotAd> data { get; set; }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(code, 0);
	_os.Write(message, 1, true);
	_os.Write(data, 2);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	code = _is.Read(code, 0, false);
	message = _is.Read(message, 1, false);
	data = (List<global::AdxServer.SlotAd>)_is.Read(data, 2, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(code, "code");
		_ds.Display(message, "message");
		_ds.Display(data, "data");
}
	/// <summary>
	/// code starts at 0 and message at "", and both keep those values after a ReadFrom whose stream
	/// omits their tags.
	/// </summary>
	private int _code;
	private string _message = "";
}

}
