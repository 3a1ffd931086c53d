/*
 * Requests a user's card package as a Jce struct: user id under tag 0, template type under tag 1
 * and source under tag 2. All three members are auto-properties without backing fields.
 */
#pragma warning disable 0108
using System.Text;

namespace ZENTERIX
{

public sealed class GetUserCardPackageReq : Wup.Jce.JceStruct
{
	/// <summary>
	/// 用户ID
	/// </summary>
	public UserId tId
	{
		get;
		set;
	}

	/// <summary>
	/// 模版类型
	/// </summary>
	public int eTempleteType
	{
		get;
		set;
	}

	/// <summary>
	/// 来源
	/// </summary>
	public int eSource
	{
		get;
		set;
	}

	public override void WriteTo(Wup.Jce.JceOutputStream _os)
	{
		_os.Write(tId, 0);
		_os.Write(eTempleteType, 1);
		_os.Write(eSource, 2);
	}

	public override void ReadFrom(Wup.Jce.JceInputStream _is)
	{
		tId = (UserId) _is.Read(tId, 0, false);
		// The two int properties start at 0 and keep 0 when their tags are missing from the
		// stream.
		eTempleteType = _is.Read(eTempleteType, 1, false);
		eSource = _is.Read(eSource, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
		_ds.Display(tId, "tId");
		_ds.Display(eTempleteType, "eTempleteType");
		_ds.Display(eSource, "eSource");
	}
}

}
