/*
 * Gathers the details of a complaint about an order: the order id, two user ids, a list of
 * testimony strings, two refund reasons, a description and a phone number. WriteTo serialises them
 * under tags 0 to 7 in declaration order, and ReadFrom reads the same tags back, each with the
 * current value as its fallback. Display prints every field by name. The strings default to empty,
 * but vTestimony starts null, so a new object read from a stream lacking tag 3 still holds null
 * there.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ACUserComplainInfo : JceStruct
	{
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
		private long _lMTUid=default(long);
		public long lMTUid
		{
			get
			{
				return this._lMTUid;
			}
			set
			{
				this._lMTUid = value;
			}
		}
		private long _lCTUid=default(long);
		public long lCTUid
		{
			get
			{
				return this._lCTUid;
			}
			set
			{
				this._lCTUid = value;
			}
		}
		public List<string> vTestimony { get; set; }
		private string _sRefundReason="";
		public string sRefundReason
		{
			get
			{
				return this._sRefundReason;
			}
			set
			{
				this._sRefundReason = value;
			}
		}
		private string _sRefundReason2="";
		public string sRefundReason2
		{
			get
			{
				return this._sRefundReason2;
			}
			set
			{
				this._sRefundReason2 = value;
			}
		}
		private string _sDes="";
		public string sDes
		{
			get
			{
				return this._sDes;
			}
			set
			{
				this._sDes = value;
			}
		}
		private string _sPhone="";
		public string sPhone
		{
			get
			{
				return this._sPhone;
			}
			set
			{
				this._sPhone = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sOrderId, 0, false);
			_os.Write(this.lMTUid, 1);
			_os.Write(this.lCTUid, 2);
			// The cast to object decides which Write overload takes the string list under tag 3.
			_os.Write((object)this.vTestimony, 3);
			_os.Write(this.sRefundReason, 4, false);
			_os.Write(this.sRefundReason2, 5, false);
			_os.Write(this.sDes, 6, false);
			_os.Write(this.sPhone, 7, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sOrderId = _is.Read(this.sOrderId, 0, false);
			this.lMTUid = _is.Read(this.lMTUid, 1, false);
			this.lCTUid = _is.Read(this.lCTUid, 2, false);
			// Tag 3 must stay in step with WriteTo, and any added field needs a tag from 8 upward
			// on both sides.
			this.vTestimony = (List<string>)_is.Read<List<string>>(this.vTestimony, 3, false);
			this.sRefundReason = _is.Read(this.sRefundReason, 4, false);
			this.sRefundReason2 = _is.Read(this.sRefundReason2, 5, false);
			this.sDes = _is.Read(this.sDes, 6, false);
			this.sPhone = _is.Read(this.sPhone, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sOrderId, "sOrderId");
			jceDisplayer.Display(this.lMTUid, "lMTUid");
			jceDisplayer.Display(this.lCTUid, "lCTUid");
			jceDisplayer.Display<string>(this.vTestimony, "vTestimony");
			jceDisplayer.Display(this.sRefundReason, "sRefundReason");
			jceDisplayer.Display(this.sRefundReason2, "sRefundReason2");
			jceDisplayer.Display(this.sDes, "sDes");
			jceDisplayer.Display(this.sPhone, "sPhone");
		}
	}
}
