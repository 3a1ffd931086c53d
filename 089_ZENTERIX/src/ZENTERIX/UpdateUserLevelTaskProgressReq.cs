/*
 * Carries a request to update progress on a user level task as a Jce struct. WriteTo and ReadFrom
 * move the seven fields through tags 0 to 6 in the same order, and Display prints them by property
 * name.
 */
using Wup.Jce;

namespace ZENTERIX {
	public sealed class UpdateUserLevelTaskProgressReq : JceStruct {
		/// <summary>
		/// tId has no initializer, so a fresh instance starts with it null, while the two string
		/// fields start empty.
		/// </summary>
		public UserId tId { get; set; }
		public string sBizId {
			get {
				return this._sBizId;
			}
			set {
				this._sBizId = value;
			}
		}
		public int iTaskId {
			get {
				return this._iTaskId;
			}
			set {
				this._iTaskId = value;
			}
		}
		public int iUpdateType {
			get {
				return this._iUpdateType;
			}
			set {
				this._iUpdateType = value;
			}
		}
		public int iUpdateValue {
			get {
				return this._iUpdateValue;
			}
			set {
				this._iUpdateValue = value;
			}
		}
		public long lUpdateTime {
			get {
				return this._lUpdateTime;
			}
			set {
				this._lUpdateTime = value;
			}
		}
		public string sUpdateId {
			get {
				return this._sUpdateId;
			}
			set {
				this._sUpdateId = value;
			}
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.tId, 0);
			_os.Write(this.sBizId, 1, true);
			_os.Write(this.iTaskId, 2);
			_os.Write(this.iUpdateType, 3);
			_os.Write(this.iUpdateValue, 4);
			_os.Write(this.lUpdateTime, 5);
			_os.Write(this.sUpdateId, 6, true);
		}


		/// <summary>
		/// Every tag is read as optional, with the current property value passed in as fallback, so
		/// a tag missing from the stream leaves that value in place.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			// The object overload returns the struct as object, hence the cast back to UserId.
			this.tId = (UserId)_is.Read(this.tId, 0, false);
			this.sBizId = _is.Read(this.sBizId, 1, false);
			this.iTaskId = _is.Read(this.iTaskId, 2, false);
			this.iUpdateType = _is.Read(this.iUpdateType, 3, false);
			this.iUpdateValue = _is.Read(this.iUpdateValue, 4, false);
			this.lUpdateTime = _is.Read(this.lUpdateTime, 5, false);
			this.sUpdateId = _is.Read(this.sUpdateId, 6, false);
		}


		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.sBizId, "sBizId");
			_ds.Display(this.iTaskId, "iTaskId");
			_ds.Display(this.iUpdateType, "iUpdateType");
			_ds.Display(this.iUpdateValue, "iUpdateValue");
			_ds.Display(this.lUpdateTime, "lUpdateTime");
			_ds.Display(this.sUpdateId, "sUpdateId");
		}

		private int _iTaskId;
		private int _iUpdateType;
		private int _iUpdateValue;
		private long _lUpdateTime;
		private string _sBizId = "";
		private string _sUpdateId = "";
	}
}
