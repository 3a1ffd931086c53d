/*
 * Builds and parses a request header that holds a user identity and a bypass string, exchanged as
 * Jce fields under tags 0 and 1.
 */
#define TRACE
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace IXRANIA;

public sealed class VideoReqHeader : JceStruct
{
	/// <summary>
	/// Starts as "default", and ReadFrom keeps that text when tag 1 is absent.
	/// </summary>
	private string _byPass = "default";

	public UserId userId { get; set; }

	public string byPass
	{
		get
		{
			return _byPass;
		}
		set
		{
			_byPass = value;
		}
	}

	public VideoReqHeader()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(userId, 0);
		_os.Write(byPass, 1, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		userId = _is.Read(userId, 0, isRequire: false);
		byPass = _is.Read(byPass, 1, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(userId, "userId");
		jceDisplayer.Display(byPass, "byPass");
	}
}
