/*
 * Single-string Jce record that H5ActivityInfoRsp nests at its tag 3. sUrl sits at tag 0 and stays
 * empty when that tag is missing on read.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class H5ActivityLiveHelperInfo: JceStruct
{
	private string _sUrl = "";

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
		_os.Write(sUrl, 0, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		sUrl = _is.Read(sUrl, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(sUrl, "sUrl");
	}

}
}
