/*
 * Packs a user id and three integers into a Jce struct under tags 0 to 3. WriteTo and ReadFrom
 * walk the fields in the same tag order, and Display prints each one under its property name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class SubscribeUpcommingEventReq : JceStruct
	{
		public SubscribeUpcommingEventReq()
		{
		}

		public UserId tId { get; set;}

		/// <summary>
		/// The integer fields start at zero and keep that value when their tag is missing from the
		/// input, since every read is optional.
		/// </summary>
		private int _iEventID = (int)0;
		public int iEventID
		{
			get{ return _iEventID; }
			set{ _iEventID = value; }
		}

		private int _iSubscribe = (int)0;
		public int iSubscribe
		{
			get{ return _iSubscribe; }
			set{ _iSubscribe = value; }
		}

		private int _iAppType = (int)0;
		public int iAppType
		{
			get{ return _iAppType; }
			set{ _iAppType = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this._iEventID, 1);
			_os.Write(this._iSubscribe, 2);
			_os.Write(this._iAppType, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// tId has no initializer, so it is still null here unless it was set before reading.
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this._iEventID = (int)_is.Read(this._iEventID, 1, false);
			this._iSubscribe = (int)_is.Read(this._iSubscribe, 2, false);
			this._iAppType = (int)_is.Read(this._iAppType, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this._iEventID, "iEventID");
			_ds.Display(this._iSubscribe, "iSubscribe");
			_ds.Display(this._iAppType, "iAppType");
		}

	}

}
