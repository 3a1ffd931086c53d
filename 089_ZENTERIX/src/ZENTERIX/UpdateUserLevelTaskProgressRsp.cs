/*
 * Holds the reply to a task-progress update: a success code at tag 0 and a message string at tag
 * 1. ReadFrom uses the same tags WriteTo writes and treats both as optional.
 */
using Wup.Jce;

namespace ZENTERIX {
	public sealed class UpdateUserLevelTaskProgressRsp : JceStruct {
		public int iSuccess {
			get {
				return this._iSuccess;
			}
			set {
				this._iSuccess = value;
			}
		}
		public string sMessage {
			get {
				return this._sMessage;
			}
			set {
				this._sMessage = value;
			}
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.iSuccess, 0);
			_os.Write(this.sMessage, 1, true);
		}


		public override void ReadFrom(JceInputStream _is) {
			this.iSuccess = _is.Read(this.iSuccess, 0, false);
			this.sMessage = _is.Read(this.sMessage, 1, false);
		}


		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iSuccess, "iSuccess");
			_ds.Display(this.sMessage, "sMessage");
		}

		private int _iSuccess;
		/// <summary>
		/// The message starts empty rather than null, so a reply lacking tag 1 leaves an empty
		/// string.
		/// </summary>
		private string _sMessage = "";
	}
}
