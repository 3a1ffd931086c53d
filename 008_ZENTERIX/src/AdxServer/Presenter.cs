/*
 * Five string fields at tags 0 to 4 and an int type at tag 5, written, read and displayed in that
 * order, with "" and 0 as the fallbacks for absent tags.
 */
using Wup.Jce;
using System.Text;
namespace AdxServer {
/// <summary>
/// jce序列化文件
/// </summary>
public sealed class Presenter : JceStruct
{
	public string nick { get { return _nick; } set { _nick = value; } }
	public string uid { get { return _uid; } set { _uid = value; } }
	/// <summary>
	/// level and attendeeCount are strings, not ints, so they go through the string overloads with
	/// the true flag and default to "" rather than 0.
	/// </summary>
	public string level { get { return _level; } set { _level = value; } }
	public string gender { get { return _gender; } set { _gender = value; } }
	public string attendeeCount { get { return _attendeeCount; } set { _attendeeCount = value; } }
	public int type { get { return _type; } set { _type = value; } }
	public override void WriteTo(JceOutputStream _os)
	{
	_os.Write(nick, 0, true);
	_os.Write(uid, 1, true);
	_os.Write(level, 2, true);
	_os.Write(gender, 3, true);
	_os.Write(attendeeCount, 4, true);
	_os.Write(type, 5);
	}
	public override void ReadFrom(JceInputStream _is)
	{
	nick = _is.Read(nick, 0, false);
	uid = _is.Read(uid, 1, false);
	level = _is.Read(level, 2, false);
	gender = _is.Read(gender, 3, false);
	attendeeCount = _is.Read(attendeeCount, 4, false);
	type = _is.Read(type, 5, false);
	}
	/// <summary>
	/// Inside Display, the int parameter _level hides the private string field of the same name.
	/// Here _level means the nesting depth passed to JceDisplayer, not the presenter's level.
	/// </summary>
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds=new JceDisplayer(_os, _level);
		_ds.Display(nick, "nick");
		_ds.Display(uid, "uid");
		_ds.Display(level, "level");
		_ds.Display(gender, "gender");
		_ds.Display(attendeeCount, "attendeeCount");
		_ds.Display(type, "type");
}
	private string _nick = "";
	private string _uid = "";
	/// <summary>
	/// This backing field shares its name with the Display parameter, so inside Display only the
	/// level property reaches it.
	/// </summary>
	private string _level = "";
	private string _gender = "";
	private string _attendeeCount = "";
	private int _type;
}

}
