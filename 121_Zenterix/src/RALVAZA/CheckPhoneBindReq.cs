/*
 * Request message that pairs a common request header at tag 0 with a long user id at tag 1.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class CheckPhoneBindReq : JceStruct
{
	public CommRequestHeader header
	{
		get;
		set;
	}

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

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(header, 0);
		_os.Write(lUid, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// header has no initializer, so it is null until it is assigned or read. Both tags are
		// optional here.
		header = (CommRequestHeader)_is.Read<CommRequestHeader>(header, 0, false);
		lUid = _is.Read(lUid, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(header, "header");
		_ds.Display(lUid, "lUid");
	}
	#region Field
	private long _lUid;
	#endregion
}

}
