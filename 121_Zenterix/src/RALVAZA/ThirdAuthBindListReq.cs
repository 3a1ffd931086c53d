/*
 * Request message that holds a common request header, a long uid and optional login state data at
 * tags 0, 1 and 2.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class ThirdAuthBindListReq : JceStruct
{
	public CommRequestHeader header
	{
		get;
		set;
	}

	public long uid
	{
		get
		{
			return _uid;
		}
		set
		{
			_uid = value;
		}
	}

	public AuthLoginStateData loginStateData
	{
		get;
		set;
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(header, 0);
		_os.Write(uid, 1);
		_os.Write(loginStateData, 2);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Unlike CheckPhoneBindReq, this class reads its header as required, so a stream without
		// tag 0 is an error. uid and loginStateData stay optional.
		header = (CommRequestHeader)_is.Read<CommRequestHeader>(header, 0, true);
		uid = _is.Read(uid, 1, false);
		loginStateData = (AuthLoginStateData)_is.Read<AuthLoginStateData>(loginStateData, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(header, "header");
		_ds.Display(uid, "uid");
		_ds.Display(loginStateData, "loginStateData");
	}
	#region Field
	private long _uid;
	#endregion
}

}
