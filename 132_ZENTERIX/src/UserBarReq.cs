/*
 * Request struct holding a user id and two numbers, written and read through Jce under tags 0, 1
 * and 2, with Display printing the same fields in the same order.
 */
#pragma warning disable 1591

namespace ZENTERIX
{
	[System.Serializable()]
	public sealed class UserBarReq : Wup.Jce.JceStruct
	{
		private long _lTid;
		private long _lSid;

		public UserBarReq()
		{
		}

		/// <summary>
		/// Nested Jce struct; it starts null and is written first, under tag 0.
		/// </summary>
		public ZENTERIX.UserId tId
		{
			get; set;
		}

		public long lTid
		{
			get
			{
				return _lTid;
			}
			set
			{
				_lTid = value;
			}
		}

		public long lSid
		{
			get
			{
				return _lSid;
			}
			set
			{
				_lSid = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.lTid, 1);
			_os.Write(this.lSid, 2);
		}
		
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// ReadFrom must use the same tags as WriteTo for each field to land where it was sent.
			this.tId = _is.Read<ZENTERIX.UserId>(this.tId, 0, false);
			this.lTid = _is.Read(this.lTid, 1, false);
			this.lSid = _is.Read(this.lSid, 2, false);
		}
		
		public override void Display(System.Text.StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.lTid, "lTid");
			_ds.Display(this.lSid, "lSid");
		}
	}

}

#pragma warning restore 1591
