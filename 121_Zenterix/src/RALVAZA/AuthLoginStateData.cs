/*
 * Bundles an integer login state type with an optional Cookie and an optional AppBizToken, which
 * go to and from the stream as tags 0, 1 and 2 through the stream's struct overloads.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class AuthLoginStateData : JceStruct
{
	public int loginStateType
	{
		get
		{
			return _loginStateType;
		}
		set
		{
			_loginStateType = value;
		}
	}

	public Cookie cookie
	{
		get;
		set;
	}

	public AppBizToken appBizToken
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(loginStateType, 0);
		_os.Write(cookie, 1);
		_os.Write(appBizToken, 2);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		loginStateType = _is.Read(loginStateType, 0, false);
		// cookie and appBizToken have no initializer, so they stay null until they are set or are
		// found in the stream.
		cookie = (Cookie)_is.Read<Cookie>(cookie, 1, false);
		appBizToken = (AppBizToken)_is.Read<AppBizToken>(appBizToken, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(loginStateType, "loginStateType");
		_ds.Display(cookie, "cookie");
		_ds.Display(appBizToken, "appBizToken");
	}
	#region Field
	private int _loginStateType;
	#endregion
}

}
