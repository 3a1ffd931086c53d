using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  /// <summary>
  /// Profile of a co-streaming presenter, carried on tags 0 to 16. Tags are fixed once peers use
  /// them, so a new field needs an unused number above 16.
  /// </summary>
  public sealed class LMPresenterInfo: JceStruct {
    private long _lUid = (long)0;
    private long _lChannelId = (long)0;
    private long _lSubChannelId = (long)0;
    private string _sNick = "";
    private string _sAvatarUrl = "";
    private int _iActivityCount = (int)0;
    private int _iLevel = (int)0;
    private long _lYYId = (long)0;
    private string _sGameName = "";
    private int _iSourceType = (int)0;
    private int _iScreenType = (int)0;
    /// <summary>
    /// This defaults to true, not false. A stream without tag 11 yields a presenter marked live.
    /// </summary>
    private bool _bLive = true;
    private string _sChannelName = "";
    private string _sChannelTitle = "";
    private string _sVideoCaptureUrl = "";
    private int _iRoomId = (int)0;
    private int _iViewType = (int)0;

    public long lUid {
      get { return _lUid; }
      set { _lUid = value; }
    }
    public long lChannelId {
      get { return _lChannelId; }
      set { _lChannelId = value; }
    }
    public long lSubChannelId {
      get { return _lSubChannelId; }
      set { _lSubChannelId = value; }
    }
    public string sNick {
      get { return _sNick; }
      set { _sNick = value; }
    }
    public string sAvatarUrl {
      get { return _sAvatarUrl; }
      set { _sAvatarUrl = value; }
    }
    public int iActivityCount {
      get { return _iActivityCount; }
      set { _iActivityCount = value; }
    }
    public int iLevel {
      get { return _iLevel; }
      set { _iLevel = value; }
    }
    public long lYYId {
      get { return _lYYId; }
      set { _lYYId = value; }
    }
    public string sGameName {
      get { return _sGameName; }
      set { _sGameName = value; }
    }
    public int iSourceType {
      get { return _iSourceType; }
      set { _iSourceType = value; }
    }
    public int iScreenType {
      get { return _iScreenType; }
      set { _iScreenType = value; }
    }
    public bool bLive {
      get { return _bLive; }
      set { _bLive = value; }
    }
    public string sChannelName {
      get { return _sChannelName; }
      set { _sChannelName = value; }
    }
    public string sChannelTitle {
      get { return _sChannelTitle; }
      set { _sChannelTitle = value; }
    }
    public string sVideoCaptureUrl {
      get { return _sVideoCaptureUrl; }
      set { _sVideoCaptureUrl = value; }
    }
    public int iRoomId {
      get { return _iRoomId; }
      set { _iRoomId = value; }
    }
    public int iViewType {
      get { return _iViewType; }
      set { _iViewType = value; }
    }

    /// <summary>
    /// Each tag here must equal the tag read for the same field in ReadFrom. A mismatch shifts
    /// values between fields without raising any error.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(lUid, 0);
      _os.Write(lChannelId, 1);
      _os.Write(lSubChannelId, 2);
      _os.Write(sNick, 3, true);
      _os.Write(sAvatarUrl, 4, true);
      _os.Write(iActivityCount, 5);
      _os.Write(iLevel, 6);
      _os.Write(lYYId, 7);
      _os.Write(sGameName, 8, true);
      _os.Write(iSourceType, 9);
      _os.Write(iScreenType, 10);
      _os.Write(bLive, 11);
      _os.Write(sChannelName, 12, true);
      _os.Write(sChannelTitle, 13, true);
      _os.Write(sVideoCaptureUrl, 14, true);
      _os.Write(iRoomId, 15);
      _os.Write(iViewType, 16);
    }
    /// <summary>
    /// Missing tags keep the current values. On a fresh object these are 0, "" and true for bLive.
    /// On a reused object they are whatever it held before.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      lUid = _is.Read(lUid, 0, false);
      lChannelId = _is.Read(lChannelId, 1, false);
      lSubChannelId = _is.Read(lSubChannelId, 2, false);
      sNick = _is.Read(sNick, 3, false);
      sAvatarUrl = _is.Read(sAvatarUrl, 4, false);
      iActivityCount = _is.Read(iActivityCount, 5, false);
      iLevel = _is.Read(iLevel, 6, false);
      lYYId = _is.Read(lYYId, 7, false);
      sGameName = _is.Read(sGameName, 8, false);
      iSourceType = _is.Read(iSourceType, 9, false);
      iScreenType = _is.Read(iScreenType, 10, false);
      bLive = _is.Read(bLive, 11, false);
      sChannelName = _is.Read(sChannelName, 12, false);
      sChannelTitle = _is.Read(sChannelTitle, 13, false);
      sVideoCaptureUrl = _is.Read(sVideoCaptureUrl, 14, false);
      iRoomId = _is.Read(iRoomId, 15, false);
      iViewType = _is.Read(iViewType, 16, false);
    }
    /// <summary>
    /// Output for logs only. Leaving a field out here does not change what is sent.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds=new JceDisplayer(_os, _level);
      _ds.Display(lUid, "lUid");
      _ds.Display(lChannelId, "lChannelId");
      _ds.Display(lSubChannelId, "lSubChannelId");
      _ds.Display(sNick, "sNick");
      _ds.Display(sAvatarUrl, "sAvatarUrl");
      _ds.Display(iActivityCount, "iActivityCount");
      _ds.Display(iLevel, "iLevel");
      _ds.Display(lYYId, "lYYId");
      _ds.Display(sGameName, "sGameName");
      _ds.Display(iSourceType, "iSourceType");
      _ds.Display(iScreenType, "iScreenType");
      _ds.Display(bLive, "bLive");
      _ds.Display(sChannelName, "sChannelName");
      _ds.Display(sChannelTitle, "sChannelTitle");
      _ds.Display(sVideoCaptureUrl, "sVideoCaptureUrl");
      _ds.Display(iRoomId, "iRoomId");
      _ds.Display(iViewType, "iViewType");
    }
  }
}
