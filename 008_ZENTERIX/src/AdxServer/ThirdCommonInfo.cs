/*
 * Pairs an int bizType at tag 1 with a byte list at tag 2, leaving tag 0 unused. The bytes are
 * carried as-is and are not interpreted here.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class ThirdCommonInfo : JceStruct
{
	public int bizType { get { return _bizType; } set { _bizType = value; } }
	public List<byte> data { get; set; }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(bizType, 1);
	_os.Write(data, 2);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	bizType = _is.Read(bizType, 1, false);
		// data is cast back to List<byte> and stays null if tag 2 is missing, since the property
		// has no initialiser.
		data = (List<byte>)_is.Read(data, 2, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(bizType, "bizType");
		_ds.Display(data, "data");
}
	private int _bizType;
}

}
