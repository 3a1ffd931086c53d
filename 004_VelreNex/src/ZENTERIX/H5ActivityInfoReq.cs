/*
 * Jce request for H5 activity information. It carries a nested user identity at tag 0, three long
 * ids at tags 1 to 3, and four integer codes. WriteTo and ReadFrom give each field an explicit
 * tag, and Display lists the fields in that same order.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class H5ActivityInfoReq: JceStruct
{
	private long _lPid = 0L;
	
	private long _lTid = 0L;
	
	private long _lSid = 0L;
	
	private int _iSourceType = 0;
	
	private int _iScreenType = 0;
	
	private int _iGameId = 0;
	
	private int _iWebVer = 0;

	public UserId tId { get; set; }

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

	public long lTid
	{
		get
		{
			return _lTid;
		}
		set
		{
			_lTid = value;
		}
	}

	public long lSid
	{
		get
		{
			return _lSid;
		}
		set
		{
			_lSid = value;
		}
	}

	public int iSourceType
	{
		get
		{
			return _iSourceType;
		}
		set
		{
			_iSourceType = value;
		}
	}

	public int iScreenType
	{
		get
		{
			return _iScreenType;
		}
		set
		{
			_iScreenType = value;
		}
	}

	public int iGameId
	{
		get
		{
			return _iGameId;
		}
		set
		{
			_iGameId = value;
		}
	}

	public int iWebVer
	{
		get
		{
			return _iWebVer;
		}
		set
		{
			_iWebVer = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)tId, 0);
		_os.Write(lPid, 1);
		_os.Write(lTid, 2);
		_os.Write(lSid, 3);
		_os.Write(iSourceType, 4);
		_os.Write(iScreenType, 5);
		_os.Write(iGameId, 6);
		// This struct does not use tag 7, so iWebVer sits at tag 8. ReadFrom also reads tag 8, and
		// the two must stay equal for a round trip to work.
		_os.Write(iWebVer, 8);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		tId = (UserId)_is.Read<UserId>(tId, 0, false);
		lPid = _is.Read(lPid, 1, false);
		lTid = _is.Read(lTid, 2, false);
		lSid = _is.Read(lSid, 3, false);
		iSourceType = _is.Read(iSourceType, 4, false);
		iScreenType = _is.Read(iScreenType, 5, false);
		iGameId = _is.Read(iGameId, 6, false);
		// The required flag is false, so a stream without tag 8 leaves iWebVer at its current
		// value, which is 0 on a new instance.
		iWebVer = _is.Read(iWebVer, 8, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<UserId>(tId, "tId");
		_ds.Display(lPid, "lPid");
		_ds.Display(lTid, "lTid");
		_ds.Display(lSid, "lSid");
		_ds.Display(iSourceType, "iSourceType");
		_ds.Display(iScreenType, "iScreenType");
		_ds.Display(iGameId, "iGameId");
		_ds.Display(iWebVer, "iWebVer");
	}
}
}
