/*
 * Request struct with the same layout as the effects messenger list request: a UserId at tag 0 and
 * a long lPid at tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class GetLiveViewLimitInfoReq : JceStruct
	{
		public GetLiveViewLimitInfoReq()
		{
		}


		public UserId tId {get; set;}

		private long _lPid;
		public long lPid {
			get { return _lPid; }
			set { _lPid = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(lPid, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Tag numbers here mirror WriteTo; changing one side alone breaks the round trip.
			tId = (UserId) _is.Read(tId, 0, false);
			lPid = _is.Read(lPid, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer d = new JceDisplayer(_os,_level);
			d.Display(tId, "tId");
			d.Display(lPid, "lPid");
		}
	}
}
