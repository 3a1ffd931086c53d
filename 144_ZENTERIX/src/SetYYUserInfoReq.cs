/*
 * Request carrying a user id under tag 0 and a map of int keys to string values under tag 1. Both
 * properties start out null and are read as optional, so an absent tag leaves them null.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX
{
	public sealed class SetYYUserInfoReq : JceStruct
	{
		public UserId		tId { get; set; }
		public Dictionary<int, string>			mProps { get; set; }
		public SetYYUserInfoReq() {
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(mProps, 1);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId) _is.Read(tId, 0, false);
			mProps = (Dictionary<int, string>) _is.Read(mProps, 1, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os,_level);
			_ds.Display(tId, "tId");
			_ds.Display(mProps, "mProps");
		}
	}
}
