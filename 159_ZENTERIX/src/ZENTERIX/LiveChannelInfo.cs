/*
 * Serializes a 32-field record about a live channel: name, screenshot and avatar strings,
 * popularity and attendee figures, several numeric ids, sort and rank values, two abbreviation
 * strings, a nested MSProfileTag and two room ids. WriteTo emits every field in ascending Jce tag
 * order, ReadFrom reads the same tags back into the same properties, and Display prints them in
 * that same order by name. The tags run 0, 1, then 3 through 32, because tag 2 is used by neither
 * method. Strings start empty and numbers start at 0 through their backing fields, while tTag has
 * no initializer and starts null.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveChannelInfo : JceStruct {
    public string sName {
      get { return this._sName; }
      set {
        this._sName = value;
      }
    }

    public string sScreenshot {
      get { return this._sScreenshot; }
      set {
        this._sScreenshot = value;
      }
    }

    public long lPopularity {
      get { return this._lPopularity; }
      set {
        this._lPopularity = value;
      }
    }

    public string sAvatarUrl {
      get { return this._sAvatarUrl; }
      set {
        this._sAvatarUrl = value;
      }
    }

    public string sGameName {
      get { return this._sGameName; }
      set {
        this._sGameName = value;
      }
    }

    public long lTid {
      get { return this._lTid; }
      set {
        this._lTid = value;
      }
    }

    public long lSTid {
      get { return this._lSTid; }
      set {
        this._lSTid = value;
      }
    }

    public long lSid {
      get { return this._lSid; }
      set {
        this._lSid = value;
      }
    }

    public string sLiveIntro {
      get { return this._sLiveIntro; }
      set {
        this._sLiveIntro = value;
      }
    }

    public string sNick {
      get { return this._sNick; }
      set {
        this._sNick = value;
      }
    }

    public long lAttendeeCount {
      get { return this._lAttendeeCount; }
      set {
        this._lAttendeeCount = value;
      }
    }

    public int iGameId {
      get { return this._iGameId; }
      set {
        this._iGameId = value;
      }
    }

    public int iSourceType {
      get { return this._iSourceType; }
      set {
        this._iSourceType = value;
      }
    }

    /// <summary>
    /// lPuid is declared as a 32-bit int, so its Write and Read calls bind to the int overloads and
    /// values are limited to the int range.
    /// </summary>
    public int lPuid {
      get { return this._lPuid; }
      set {
        this._lPuid = value;
      }
    }

    /// <summary>
    /// lPimid is likewise a 32-bit int, not a long.
    /// </summary>
    public int lPimid {
      get { return this._lPimid; }
      set {
        this._lPimid = value;
      }
    }

    public int iRecType {
      get { return this._iRecType; }
      set {
        this._iRecType = value;
      }
    }

    public string sSimpleNick {
      get { return this._sSimpleNick; }
      set {
        this._sSimpleNick = value;
      }
    }

    public int iScreenType {
      get { return this._iScreenType; }
      set {
        this._iScreenType = value;
      }
    }

    public string sPrivateHost {
      get { return this._sPrivateHost; }
      set {
        this._sPrivateHost = value;
      }
    }

    public int iSortIdx {
      get { return this._iSortIdx; }
      set {
        this._iSortIdx = value;
      }
    }

    public long lLiveCompatibleFlag {
      get { return this._lLiveCompatibleFlag; }
      set {
        this._lLiveCompatibleFlag = value;
      }
    }

    public long lZenterixRankScore {
      get { return this._lZenterixRankScore; }
      set {
        this._lZenterixRankScore = value;
      }
    }

    public int iAid {
      get { return this._iAid; }
      set {
        this._iAid = value;
      }
    }

    public string sIntroPYAbbr {
      get { return this._sIntroPYAbbr; }
      set {
        this._sIntroPYAbbr = value;
      }
    }

    public string sNickPYAbbr {
      get { return this._sNickPYAbbr; }
      set {
        this._sNickPYAbbr = value;
      }
    }

    /// <summary>
    /// iShortChannel holds a 64-bit long, so it is written and read with the long overloads, unlike
    /// the other int-typed fields here.
    /// </summary>
    public long iShortChannel {
      get { return this._iShortChannel; }
      set {
        this._iShortChannel = value;
      }
    }

    public long lPresenterUid {
      get { return this._lPresenterUid; }
      set {
        this._lPresenterUid = value;
      }
    }

    public long lPresenterYY {
      get { return this._lPresenterYY; }
      set {
        this._lPresenterYY = value;
      }
    }

    /// <summary>
    /// tTag is the only nested struct in this record and the only property with no backing field,
    /// so it stays null until a caller assigns it or ReadFrom fills it.
    /// </summary>
    public MSProfileTag tTag {
      get; set;
    }

    public string sRawName {
      get { return this._sRawName; }
      set {
        this._sRawName = value;
      }
    }

    public int iRoomId {
      get { return this._iRoomId; }
      set {
        this._iRoomId = value;
      }
    }

    public int iRoomIdWb {
      get { return this._iRoomIdWb; }
      set {
        this._iRoomIdWb = value;
      }
    }

    /// <summary>
    /// Each field's tag must equal the one ReadFrom uses for the same property; swapping two
    /// numbers in only one method would land values in the wrong properties on the reading side.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.sName, 0, false);
      _os.Write(this.sScreenshot, 1, false);
      // Tag 2 is skipped, so the numbering jumps from sScreenshot at 1 to lPopularity at 3;
      // ReadFrom keeps the same gap.
      _os.Write(this.lPopularity, 3);
      _os.Write(this.sAvatarUrl, 4, false);
      _os.Write(this.sGameName, 5, false);
      _os.Write(this.lTid, 6);
      _os.Write(this.lSTid, 7);
      _os.Write(this.lSid, 8);
      _os.Write(this.sLiveIntro, 9, false);
      _os.Write(this.sNick, 10, false);
      _os.Write(this.lAttendeeCount, 11);
      _os.Write(this.iGameId, 12);
      _os.Write(this.iSourceType, 13);
      _os.Write(this.lPuid, 14);
      _os.Write(this.lPimid, 15);
      _os.Write(this.iRecType, 16);
      _os.Write(this.sSimpleNick, 17, false);
      _os.Write(this.iScreenType, 18);
      _os.Write(this.sPrivateHost, 19, false);
      _os.Write(this.iSortIdx, 20);
      _os.Write(this.lLiveCompatibleFlag, 21);
      _os.Write(this.lZenterixRankScore, 22);
      _os.Write(this.iAid, 23);
      _os.Write(this.sIntroPYAbbr, 24, false);
      _os.Write(this.sNickPYAbbr, 25, false);
      _os.Write(this.iShortChannel, 26);
      _os.Write(this.lPresenterUid, 27);
      _os.Write(this.lPresenterYY, 28);
      // tTag goes out at tag 29 as a nested struct, between the two presenter ids and the raw
      // name.
      _os.Write(this.tTag, 29);
      _os.Write(this.sRawName, 30, false);
      _os.Write(this.iRoomId, 31);
      _os.Write(this.iRoomIdWb, 32);
    }

    /// <summary>
    /// Every Read passes the property's current value and false for the third argument, which the
    /// Jce reader uses when an optional tag is absent. For example, a fresh instance fed data
    /// lacking tag 31 keeps iRoomId at 0.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.sName = _is.Read(this.sName, 0, false);
      this.sScreenshot = _is.Read(this.sScreenshot, 1, false);
      this.lPopularity = _is.Read(this.lPopularity, 3, false);
      this.sAvatarUrl = _is.Read(this.sAvatarUrl, 4, false);
      this.sGameName = _is.Read(this.sGameName, 5, false);
      this.lTid = _is.Read(this.lTid, 6, false);
      this.lSTid = _is.Read(this.lSTid, 7, false);
      this.lSid = _is.Read(this.lSid, 8, false);
      this.sLiveIntro = _is.Read(this.sLiveIntro, 9, false);
      this.sNick = _is.Read(this.sNick, 10, false);
      this.lAttendeeCount = _is.Read(this.lAttendeeCount, 11, false);
      this.iGameId = _is.Read(this.iGameId, 12, false);
      this.iSourceType = _is.Read(this.iSourceType, 13, false);
      this.lPuid = _is.Read(this.lPuid, 14, false);
      this.lPimid = _is.Read(this.lPimid, 15, false);
      this.iRecType = _is.Read(this.iRecType, 16, false);
      this.sSimpleNick = _is.Read(this.sSimpleNick, 17, false);
      this.iScreenType = _is.Read(this.iScreenType, 18, false);
      this.sPrivateHost = _is.Read(this.sPrivateHost, 19, false);
      this.iSortIdx = _is.Read(this.iSortIdx, 20, false);
      this.lLiveCompatibleFlag = _is.Read(this.lLiveCompatibleFlag, 21, false);
      this.lZenterixRankScore = _is.Read(this.lZenterixRankScore, 22, false);
      this.iAid = _is.Read(this.iAid, 23, false);
      this.sIntroPYAbbr = _is.Read(this.sIntroPYAbbr, 24, false);
      this.sNickPYAbbr = _is.Read(this.sNickPYAbbr, 25, false);
      this.iShortChannel = _is.Read(this.iShortChannel, 26, false);
      this.lPresenterUid = _is.Read(this.lPresenterUid, 27, false);
      this.lPresenterYY = _is.Read(this.lPresenterYY, 28, false);
      // The generic Read returns a value that is cast back to MSProfileTag; the current tTag, null
      // on a new instance, is what is passed in.
      this.tTag = (MSProfileTag)_is.Read<MSProfileTag>(this.tTag, 29, false);
      this.sRawName = _is.Read(this.sRawName, 30, false);
      this.iRoomId = _is.Read(this.iRoomId, 31, false);
      this.iRoomIdWb = _is.Read(this.iRoomIdWb, 32, false);
    }

    /// <summary>
    /// Display lists the fields in the same sequence as WriteTo, each under its property name, and
    /// passes _level through to JceDisplayer.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display(this.sName, "sName");
      _jd.Display(this.sScreenshot, "sScreenshot");
      _jd.Display(this.lPopularity, "lPopularity");
      _jd.Display(this.sAvatarUrl, "sAvatarUrl");
      _jd.Display(this.sGameName, "sGameName");
      _jd.Display(this.lTid, "lTid");
      _jd.Display(this.lSTid, "lSTid");
      _jd.Display(this.lSid, "lSid");
      _jd.Display(this.sLiveIntro, "sLiveIntro");
      _jd.Display(this.sNick, "sNick");
      _jd.Display(this.lAttendeeCount, "lAttendeeCount");
      _jd.Display(this.iGameId, "iGameId");
      _jd.Display(this.iSourceType, "iSourceType");
      _jd.Display(this.lPuid, "lPuid");
      _jd.Display(this.lPimid, "lPimid");
      _jd.Display(this.iRecType, "iRecType");
      _jd.Display(this.sSimpleNick, "sSimpleNick");
      _jd.Display(this.iScreenType, "iScreenType");
      _jd.Display(this.sPrivateHost, "sPrivateHost");
      _jd.Display(this.iSortIdx, "iSortIdx");
      _jd.Display(this.lLiveCompatibleFlag, "lLiveCompatibleFlag");
      _jd.Display(this.lZenterixRankScore, "lZenterixRankScore");
      _jd.Display(this.iAid, "iAid");
      _jd.Display(this.sIntroPYAbbr, "sIntroPYAbbr");
      _jd.Display(this.sNickPYAbbr, "sNickPYAbbr");
      _jd.Display(this.iShortChannel, "iShortChannel");
      _jd.Display(this.lPresenterUid, "lPresenterUid");
      _jd.Display(this.lPresenterYY, "lPresenterYY");
      _jd.Display<MSProfileTag>((MSProfileTag)this.tTag, "tTag");
      _jd.Display(this.sRawName, "sRawName");
      _jd.Display(this.iRoomId, "iRoomId");
      _jd.Display(this.iRoomIdWb, "iRoomIdWb");
    }

    /// <summary>
    /// All backing fields below start at "" or 0, so an instance serialized without any setters
    /// carries exactly these values.
    /// </summary>
    string _sName = "";

    string _sScreenshot = "";

    long _lPopularity = 0L;

    string _sAvatarUrl = "";

    string _sGameName = "";

    long _lTid = 0L;

    long _lSTid = 0L;

    long _lSid = 0L;

    string _sLiveIntro = "";

    string _sNick = "";

    long _lAttendeeCount = 0L;

    int _iGameId = 0;

    int _iSourceType = 0;

    /// <summary>
    /// Declared int to match the lPuid property's type.
    /// </summary>
    int _lPuid = 0;

    int _lPimid = 0;

    int _iRecType = 0;

    string _sSimpleNick = "";

    int _iScreenType = 0;

    string _sPrivateHost = "";

    int _iSortIdx = 0;

    long _lLiveCompatibleFlag = 0L;

    long _lZenterixRankScore = 0L;

    int _iAid = 0;

    string _sIntroPYAbbr = "";

    string _sNickPYAbbr = "";

    long _iShortChannel = 0L;

    long _lPresenterUid = 0L;

    long _lPresenterYY = 0L;

    string _sRawName = "";

    int _iRoomId = 0;

    int _iRoomIdWb = 0;
  }
}
