/*
 * Request message that pairs a nested user identity at tag 0 with a numeric user id at tag 1, for
 * Jce encoding and decoding.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX {
public sealed class GetUserProfileReq: JceStruct
{
	/// <summary>
	/// Starts at 0, and ReadFrom keeps that value when tag 1 is missing from the stream.
	/// </summary>
	private long _lUid = 0L;

	public UserId tId { get; set; }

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
		_os.Write((JceStruct)tId, 0);
		_os.Write(lUid, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		tId = (UserId)_is.Read<UserId>(tId, 0, false);
		lUid = _is.Read(lUid, 1, false);
	}

	public override void Display(System.Text.StringBuilder _os, int _level)
	{
		JceDisplayer _ds = new JceDisplayer(_os, _level);
		_ds.Display<UserId>(tId, "tId");
		_ds.Display(lUid, "lUid");
	}
}
}
