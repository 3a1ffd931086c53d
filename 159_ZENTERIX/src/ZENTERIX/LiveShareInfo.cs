/*
 * Serializes a 15-field share record as contiguous Jce tags 0 to 14. The fields are two presenter
 * ids, a platform code, action, title, content and image strings, a sender id and nick, a
 * screenshot string, a page link, a share type, a picture string, the presenter nick and an
 * attendee count. WriteTo, ReadFrom and Display each handle the fields in that tag order.
 * LiveSharedNotify carries a list of these records. Strings default to "" and numbers to 0 through
 * the backing fields, so there are no null members on a fresh instance.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveShareInfo : JceStruct {
    /// <summary>
    /// lPresenterYYId and lPresenterUid are both 64-bit and are written first, at tags 0 and 1.
    /// </summary>
    public long lPresenterYYId {
      get { return this._lPresenterYYId; }
      set {
        this._lPresenterYYId = value;
      }
    }

    public long lPresenterUid {
      get { return this._lPresenterUid; }
      set {
        this._lPresenterUid = value;
      }
    }

    public int iPlatform {
      get { return this._iPlatform; }
      set {
        this._iPlatform = value;
      }
    }

    public string sAction {
      get { return this._sAction; }
      set {
        this._sAction = value;
      }
    }

    public string sTitle {
      get { return this._sTitle; }
      set {
        this._sTitle = value;
      }
    }

    public string sContent {
      get { return this._sContent; }
      set {
        this._sContent = value;
      }
    }

    public string sImageUrl {
      get { return this._sImageUrl; }
      set {
        this._sImageUrl = value;
      }
    }

    public long lFromUid {
      get { return this._lFromUid; }
      set {
        this._lFromUid = value;
      }
    }

    public string sFromNick {
      get { return this._sFromNick; }
      set {
        this._sFromNick = value;
      }
    }

    public string sLiveScreenshot {
      get { return this._sLiveScreenshot; }
      set {
        this._sLiveScreenshot = value;
      }
    }

    public string sPageLink {
      get { return this._sPageLink; }
      set {
        this._sPageLink = value;
      }
    }

    public int iShareType {
      get { return this._iShareType; }
      set {
        this._iShareType = value;
      }
    }

    public string sPictureUrl {
      get { return this._sPictureUrl; }
      set {
        this._sPictureUrl = value;
      }
    }

    public string sPresenterNick {
      get { return this._sPresenterNick; }
      set {
        this._sPresenterNick = value;
      }
    }

    /// <summary>
    /// This count is a 32-bit int at tag 14, while LiveChannelInfo keeps its attendee count as a
    /// long. Copying that value in needs an explicit cast, which truncates anything above
    /// int.MaxValue.
    /// </summary>
    public int iAttendeeCount {
      get { return this._iAttendeeCount; }
      set {
        this._iAttendeeCount = value;
      }
    }

    /// <summary>
    /// The tags have no gaps from 0 to 14, so any new field needs one new tag number used
    /// identically here and in ReadFrom.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.lPresenterYYId, 0);
      _os.Write(this.lPresenterUid, 1);
      _os.Write(this.iPlatform, 2);
      _os.Write(this.sAction, 3, false);
      _os.Write(this.sTitle, 4, false);
      _os.Write(this.sContent, 5, false);
      _os.Write(this.sImageUrl, 6, false);
      _os.Write(this.lFromUid, 7);
      _os.Write(this.sFromNick, 8, false);
      _os.Write(this.sLiveScreenshot, 9, false);
      _os.Write(this.sPageLink, 10, false);
      _os.Write(this.iShareType, 11);
      _os.Write(this.sPictureUrl, 12, false);
      _os.Write(this.sPresenterNick, 13, false);
      _os.Write(this.iAttendeeCount, 14);
    }

    /// <summary>
    /// Worked case: a fresh instance reading data that holds only tags 0 and 4 ends with
    /// lPresenterYYId and sTitle set. Every other property keeps its default of 0 or "", because
    /// each Read passes its current value along with false.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.lPresenterYYId = _is.Read(this.lPresenterYYId, 0, false);
      this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
      this.iPlatform = _is.Read(this.iPlatform, 2, false);
      this.sAction = _is.Read(this.sAction, 3, false);
      this.sTitle = _is.Read(this.sTitle, 4, false);
      this.sContent = _is.Read(this.sContent, 5, false);
      this.sImageUrl = _is.Read(this.sImageUrl, 6, false);
      this.lFromUid = _is.Read(this.lFromUid, 7, false);
      this.sFromNick = _is.Read(this.sFromNick, 8, false);
      this.sLiveScreenshot = _is.Read(this.sLiveScreenshot, 9, false);
      this.sPageLink = _is.Read(this.sPageLink, 10, false);
      this.iShareType = _is.Read(this.iShareType, 11, false);
      this.sPictureUrl = _is.Read(this.sPictureUrl, 12, false);
      this.sPresenterNick = _is.Read(this.sPresenterNick, 13, false);
      this.iAttendeeCount = _is.Read(this.iAttendeeCount, 14, false);
    }

    /// <summary>
    /// Display follows the same field order as WriteTo, so the printed dump lines up with the tag
    /// sequence.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display(this.lPresenterYYId, "lPresenterYYId");
      _jd.Display(this.lPresenterUid, "lPresenterUid");
      _jd.Display(this.iPlatform, "iPlatform");
      _jd.Display(this.sAction, "sAction");
      _jd.Display(this.sTitle, "sTitle");
      _jd.Display(this.sContent, "sContent");
      _jd.Display(this.sImageUrl, "sImageUrl");
      _jd.Display(this.lFromUid, "lFromUid");
      _jd.Display(this.sFromNick, "sFromNick");
      _jd.Display(this.sLiveScreenshot, "sLiveScreenshot");
      _jd.Display(this.sPageLink, "sPageLink");
      _jd.Display(this.iShareType, "iShareType");
      _jd.Display(this.sPictureUrl, "sPictureUrl");
      _jd.Display(this.sPresenterNick, "sPresenterNick");
      _jd.Display(this.iAttendeeCount, "iAttendeeCount");
    }

    /// <summary>
    /// These defaults also act as the values ReadFrom keeps when a tag is missing from the input.
    /// </summary>
    long _lPresenterYYId = 0L;

    long _lPresenterUid = 0L;

    int _iPlatform = 0;

    string _sAction = "";

    string _sTitle = "";

    string _sContent = "";

    string _sImageUrl = "";

    long _lFromUid = 0L;

    string _sFromNick = "";

    string _sLiveScreenshot = "";

    string _sPageLink = "";

    /// <summary>
    /// iShareType and iPlatform are plain ints, and no value range is enforced on either one here.
    /// </summary>
    int _iShareType = 0;

    string _sPictureUrl = "";

    string _sPresenterNick = "";

    int _iAttendeeCount = 0;
  }
}
