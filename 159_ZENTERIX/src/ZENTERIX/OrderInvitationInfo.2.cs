/*
 * Describes an order invitation between a presenter and a customer: both uids, the customer's
 * nick, an AccompanyOrderRequirement struct, and the presenter's nick and avatar. WriteTo puts
 * them under JCE tags 0 to 5, ReadFrom reads the same tags back, and Display prints them in the
 * same order.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
	public sealed class OrderInvitationInfo : JceStruct
	{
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
		public string sCustomerNick
		{
			get
			{
				return this._sCustomerNick;
			}
			set
			{
				this._sCustomerNick = value;
			}
		}
		/// <summary>
		/// This is the only member without an initializer, so it is null on a new instance until
		/// set or read.
		/// </summary>
		public AccompanyOrderRequirement tRequirement
		{
			get;
			set;
		}
		public string sPresenterNick
		{
			get
			{
				return this._sPresenterNick;
			}
			set
			{
				this._sPresenterNick = value;
			}
		}
		public string sPresenterAvatar
		{
			get
			{
				return this._sPresenterAvatar;
			}
			set
			{
				this._sPresenterAvatar = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.lPresenterUid, 0);
			_os.Write(this.lCustomerUid, 1);
			_os.Write(this.sCustomerNick, 2, false);
			// Written as a nested JCE struct under tag 3, between the customer nick and the
			// presenter nick.
			_os.Write((JceStruct)this.tRequirement, 3);
			_os.Write(this.sPresenterNick, 4, false);
			_os.Write(this.sPresenterAvatar, 5, false);
		}
		/// <summary>
		/// Each read is optional and keeps the current value for a missing tag. For example, a
		/// message with only tags 0 and 1 gives a new instance the two uids, empty strings and a
		/// null tRequirement.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
			this.lCustomerUid = _is.Read(this.lCustomerUid, 1, false);
			this.sCustomerNick = _is.Read(this.sCustomerNick, 2, false);
			this.tRequirement = (AccompanyOrderRequirement)_is.Read(this.tRequirement, 3, false);
			this.sPresenterNick = _is.Read(this.sPresenterNick, 4, false);
			this.sPresenterAvatar = _is.Read(this.sPresenterAvatar, 5, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.lPresenterUid, "lPresenterUid");
			jceDisplayer.Display(this.lCustomerUid, "lCustomerUid");
			jceDisplayer.Display(this.sCustomerNick, "sCustomerNick");
			jceDisplayer.Display(this.tRequirement, "tRequirement");
			jceDisplayer.Display(this.sPresenterNick, "sPresenterNick");
			jceDisplayer.Display(this.sPresenterAvatar, "sPresenterAvatar");
		}
		private long _lPresenterUid = 0L;
		private long _lCustomerUid = 0L;
		private string _sCustomerNick = "";
		private string _sPresenterNick = "";
		private string _sPresenterAvatar = "";
	}
}
