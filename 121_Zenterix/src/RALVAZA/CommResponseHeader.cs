/*
 * Shared header that sits at tag 0 in every response message here. It holds a signResult code, a
 * returnCode, a message string and a context string at tags 0 to 3.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class CommResponseHeader : JceStruct
{
	public int signResult
	{
		get
		{
			return _signResult;
		}
		set
		{
			_signResult = value;
		}
	}

	public int returnCode
	{
		get
		{
			return _returnCode;
		}
		set
		{
			_returnCode = value;
		}
	}

	public string message
	{
		get
		{
			return _message;
		}
		set
		{
			_message = value;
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
		_os.Write(signResult, 0);
		_os.Write(returnCode, 1);
		_os.Write(message, 2, true);
		_os.Write(context, 3, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// As in the request header, tags 0 to 2 are required on read and only context at tag 3 is
		// optional. A stream without a context still parses and keeps the current value.
		signResult = _is.Read(signResult, 0, true);
		returnCode = _is.Read(returnCode, 1, true);
		message = _is.Read(message, 2, true);
		context = _is.Read(context, 3, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(signResult, "signResult");
		_ds.Display(returnCode, "returnCode");
		_ds.Display(message, "message");
		_ds.Display(context, "context");
	}
	#region Field
	/// <summary>
	/// The two codes default to 0 and the two strings to empty until they are set or read.
	/// </summary>
	private int _signResult;
	private int _returnCode;
	private string _message = "";
	private string _context = "";
	#endregion
}

}
