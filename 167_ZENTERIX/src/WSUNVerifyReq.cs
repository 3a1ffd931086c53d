/*
 * A request record carrying one UserId under tag 0, which WriteTo, ReadFrom and Display all share.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSUNVerifyReq: JceStruct
	{
		public UserId tId
		{
			get;set;
		}

		public WSUNVerifyReq()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			// The cast turns the value returned by Read back into UserId.
			tId = (UserId) _is.Read(tId, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, $"{nameof(tId)}");
		}
	}
}
