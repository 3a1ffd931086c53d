/*
 * Describes an invitation tied to an order. A user identity, a target uid and an order id travel
 * under tags 0, 1 and 2, written and read in that same order, and Display prints all three by
 * name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACSendOfficialServiceOrderInvitationMsgReq : JceStruct
	{
		public UserId tId { get; set; }
		private long _lToUid=default(long);
		public long lToUid
		{
			get
			{
				return this._lToUid;
			}
			set
			{
				this._lToUid = value;
			}
		}
		private string _sOrderId="";
		public string sOrderId
		{
			get
			{
				return this._sOrderId;
			}
			set
			{
				this._sOrderId = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lToUid, 1);
			_os.Write(this.sOrderId, 2, false);
		}

		/// <summary>
		/// Tags here must match those in WriteTo, and with false as the last argument a missing tag
		/// keeps the value already held.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.lToUid = _is.Read(this.lToUid, 1, false);
			this.sOrderId = _is.Read(this.sOrderId, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.tId, "tId");
			jceDisplayer.Display(this.lToUid, "lToUid");
			jceDisplayer.Display(this.sOrderId, "sOrderId");
		}
	}
}
