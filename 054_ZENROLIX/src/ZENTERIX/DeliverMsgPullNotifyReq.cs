/*
 * Carries a user identity and a uid under tags 0 and 1. ReadFrom reads them back in that order,
 * and Display prints both.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class DeliverMsgPullNotifyReq : JceStruct
	{
		/// <summary>
		/// Null on a new object until it is assigned or read.
		/// </summary>
		public UserId tId { get; set; }
		private long _lUid=default(long);
		public long lUid
		{
			get
			{
				return this._lUid;
			}
			set
			{
				this._lUid = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lUid, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tId, "tId");
			jceDisplayer.Display(this.lUid, "lUid");
		}
	}
}
