/*
 * Pairs a long guild id at tag 0 with a guild name at tag 1 for the Jce format, and prints both
 * through Display.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SSGuildInfo : JceStruct
{
	private long _lGuildId;

	private string _sGuildName = "";

	public long lGuildId
	{
		get
		{
			return _lGuildId;
		}
		set
		{
			_lGuildId = value;
		}
	}

	public string sGuildName
	{
		get
		{
			return _sGuildName;
		}
		set
		{
			_sGuildName = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(lGuildId, 0);
		// The name is written with tag_require: true, as the strings are in the other structs of
		// this document.
		_os.Write(sGuildName, 1, tag_require: true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		lGuildId = _is.Read(lGuildId, 0, required: false);
		sGuildName = _is.Read(sGuildName, 1, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(lGuildId, "lGuildId");
		jceDisplayer.Display(sGuildName, "sGuildName");
	}
}
