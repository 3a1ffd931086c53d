/*
 * Shared header that sits at tag 0 in every request message here. It holds four strings, appSign,
 * appVer, appid and context, at tags 0 to 3.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class CommRequestHeader : JceStruct
{
	public string appSign
	{
		get
		{
			return _appSign;
		}
		set
		{
			_appSign = value;
		}
	}

	public string appVer
	{
		get
		{
			return _appVer;
		}
		set
		{
			_appVer = value;
		}
	}

	public string appid
	{
		get
		{
			return _appid;
		}
		set
		{
			_appid = value;
		}
	}

	public string context
	{
		get
		{
			return _context;
		}
		set
		{
			_context = value;
		}
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(appSign, 0, true);
		_os.Write(appVer, 1, true);
		_os.Write(appid, 2, true);
		_os.Write(context, 3, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// The first three tags are read as required and context as optional. The stream treats a
		// missing tag 0, 1 or 2 as an error, while a missing tag 3 keeps the current context.
		appSign = _is.Read(appSign, 0, true);
		appVer = _is.Read(appVer, 1, true);
		appid = _is.Read(appid, 2, true);
		context = _is.Read(context, 3, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(appSign, "appSign");
		_ds.Display(appVer, "appVer");
		_ds.Display(appid, "appid");
		_ds.Display(context, "context");
	}
	#region Field
	/// <summary>
	/// All four strings start empty rather than null, so a header built without setting them still
	/// has string values to write.
	/// </summary>
	private string _appSign = "";
	private string _appVer = "";
	private string _appid = "";
	private string _context = "";
	#endregion
}

}
