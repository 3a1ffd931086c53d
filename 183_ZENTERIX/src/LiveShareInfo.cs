/*
 * Describes one share of a live stream as a Jce struct of fifteen fields tagged 0 to 14. The
 * fields cover the presenter's ids and nick, the sharer's uid and nick, text, image and page
 * links, share type and attendee count. WriteTo and ReadFrom walk the same tags in the same
 * ascending order, and Display lists the fields under their property names. Any field change has
 * to be repeated in all three methods with an unchanged tag.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveShareInfo: JceStruct {
    /// <summary>
    /// Numeric fields default to zero and strings to empty, never null, so these are the values a
    /// field keeps when its tag is absent from the data read.
    /// </summary>
    private long _lPresenterYYId = (long)0;
    private long _lPresenterUid = (long)0;
    private int _iPlatform = (int)0;
    private string _sAction = "";
    private string _sTitle = "";
    private string _sContent = "";
    private string _sImageUrl = "";
    private long _lFromUid = (long)0;
    private string _sFromNick = "";
    private string _sLiveScreenshot = "";
    private string _sPageLink = "";
    private int _iShareType = (int)0;
    private string _sPictureUrl = "";
    private string _sPresenterNick = "";
    /// <summary>
    /// Tag 14 is the highest one in use, so a new field goes at tag 15.
    /// </summary>
    private int _iAttendeeCount = (int)0;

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
    /// Ids and counts are written as numbers and every text field as a string, each under its fixed
    /// tag. Changing a tag here without the same change in ReadFrom makes the two sides disagree on
    /// which value is which.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(lPresenterYYId, 0);
      _os.Write(lPresenterUid, 1);
      _os.Write(iPlatform, 2);
      _os.Write(sAction, 3, true);
      _os.Write(sTitle, 4, true);
      _os.Write(sContent, 5, true);
      _os.Write(sImageUrl, 6, true);
      _os.Write(lFromUid, 7);
      _os.Write(sFromNick, 8, true);
      _os.Write(sLiveScreenshot, 9, true);
      _os.Write(sPageLink, 10, true);
      _os.Write(iShareType, 11);
      _os.Write(sPictureUrl, 12, true);
      _os.Write(sPresenterNick, 13, true);
      _os.Write(iAttendeeCount, 14);
    }
    /// <summary>
    /// Every read is optional and receives the current value, so a tag missing from the stream
    /// keeps that value. For instance, data carrying only tag 11 updates iShareType and leaves the
    /// other fourteen fields as they were. The reads run in ascending tag order, matching WriteTo.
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
    /// The labels are typed out by hand and must track any property rename.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds=new JceDisplayer(_os, _level);
      _ds.Display(lPresenterYYId, "lPresenterYYId");
      _ds.Display(lPresenterUid, "lPresenterUid");
      _ds.Display(iPlatform, "iPlatform");
      _ds.Display(sAction, "sAction");
      _ds.Display(sTitle, "sTitle");
      _ds.Display(sContent, "sContent");
      _ds.Display(sImageUrl, "sImageUrl");
      _ds.Display(lFromUid, "lFromUid");
      _ds.Display(sFromNick, "sFromNick");
      _ds.Display(sLiveScreenshot, "sLiveScreenshot");
      _ds.Display(sPageLink, "sPageLink");
      _ds.Display(iShareType, "iShareType");
      _ds.Display(sPictureUrl, "sPictureUrl");
      _ds.Display(sPresenterNick, "sPresenterNick");
      _ds.Display(iAttendeeCount, "iAttendeeCount");
    }
  }
}
