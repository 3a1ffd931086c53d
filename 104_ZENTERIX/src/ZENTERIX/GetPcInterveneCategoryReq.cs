/*
 * Carries just the user identity under JCE tag 0; WriteTo writes it, ReadFrom restores it and
 * Display prints it as tId.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class GetPcInterveneCategoryReq : JceStruct
	{
		public UserId tId { get; set; }		/// 通用信息

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)tId, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The read is optional, so an absent tag 0 leaves tId as it was.
			this.tId = (UserId)_is.Read<UserId>(tId, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<UserId>(this.tId, "tId");
		}
	}

}
