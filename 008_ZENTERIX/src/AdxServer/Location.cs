/*
 * Three strings at tags 0 to 2 and an int type at tag 3, defaulting to "" or 0, so fields missing
 * from the stream keep those values after ReadFrom.
 */
using Wup.Jce;
using System.Text;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class Location : JceStruct
{
	public string country { get { return _country; } set { _country = value; } }
	public string region { get { return _region; } set { _region = value; } }
	public string city { get { return _city; } set { _city = value; } }
	public int type { get { return _type; } set { _type = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(country, 0, true);
	_os.Write(region, 1, true);
	_os.Write(city, 2, true);
	// type uses the two-argument int overload, unlike the strings above it, which pass true as
	// well.
	_os.Write(type, 3);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	country = _is.Read(country, 0, false);
	region = _is.Read(region, 1, false);
	city = _is.Read(city, 2, false);
	type = _is.Read(type, 3, false);
	}
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(country, "country");
		_ds.Display(region, "region");
		_ds.Display(city, "city");
		_ds.Display(type, "type");
}
	private string _country = "";
	private string _region = "";
	private string _city = "";
	private int _type;
}

}
