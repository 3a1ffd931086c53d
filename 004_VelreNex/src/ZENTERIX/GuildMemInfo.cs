/*
 * Jce record with an integer at tag 0 and a string at tag 1. The string starts as empty rather
 * than null.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class GuildMemInfo: JceStruct
{
	private int _iGuildVip = 0;
	
	private string _sUrl = "";

	public int iGuildVip
	{
		get
		{
			return _iGuildVip;
		}
		set
		{
			_iGuildVip = value;
		}
	}

	public string sUrl
	{
		get
		{
			return _sUrl;
		}
		set
		{
			_sUrl = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(iGuildVip, 0);
		_os.Write(sUrl, 1, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		iGuildVip = _is.Read(iGuildVip, 0, false);
		// This read is optional: if tag 1 is missing, sUrl keeps its current value, which is empty
		// on a fresh instance.
		sUrl = _is.Read(sUrl, 1, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(iGuildVip, "iGuildVip");
		_ds.Display(sUrl, "sUrl");
	}
}
}
