/*
 * One slot's entry in AdRsp: an int id at tag 0, showType at tag 1, a list of Ad at tag 2 and seq
 * at tag 3, handled in that order by WriteTo, ReadFrom and Display.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class SlotAd : JceStruct
{
	public int id { get { return _id; } set { _id = value; } }
	/// <summary>
	/// showType is an auto-property, while id and seq use backing fields. All three start at 0, and
	/// ads starts as null.
	/// </summary>
	public int showType { get; set; }
	public List<global::AdxServer.Ad> ads { get; set; }
	public int seq { get { return _seq; } set { _seq = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(id, 0);
	_os.Write(showType, 1);
	_os.Write(ads, 2);
	_os.Write(seq, 3);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	id = _is.Read(id, 0, false);
	showType = _is.Read(showType, 1, false);
	ads = (List<global::AdxServer.Ad>)_is.Read(ads, 2, false);
	seq = _is.Read(seq, 3, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(id, "id");
		_ds.Display(showType, "showType");
		_ds.Display(ads, "ads");
		_ds.Display(seq, "seq");
}
	private int _id;
	private int _seq;
}

}
