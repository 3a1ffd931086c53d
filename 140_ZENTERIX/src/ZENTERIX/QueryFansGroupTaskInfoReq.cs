/*
 * A request structure carrying a UserId, an lPid value and an iReqMask integer, encoded as Jce
 * tags 0 to 2 and read back with all three tags optional.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class QueryFansGroupTaskInfoReq : JceStruct
	{
		public QueryFansGroupTaskInfoReq()
		{
		}

		/// <summary>
		/// tUserId has no initializer, so a new request holds null here until the caller sets it.
		/// </summary>
		public UserId tUserId { get; set; }

		public long lPid
		{
			get
			{
				return this._lPid;
			}
			set
			{
				this._lPid = value;
			}
		}

		/// <summary>
		/// The mask is carried as a plain int under tag 2, and nothing in this structure interprets
		/// its bits.
		/// </summary>
		public int iReqMask
		{
			get
			{
				return this._iReqMask;
			}
			set
			{
				this._iReqMask = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserId, 0);
			_os.Write(this.lPid, 1);
			_os.Write(this.iReqMask, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
			this.lPid = _is.Read(this.lPid, 1, false);
			this.iReqMask = _is.Read(this.iReqMask, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tUserId, "tUserId");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display(this.iReqMask, "iReqMask");
		}

		private long _lPid;

		private int _iReqMask;
	}
}
