/*
 * Jce response holding one integer result code at tag 0. On a fresh instance the code reads as 0
 * when the stream has no tag 0.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class H5ExternalFilterRsp: JceStruct
{
	private int _iRetCode = 0;

	public int iRetCode
	{
		get
		{
			return _iRetCode;
		}
		set
		{
			_iRetCode = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(iRetCode, 0);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		iRetCode = _is.Read(iRetCode, 0, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(iRetCode, "iRetCode");
	}
}
}
