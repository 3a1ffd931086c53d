/*
 * Carries two int values under tags 0 and 1 and a message string under tag 2, and is embedded in
 * ExtMain at tag 9. WriteTo, ReadFrom and Display list the three fields in the same tag order.
 */
using System.Text;

using Wup.Jce;

namespace MidExtQuery 
{
public sealed class ExtMainInspection : JceStruct
{
	public ExtMainInspection()
	{
	}

	public int iStartTime
	{
		get { return _iStartTime; }
		set { _iStartTime = value; }
	}
	int _iStartTime;

	public int iEndTime
	{
		get { return _iEndTime; }
		set { _iEndTime = value; }
	}
	int _iEndTime;

	public string sMsg
	{
		get { return _sMsg; }
		set { _sMsg = value; }
	}
	string _sMsg = "";

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(iStartTime, 0);
		_os.Write(iEndTime, 1);
		_os.Write(sMsg, 2, true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		iStartTime = _is.Read(iStartTime, 0, false);
		iEndTime = _is.Read(iEndTime, 1, false);
		sMsg = _is.Read(sMsg, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(iStartTime, "iStartTime");
		_ds.Display(iEndTime, "iEndTime");
		_ds.Display(sMsg, "sMsg");
	}
}
}
