/*
 * Response message that carries a common response header at tag 0 and an integer status at tag 1.
 * ReadFrom treats both as optional, so a missing status keeps its current value, which is 0 on a
 * fresh instance.
 */
using System.Text;
using Wup.Jce;

namespace RALVAZA {
public sealed class CheckPhoneBindRsp : JceStruct
{
	public CommResponseHeader header
	{
		get;
		set;
	}

	public int status
	{
		get
		{
			return _status;
		}
		set
		{
			_status = value;
		}
	}

	public override void WriteTo(JceOutputStream _os) 
	{
		_os.Write(header, 0);
		_os.Write(status, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		header = (CommResponseHeader)_is.Read<CommResponseHeader>(header, 0, false);
		status = _is.Read(status, 1, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display(header, "header");
		_ds.Display(status, "status");
	}
	#region Field
	private int _status;
	#endregion
}

}
