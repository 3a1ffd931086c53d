/*
 * Holds one share record as fifteen fields and converts it to and from the Jce tagged binary
 * format. WriteTo emits each field under a fixed tag from 0 to 14. ReadFrom reads the same tags
 * back into the properties, and Display renders them as named entries into a StringBuilder. All
 * three methods walk the fields in the same order, and the tag numbers are the contract with
 * whatever writes or reads the stream.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
	public sealed class LiveShareInfo : JceStruct {
		private long _lPresenterYYId;
		private long _lPresenterUid;
		private int _iPlatform;
		/// <summary>
		/// String fields start as empty strings rather than null, so a new instance holds no null
		/// strings until a setter assigns one.
		/// </summary>
		private string _sAction = "";
		private string _sTitle = "";
		private string _sContent = "";
		private string _sImageUrl = "";
		private long _lFromUid;
		private string _sFromNick = "";
		private string _sLiveScreenshot = "";
		private string _sPageLink = "";
		private int _iShareType;
		private string _sPictureUrl = "";
		private string _sPresenterNick = "";
		private int _iAttendeeCount;

		public long lPresenterYYId {
			get { return _lPresenterYYId; }
			set { _lPresenterYYId = value; }
		}

		public long lPresenterUid {
			get { return _lPresenterUid; }
			set { _lPresenterUid = value; }
		}

		public int iPlatform {
			get { return _iPlatform; }
			set { _iPlatform = value; }
		}

		public string sAction {
			get { return _sAction; }
			set { _sAction = value; }
		}

		public string sTitle {
			get { return _sTitle; }
			set { _sTitle = value; }
		}

		public string sContent {
			get { return _sContent; }
			set { _sContent = value; }
		}

		public string sImageUrl {
			get { return _sImageUrl; }
			set { _sImageUrl = value; }
		}

		public long lFromUid {
			get { return _lFromUid; }
			set { _lFromUid = value; }
		}

		public string sFromNick {
			get { return _sFromNick; }
			set { _sFromNick = value; }
		}

		public string sLiveScreenshot {
			get { return _sLiveScreenshot; }
			set { _sLiveScreenshot = value; }
		}

		public string sPageLink {
			get { return _sPageLink; }
			set { _sPageLink = value; }
		}

		public int iShareType {
			get { return _iShareType; }
			set { _iShareType = value; }
		}

		public string sPictureUrl {
			get { return _sPictureUrl; }
			set { _sPictureUrl = value; }
		}

		public string sPresenterNick {
			get { return _sPresenterNick; }
			set { _sPresenterNick = value; }
		}

		public int iAttendeeCount {
			get { return _iAttendeeCount; }
			set { _iAttendeeCount = value; }
		}

		/// <summary>
		/// Tags 0 to 14 identify each field on the wire. Renumbering or reusing one breaks decoding
		/// of data written with the old numbering. A new field therefore needs the next unused tag,
		/// 15, in both this method and ReadFrom.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(_lPresenterYYId, 0);
			_os.Write(_lPresenterUid, 1);
			_os.Write(_iPlatform, 2);
			_os.Write(_sAction, 3, true);
			_os.Write(_sTitle, 4, true);
			_os.Write(_sContent, 5, true);
			_os.Write(_sImageUrl, 6, true);
			_os.Write(_lFromUid, 7);
			_os.Write(_sFromNick, 8, true);
			_os.Write(_sLiveScreenshot, 9, true);
			_os.Write(_sPageLink, 10, true);
			_os.Write(_iShareType, 11);
			_os.Write(_sPictureUrl, 12, true);
			_os.Write(_sPresenterNick, 13, true);
			_os.Write(_iAttendeeCount, 14);
		}

		/// <summary>
		/// Each read passes the property's current value in as the default and marks the field as
		/// not required. A tag missing from the input keeps the value already held: an input
		/// without tag 14 leaves iAttendeeCount at 0 on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is) {
			lPresenterYYId = _is.Read(lPresenterYYId, 0, false);
			lPresenterUid = _is.Read(lPresenterUid, 1, false);
			iPlatform = _is.Read(iPlatform, 2, false);
			sAction = _is.Read(sAction, 3, false);
			sTitle = _is.Read(sTitle, 4, false);
			sContent = _is.Read(sContent, 5, false);
			sImageUrl = _is.Read(sImageUrl, 6, false);
			lFromUid = _is.Read(lFromUid, 7, false);
			sFromNick = _is.Read(sFromNick, 8, false);
			sLiveScreenshot = _is.Read(sLiveScreenshot, 9, false);
			sPageLink = _is.Read(sPageLink, 10, false);
			iShareType = _is.Read(iShareType, 11, false);
			sPictureUrl = _is.Read(sPictureUrl, 12, false);
			sPresenterNick = _is.Read(sPresenterNick, 13, false);
			iAttendeeCount = _is.Read(iAttendeeCount, 14, false);
		}

		/// <summary>
		/// Labels match the property names and follow tag order, so the text output lists fields in
		/// the same sequence as the wire format.
		/// </summary>
		public override void Display(StringBuilder _os, int _level) {
			var jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(lPresenterYYId, "lPresenterYYId");
			jceDisplayer.Display(lPresenterUid, "lPresenterUid");
			jceDisplayer.Display(iPlatform, "iPlatform");
			jceDisplayer.Display(sAction, "sAction");
			jceDisplayer.Display(sTitle, "sTitle");
			jceDisplayer.Display(sContent, "sContent");
			jceDisplayer.Display(sImageUrl, "sImageUrl");
			jceDisplayer.Display(lFromUid, "lFromUid");
			jceDisplayer.Display(sFromNick, "sFromNick");
			jceDisplayer.Display(sLiveScreenshot, "sLiveScreenshot");
			jceDisplayer.Display(sPageLink, "sPageLink");
			jceDisplayer.Display(iShareType, "iShareType");
			jceDisplayer.Display(sPictureUrl, "sPictureUrl");
			jceDisplayer.Display(sPresenterNick, "sPresenterNick");
			jceDisplayer.Display(iAttendeeCount, "iAttendeeCount");
		}
	}
}
