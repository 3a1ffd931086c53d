/*
 * Holds four strings, uid, passport, version and biztoken, at tags 0 to 3. Here uid is a string,
 * while AppBizToken carries its uid as a long.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class Cookie : JceStruct
{
	public string uid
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

	public string passport
	{
		get
		{
			return _passport;
		}
		set
		{
			_passport = value;
		}
	}

	public string version
	{
		get
		{
			return _version;
		}
		set
		{
			_version = value;
		}
	}

	public string biztoken
	{
		get
		{
			return _biztoken;
		}
		set
		{
			_biztoken = value;
		}
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(uid, 0, true);
		_os.Write(passport, 1, true);
		_os.Write(version, 2, true);
		_os.Write(biztoken, 3, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Only uid at tag 0 is required on read. passport, version and biztoken may be absent, and
		// then they keep their current values, which are empty on a fresh instance.
		uid = _is.Read(uid, 0, true);
		passport = _is.Read(passport, 1, false);
		version = _is.Read(version, 2, false);
		biztoken = _is.Read(biztoken, 3, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(uid, "uid");
		_ds.Display(passport, "passport");
		_ds.Display(version, "version");
		_ds.Display(biztoken, "biztoken");
	}
	#region Field
	private string _uid = "";
	private string _passport = "";
	private string _version = "";
	private string _biztoken = "";
	#endregion
}

}
