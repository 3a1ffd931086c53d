/*
 * Describes one update to a user's level task progress as a Jce struct under tags 0 to 6. It holds
 * a user id, a business id string, a task id, an update type and value, an update time and an
 * update id. WriteTo, ReadFrom and Display visit the fields in that same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class UpdateUserLevelTaskProgressReq : JceStruct
	{
		public UpdateUserLevelTaskProgressReq()
		{
		}

		/// <summary>
		/// Only tId lacks an initializer, so it stays null until set or read from tag 0.
		/// </summary>
		public UserId tId { get; set;}

		private string _sBizId = "";
		public string sBizId
		{
			get{ return _sBizId; }
			set{ _sBizId = value; }
		}

		private int _iTaskId = (int)0;
		public int iTaskId
		{
			get{ return _iTaskId; }
			set{ _iTaskId = value; }
		}

		private int _iUpdateType = (int)0;
		public int iUpdateType
		{
			get{ return _iUpdateType; }
			set{ _iUpdateType = value; }
		}

		private int _iUpdateValue = (int)0;
		public int iUpdateValue
		{
			get{ return _iUpdateValue; }
			set{ _iUpdateValue = value; }
		}

		/// <summary>
		/// A long, read back through a long cast at tag 5, while the other numbers here are ints.
		/// </summary>
		private long _lUpdateTime = (long)0;
		public long lUpdateTime
		{
			get{ return _lUpdateTime; }
			set{ _lUpdateTime = value; }
		}

		private string _sUpdateId = "";
		public string sUpdateId
		{
			get{ return _sUpdateId; }
			set{ _sUpdateId = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this._sBizId, 1, true);
			_os.Write(this._iTaskId, 2);
			_os.Write(this._iUpdateType, 3);
			_os.Write(this._iUpdateValue, 4);
			_os.Write(this._lUpdateTime, 5);
			_os.Write(this._sUpdateId, 6, true);
		}

		/// <summary>
		/// Every read is optional, so a stream missing tags leaves the zero and empty-string
		/// defaults in place.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this._sBizId = (string)_is.Read(this._sBizId, 1, false);
			this._iTaskId = (int)_is.Read(this._iTaskId, 2, false);
			this._iUpdateType = (int)_is.Read(this._iUpdateType, 3, false);
			this._iUpdateValue = (int)_is.Read(this._iUpdateValue, 4, false);
			this._lUpdateTime = (long)_is.Read(this._lUpdateTime, 5, false);
			this._sUpdateId = (string)_is.Read(this._sUpdateId, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this._sBizId, "sBizId");
			_ds.Display(this._iTaskId, "iTaskId");
			_ds.Display(this._iUpdateType, "iUpdateType");
			_ds.Display(this._iUpdateValue, "iUpdateValue");
			_ds.Display(this._lUpdateTime, "lUpdateTime");
			_ds.Display(this._sUpdateId, "sUpdateId");
		}

	}

}
