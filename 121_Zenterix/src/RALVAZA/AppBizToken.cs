/*
 * Holds a long user id, a string token and two integer codes, and moves them to and from a JCE
 * stream under tags 0 to 3. WriteTo, ReadFrom and Display all visit the fields in the same tag
 * order.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class AppBizToken : JceStruct
{
	public long uid
	{
		get
		{
			return _uid;
		}
		set
		{
			_uid = value;
		}
	}

	public string sToken
	{
		get
		{
			return _sToken;
		}
		set
		{
			_sToken = value;
		}
	}

	public int etokenType
	{
		get;
		set;
	}

	public int eLevel
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(uid, 0);
		_os.Write(sToken, 1, true);
		_os.Write(etokenType, 2);
		_os.Write(eLevel, 3);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Every tag is read as optional, with the current value passed in as the default, so a tag
		// missing from the stream leaves the field as it is.
		uid = _is.Read(uid, 0, false);
		sToken = _is.Read(sToken, 1, false);
		etokenType = _is.Read(etokenType, 2, false);
		eLevel = _is.Read(eLevel, 3, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(uid, "uid");
		_ds.Display(sToken, "sToken");
		_ds.Display(etokenType, "etokenType");
		_ds.Display(eLevel, "eLevel");
	}
	#region Field
	private long _uid;
	private string _sToken = "";
	#endregion
}

}
