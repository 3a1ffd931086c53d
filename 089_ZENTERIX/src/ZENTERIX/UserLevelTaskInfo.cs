/*
 * Describes one user level task as a Jce struct. It holds ids, target and progress, display texts
 * and images, a validity window, prizes, rule content, an outside link, attachments and tips.
 * WriteTo and ReadFrom walk the same 27 tags, 0 to 26, in one fixed order, so a tag number must
 * change in both together or the two sides stop matching. Display hands each field with its
 * property name to a JceDisplayer, also in tag order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX {
	public sealed class UserLevelTaskInfo : JceStruct {
		public int iId {
			get {
				return this._iId;
			}
			set {
				this._iId = value;
			}
		}
		public int iTarget {
			get {
				return this._iTarget;
			}
			set {
				this._iTarget = value;
			}
		}
		public int iProgress {
			get {
				return this._iProgress;
			}
			set {
				this._iProgress = value;
			}
		}
		public int iReceivePrize {
			get {
				return this._iReceivePrize;
			}
			set {
				this._iReceivePrize = value;
			}
		}
		public int iType {
			get {
				return this._iType;
			}
			set {
				this._iType = value;
			}
		}
		public string sTitle {
			get {
				return this._sTitle;
			}
			set {
				this._sTitle = value;
			}
		}
		public string sDesc {
			get {
				return this._sDesc;
			}
			set {
				this._sDesc = value;
			}
		}
		public string sIcon {
			get {
				return this._sIcon;
			}
			set {
				this._sIcon = value;
			}
		}
		public long lValidBegin {
			get {
				return this._lValidBegin;
			}
			set {
				this._lValidBegin = value;
			}
		}
		public long lValidTime {
			get {
				return this._lValidTime;
			}
			set {
				this._lValidTime = value;
			}
		}
		/// <summary>
		/// vPrize, mpRuleContent, tOutsideLink, vAttachment and tTips are auto-properties without
		/// initializers, so they start null on a new instance, unlike the string fields, which
		/// start empty.
		/// </summary>
		public List<UserLevelTaskPrize> vPrize { get; set; }
		public int iRuleId {
			get {
				return this._iRuleId;
			}
			set {
				this._iRuleId = value;
			}
		}
		public Dictionary<string, string> mpRuleContent { get; set; }
		public string sBizId {
			get {
				return this._sBizId;
			}
			set {
				this._sBizId = value;
			}
		}
		public string sTaskAction {
			get {
				return this._sTaskAction;
			}
			set {
				this._sTaskAction = value;
			}
		}
		public string sTaskText {
			get {
				return this._sTaskText;
			}
			set {
				this._sTaskText = value;
			}
		}
		public string sPrizeAction {
			get {
				return this._sPrizeAction;
			}
			set {
				this._sPrizeAction = value;
			}
		}
		public string sPrizeText {
			get {
				return this._sPrizeText;
			}
			set {
				this._sPrizeText = value;
			}
		}
		public int iHasADTask {
			get {
				return this._iHasADTask;
			}
			set {
				this._iHasADTask = value;
			}
		}
		public int iTaskCategory {
			get {
				return this._iTaskCategory;
			}
			set {
				this._iTaskCategory = value;
			}
		}
		public UserLevelTaskLink tOutsideLink { get; set; }
		public string sTaskTemplate {
			get {
				return this._sTaskTemplate;
			}
			set {
				this._sTaskTemplate = value;
			}
		}
		public List<UserLevelTaskAttachment> vAttachment { get; set; }
		public UserLevelTaskTips tTips { get; set; }
		public string sTagIcon {
			get {
				return this._sTagIcon;
			}
			set {
				this._sTagIcon = value;
			}
		}
		public int iWeight {
			get {
				return this._iWeight;
			}
			set {
				this._iWeight = value;
			}
		}
		public string sBackImage {
			get {
				return this._sBackImage;
			}
			set {
				this._sBackImage = value;
			}
		}

		/// <summary>
		/// Numbers and nested values are written with just their tag. Each string write passes an
		/// extra true argument, and all eleven string fields are written that way.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(this.iId, 0);
			_os.Write(this.iTarget, 1);
			_os.Write(this.iProgress, 2);
			_os.Write(this.iReceivePrize, 3);
			_os.Write(this.iType, 4);
			_os.Write(this.sTitle, 5, true);
			_os.Write(this.sDesc, 6, true);
			_os.Write(this.sIcon, 7, true);
			_os.Write(this.lValidBegin, 8);
			_os.Write(this.lValidTime, 9);
			_os.Write(this.vPrize, 10);
			_os.Write(this.iRuleId, 11);
			_os.Write(this.mpRuleContent, 12);
			_os.Write(this.sBizId, 13, true);
			_os.Write(this.sTaskAction, 14, true);
			_os.Write(this.sTaskText, 15, true);
			_os.Write(this.sPrizeAction, 16, true);
			_os.Write(this.sPrizeText, 17, true);
			_os.Write(this.iHasADTask, 18);
			_os.Write(this.iTaskCategory, 19);
			// tOutsideLink is the UserLevelTaskLink struct defined in this program, nested under
			// tag 20 with its own tags 0 and 1 inside it.
			_os.Write(this.tOutsideLink, 20);
			_os.Write(this.sTaskTemplate, 21, true);
			_os.Write(this.vAttachment, 22);
			_os.Write(this.tTips, 23);
			_os.Write(this.sTagIcon, 24, true);
			_os.Write(this.iWeight, 25);
			_os.Write(this.sBackImage, 26, true);
		}


		/// <summary>
		/// Every field is read as optional with the current value as fallback. For a message that
		/// carries only tags 0 to 9, the properties from tag 10 on keep whatever this instance
		/// already held.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			this.iId = _is.Read(this.iId, 0, false);
			this.iTarget = _is.Read(this.iTarget, 1, false);
			// iProgress and iTarget travel as separate tags 2 and 1; this struct never compares
			// them and only carries both values.
			this.iProgress = _is.Read(this.iProgress, 2, false);
			this.iReceivePrize = _is.Read(this.iReceivePrize, 3, false);
			this.iType = _is.Read(this.iType, 4, false);
			this.sTitle = _is.Read(this.sTitle, 5, false);
			this.sDesc = _is.Read(this.sDesc, 6, false);
			this.sIcon = _is.Read(this.sIcon, 7, false);
			this.lValidBegin = _is.Read(this.lValidBegin, 8, false);
			this.lValidTime = _is.Read(this.lValidTime, 9, false);
			// These reads return object, so each list, map and nested-struct result is cast back
			// to its property's type. A stream value of another type would make the cast throw.
			this.vPrize = (List<UserLevelTaskPrize>)_is.Read(this.vPrize, 10, false);
			this.iRuleId = _is.Read(this.iRuleId, 11, false);
			this.mpRuleContent = (Dictionary<string, string>)_is.Read(this.mpRuleContent, 12, false);
			this.sBizId = _is.Read(this.sBizId, 13, false);
			this.sTaskAction = _is.Read(this.sTaskAction, 14, false);
			this.sTaskText = _is.Read(this.sTaskText, 15, false);
			this.sPrizeAction = _is.Read(this.sPrizeAction, 16, false);
			this.sPrizeText = _is.Read(this.sPrizeText, 17, false);
			this.iHasADTask = _is.Read(this.iHasADTask, 18, false);
			this.iTaskCategory = _is.Read(this.iTaskCategory, 19, false);
			this.tOutsideLink = (UserLevelTaskLink)_is.Read(this.tOutsideLink, 20, false);
			this.sTaskTemplate = _is.Read(this.sTaskTemplate, 21, false);
			this.vAttachment = (List<UserLevelTaskAttachment>)_is.Read(this.vAttachment, 22, false);
			this.tTips = (UserLevelTaskTips)_is.Read(this.tTips, 23, false);
			this.sTagIcon = _is.Read(this.sTagIcon, 24, false);
			this.iWeight = _is.Read(this.iWeight, 25, false);
			// sBackImage at tag 26 is the last field. WriteTo, ReadFrom and Display each list the
			// fields by hand, so any new field has to be added to all three.
			this.sBackImage = _is.Read(this.sBackImage, 26, false);
		}


		/// <summary>
		/// JceDisplayer receives each value with its property name, in tag order, at the indent
		/// level given by _level.
		/// </summary>
		public override void Display(System.Text.StringBuilder _os, int _level) {
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iId, "iId");
			_ds.Display(this.iTarget, "iTarget");
			_ds.Display(this.iProgress, "iProgress");
			_ds.Display(this.iReceivePrize, "iReceivePrize");
			_ds.Display(this.iType, "iType");
			_ds.Display(this.sTitle, "sTitle");
			_ds.Display(this.sDesc, "sDesc");
			_ds.Display(this.sIcon, "sIcon");
			_ds.Display(this.lValidBegin, "lValidBegin");
			_ds.Display(this.lValidTime, "lValidTime");
			_ds.Display(this.vPrize, "vPrize");
			_ds.Display(this.iRuleId, "iRuleId");
			_ds.Display(this.mpRuleContent, "mpRuleContent");
			_ds.Display(this.sBizId, "sBizId");
			_ds.Display(this.sTaskAction, "sTaskAction");
			_ds.Display(this.sTaskText, "sTaskText");
			_ds.Display(this.sPrizeAction, "sPrizeAction");
			_ds.Display(this.sPrizeText, "sPrizeText");
			_ds.Display(this.iHasADTask, "iHasADTask");
			_ds.Display(this.iTaskCategory, "iTaskCategory");
			_ds.Display(this.tOutsideLink, "tOutsideLink");
			_ds.Display(this.sTaskTemplate, "sTaskTemplate");
			_ds.Display(this.vAttachment, "vAttachment");
			_ds.Display(this.tTips, "tTips");
			_ds.Display(this.sTagIcon, "sTagIcon");
			_ds.Display(this.iWeight, "iWeight");
			_ds.Display(this.sBackImage, "sBackImage");
		}

		/// <summary>
		/// Numeric backing fields start at zero, so a fresh instance reading a stream without that
		/// tag keeps zero.
		/// </summary>
		private int _iId;
		private int _iTarget;
		private int _iProgress;
		private int _iReceivePrize;
		private int _iType;
		private long _lValidBegin;
		private long _lValidTime;
		private int _iRuleId;
		private int _iHasADTask;
		private int _iTaskCategory;
		private int _iWeight;
		private string _sTitle = "";
		private string _sDesc = "";
		private string _sIcon = "";
		private string _sBizId = "";
		private string _sTaskAction = "";
		private string _sTaskText = "";
		private string _sPrizeAction = "";
		private string _sPrizeText = "";
		private string _sTaskTemplate = "";
		private string _sTagIcon = "";
		private string _sBackImage = "";
	}
}
