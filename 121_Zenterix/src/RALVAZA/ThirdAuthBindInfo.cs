/*
 * Describes one bound entry: an openid, an integer openType, a username, an avator, an accessToken
 * and a thirdPlatformName at tags 0 to 5. ThirdAuthBindListRsp carries a list of these, so each
 * entry in that list is written and read through these methods.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class ThirdAuthBindInfo : JceStruct
{
	public string openid
	{
		get
		{
			return _openid;
		}
		set
		{
			_openid = value;
		}
	}

	/// <summary>
	/// openType is the only auto-property and the only non-string field in this class, and it
	/// defaults to 0.
	/// </summary>
	public int openType
	{
		get;
		set;
	}

	public string username
	{
		get
		{
			return _username;
		}
		set
		{
			_username = value;
		}
	}

	public string avator
	{
		get
		{
			return _avator;
		}
		set
		{
			_avator = value;
		}
	}

	public string accessToken
	{
		get
		{
			return _accessToken;
		}
		set
		{
			_accessToken = value;
		}
	}

	public string thirdPlatformName
	{
		get
		{
			return _thirdPlatformName;
		}
		set
		{
			_thirdPlatformName = value;
		}
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(openid, 0, true);
		_os.Write(openType, 1);
		_os.Write(username, 2, true);
		_os.Write(avator, 3, true);
		_os.Write(accessToken, 4, true);
		_os.Write(thirdPlatformName, 5, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// All six tags are read as optional. A missing string tag keeps the current value, which
		// is empty on a fresh instance, and a missing openType keeps 0.
		openid = _is.Read(openid, 0, false);
		openType = _is.Read(openType, 1, false);
		username = _is.Read(username, 2, false);
		avator = _is.Read(avator, 3, false);
		accessToken = _is.Read(accessToken, 4, false);
		thirdPlatformName = _is.Read(thirdPlatformName, 5, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(openid, "openid");
		_ds.Display(openType, "openType");
		_ds.Display(username, "username");
		_ds.Display(avator, "avator");
		_ds.Display(accessToken, "accessToken");
		_ds.Display(thirdPlatformName, "thirdPlatformName");
	}
	#region Field
	private string _openid = "";
	private string _username = "";
	private string _avator = "";
	private string _accessToken = "";
	private string _thirdPlatformName = "";
	#endregion
}

}
