/*
 * Request struct with a nested UserId at tag 0 and a long lPresenterUid at tag 1. tId starts null
 * because its property has no initializer.
 */
using System.Text;
using Wup.Jce;


namespace ZENTERIX
{
	public sealed class StopOrderInvitationReq : JceStruct
	{
		public UserId tId { get; set; }
		private long _lPresenterUid = 0;
		public long lPresenterUid
		{
			get { return _lPresenterUid; }
			set { _lPresenterUid = value; }
		}


		public override void WriteTo(JceOutputStream _os)
		{
			// The cast chooses the struct overload for the nested UserId.
			_os.Write((JceStruct)tId, 0);
			_os.Write(lPresenterUid, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId)_is.Read(tId, 0, false);
			lPresenterUid = _is.Read(lPresenterUid, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(lPresenterUid, "lPresenterUid");
		}
	}
}
