/*
 * Wraps a single string at tag 0 that defaults to "", so a stream without that tag leaves data
 * empty instead of null.
 */
using Wup.Jce;
using System.Text;
namespace AD {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class GetPcMiniProgramLaunchConfigRsp : JceStruct
{
	public string data { get { return _data; } set { _data = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(data, 0, true);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	data = _is.Read(data, 0, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(data, "data");
}
	private string _data = "";
}

}
