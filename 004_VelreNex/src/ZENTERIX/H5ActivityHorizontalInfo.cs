/*
 * Jce record that H5ActivityInfoRsp nests at its tag 1, holding three strings and two integers at
 * tags 0 to 4. WriteTo, ReadFrom and Display all walk the fields in the same tag order. Every
 * string starts empty, so none of them is null on a fresh instance.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class H5ActivityHorizontalInfo: JceStruct
{
	private string _sUrl = "";
	
	private string _sLogo = "";
	
	private int _iShowTime = 0;
	
	private int _iShowFlag = 0;
	
	private string _sTitile = "";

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

	public string sLogo
	{
		get
		{
			return _sLogo;
		}
		set
		{
			_sLogo = value;
		}
	}

	public int iShowTime
	{
		get
		{
			return _iShowTime;
		}
		set
		{
			_iShowTime = value;
		}
	}

	public int iShowFlag
	{
		get
		{
			return _iShowFlag;
		}
		set
		{
			_iShowFlag = value;
		}
	}

	public string sTitile
	{
		get
		{
			return _sTitile;
		}
		set
		{
			_sTitile = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(sUrl, 0, true);
		_os.Write(sLogo, 1, true);
		_os.Write(iShowTime, 2);
		_os.Write(iShowFlag, 3);
		_os.Write(sTitile, 4, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		sUrl = _is.Read(sUrl, 0, false);
		sLogo = _is.Read(sLogo, 1, false);
		// On a fresh instance, the two integer fields read as 0 when tags 2 or 3 are absent.
		iShowTime = _is.Read(iShowTime, 2, false);
		iShowFlag = _is.Read(iShowFlag, 3, false);
		sTitile = _is.Read(sTitile, 4, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(sUrl, "sUrl");
		_ds.Display(sLogo, "sLogo");
		_ds.Display(iShowTime, "iShowTime");
		_ds.Display(iShowFlag, "iShowFlag");
		_ds.Display(sTitile, "sTitile");
	}
}
}
