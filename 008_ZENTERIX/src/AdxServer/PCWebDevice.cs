/*
 * A device id string at tag 0, an int type at tag 1, the ua string at tag 2 and a string
 * dictionary env at tag 3, round-tripped by WriteTo and ReadFrom in that order.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class PCWebDevice : JceStruct
{
	public string deviceId { get { return _deviceId; } set { _deviceId = value; } }
	public int type { get { return _type; } set { _type = value; } }
	public string ua { get { return _ua; } set { _ua = value; } }
	/// <summary>
	/// env is the only member without an initialiser, so it is null on a fresh object and after
	/// reading a stream without tag 3.
	/// </summary>
	public Dictionary<string, string> env { get; set; }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(deviceId, 0, true);
	_os.Write(type, 1);
	_os.Write(ua, 2, true);
	_os.Write(env, 3);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	deviceId = _is.Read(deviceId, 0, false);
	type = _is.Read(type, 1, false);
	ua = _is.Read(ua, 2, false);
	env = (Dictionary<string, string>)_is.Read(env, 3, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(deviceId, "deviceId");
		_ds.Display(type, "type");
		_ds.Display(ua, "ua");
		_ds.Display(env, "env");
}
	private string _deviceId = "";
	private int _type;
	private string _ua = "";
}

}
