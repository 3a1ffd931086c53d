/*
 * Jce request carrying a nested user identity at tag 0, then a long, two integers and another long
 * at tags 1 to 4. Each numeric field starts at zero.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class H5ExternalFilterReq: JceStruct
{
	private long _lPid = 0L;
	
	private int _iGameId = 0;
	
	private int _iActId = 0;
	
	private long _lHideURI = 0L;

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

	public int iActId
	{
		get
		{
			return _iActId;
		}
		set
		{
			_iActId = value;
		}
	}

	public long lHideURI
	{
		get
		{
			return _lHideURI;
		}
		set
		{
			_lHideURI = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)tId, 0);
		_os.Write(lPid, 1);
		_os.Write(iGameId, 2);
		_os.Write(iActId, 3);
		_os.Write(lHideURI, 4);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// ReadFrom follows WriteTo's tag order exactly. Each read is optional, so a missing tag
		// leaves the property unchanged; for example, lHideURI stays 0 on a new instance.
		tId = (UserId)_is.Read<UserId>(tId, 0, false);
		lPid = _is.Read(lPid, 1, false);
		iGameId = _is.Read(iGameId, 2, false);
		iActId = _is.Read(iActId, 3, false);
		lHideURI = _is.Read(lHideURI, 4, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<UserId>(tId, "tId");
		_ds.Display(lPid, "lPid");
		_ds.Display(iGameId, "iGameId");
		_ds.Display(iActId, "iActId");
		_ds.Display(lHideURI, "lHideURI");
	}
}
}
