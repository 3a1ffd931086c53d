/*
 * Pairs a launch URL and a download URL as a small Jce struct at tags 0 and 1; UserLevelTaskInfo
 * nests it as its outside link.
 */
using Wup.Jce;

namespace ZENTERIX {
	public sealed class UserLevelTaskLink : JceStruct {
		public string sLaunchUrl {
			get {
				return this._sLaunchUrl;
			}
			set {
				this._sLaunchUrl = value;
			}
		}
		public string sDownloadUrl {
			get {
				return this._sDownloadUrl;
			}
			set {
				this._sDownloadUrl = value;
			}
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.sLaunchUrl, 0, true);
			_os.Write(this.sDownloadUrl, 1, true);
		}


		/// <summary>
		/// Both tags are optional on read. A missing URL keeps its current value, which is empty on
		/// a fresh instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			this.sLaunchUrl = _is.Read(this.sLaunchUrl, 0, false);
			this.sDownloadUrl = _is.Read(this.sDownloadUrl, 1, false);
		}


		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sLaunchUrl, "sLaunchUrl");
			_ds.Display(this.sDownloadUrl, "sDownloadUrl");
		}

		private string _sLaunchUrl = "";
		private string _sDownloadUrl = "";
	}
}
