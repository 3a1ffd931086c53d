/*
 * Carries a request to publish an order invitation: the caller identity, the presenter and
 * customer uids, and an AccompanyOrderRequirement, serialised by JCE under tags 0 to 3. It uses
 * the same requirement struct type as OrderInvitationInfo, also under tag 3.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class PublishOrderInvitationReq : JceStruct
	{
		public UserId tId
		{
			get;
			set;
		}
		public long lPresenterUid
		{
			get
			{
				return this._lPresenterUid;
			}
			set
			{
				this._lPresenterUid = value;
			}
		}
		public long lCustomerUid
		{
			get
			{
				return this._lCustomerUid;
			}
			set
			{
				this._lCustomerUid = value;
			}
		}
		/// <summary>
		/// tId and tRequirement have no initializers and start null, while the two uids default to
		/// zero.
		/// </summary>
		public AccompanyOrderRequirement tRequirement
		{
			get;
			set;
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(this.lPresenterUid, 1);
			_os.Write(this.lCustomerUid, 2);
			_os.Write((JceStruct)this.tRequirement, 3);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
			this.lCustomerUid = _is.Read(this.lCustomerUid, 2, false);
			this.tRequirement = (AccompanyOrderRequirement)_is.Read(this.tRequirement, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.lPresenterUid, "lPresenterUid");
			jceDisplayer.Display(this.lCustomerUid, "lCustomerUid");
			jceDisplayer.Display(this.tRequirement, "tRequirement");
		}
		private long _lPresenterUid = 0L;
		private long _lCustomerUid = 0L;
	}
}
