/*
 * Two strings, version at tag 0 and channel at tag 1, are both written with the extra true flag
 * and both default to "", so an absent tag reads back as empty.
 */
using Wup.Jce;
using System.Text;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class App : JceStruct
{
	public string version { get { return _version; } set { _version = value; } }
	public string channel { get { return _channel; } set { _channel = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(version, 0, true);
	_os.Write(channel, 1, true);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	version = _is.Read(version, 0, false);
	channel = _is.Read(channel, 1, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(version, "version");
		_ds.Display(channel, "channel");
}
	private string _version = "";
	private string _channel = "";
}

}
