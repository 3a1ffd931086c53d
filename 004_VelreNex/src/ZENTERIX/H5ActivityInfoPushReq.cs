/*
 * Jce request message with a nested user identity at tag 0, followed by two integer codes at tags
 * 1 and 2.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class H5ActivityInfoPushReq: JceStruct
{
	private int _iFilterId = 0;
	
	private int _iOperType = 0;

	/// <summary>
	/// Has no backing default, so it starts null, while the integer fields start at 0.
	/// </summary>
	public UserId tId { get; set; }

	public int iFilterId
	{
		get
		{
			return _iFilterId;
		}
		set
		{
			_iFilterId = value;
		}
	}

	public int iOperType
	{
		get
		{
			return _iOperType;
		}
		set
		{
			_iOperType = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write((JceStruct)tId, 0);
		_os.Write(iFilterId, 1);
		_os.Write(iOperType, 2);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		tId = (UserId)_is.Read<UserId>(tId, 0, false);
		iFilterId = _is.Read(iFilterId, 1, false);
		iOperType = _is.Read(iOperType, 2, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<UserId>(tId, "tId");
		_ds.Display(iFilterId, "iFilterId");
		_ds.Display(iOperType, "iOperType");
	}
}
}
