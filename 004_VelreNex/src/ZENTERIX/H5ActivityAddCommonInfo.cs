/*
 * Jce record that pairs an integer type code at tag 0 with a string at tag 1. Display lists the
 * two fields in the same order WriteTo writes them.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class H5ActivityAddCommonInfo: JceStruct
{
	private int _iTermType = 0;
	
	private string _sUrl = "";

	public int iTermType
	{
		get
		{
			return _iTermType;
		}
		set
		{
			_iTermType = value;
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
		_os.Write(iTermType, 0);
		_os.Write(sUrl, 1, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		iTermType = _is.Read(iTermType, 0, false);
		// If a fresh instance is decoded from a stream that has no tag 1, sUrl stays the empty
		// string.
		sUrl = _is.Read(sUrl, 1, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(iTermType, "iTermType");
		_ds.Display(sUrl, "sUrl");
	}
}
}
