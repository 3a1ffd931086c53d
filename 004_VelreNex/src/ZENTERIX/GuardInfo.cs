/*
 * Flat Jce record of four numeric fields, written and read at tags 0 to 3 in declaration order.
 * Every field starts at zero, and ReadFrom keeps that zero for any tag the stream does not
 * contain.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class GuardInfo: JceStruct
{
	private long _lUid = 0L;
	
	private long _lPid = 0L;
	
	private int _iGuardLevel = 0;
	
	private long _lEndTime = 0L;

	public long lUid
	{
		get
		{
			return _lUid;
		}
		set
		{
			_lUid = value;
		}
	}

	public long lPid
	{
		get
		{
			return _lPid;
		}
		set
		{
			_lPid = value;
		}
	}

	public int iGuardLevel
	{
		get
		{
			return _iGuardLevel;
		}
		set
		{
			_iGuardLevel = value;
		}
	}

	public long lEndTime
	{
		get
		{
			return _lEndTime;
		}
		set
		{
			_lEndTime = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(lUid, 0);
		_os.Write(lPid, 1);
		_os.Write(iGuardLevel, 2);
		_os.Write(lEndTime, 3);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Each read passes the current value as the fallback and false as the required flag, so
		// decoding a partial record leaves the unread fields unchanged.
		lUid = _is.Read(lUid, 0, false);
		lPid = _is.Read(lPid, 1, false);
		iGuardLevel = _is.Read(iGuardLevel, 2, false);
		lEndTime = _is.Read(lEndTime, 3, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(lUid, "lUid");
		_ds.Display(lPid, "lPid");
		_ds.Display(iGuardLevel, "iGuardLevel");
		_ds.Display(lEndTime, "lEndTime");
	}
}
}
