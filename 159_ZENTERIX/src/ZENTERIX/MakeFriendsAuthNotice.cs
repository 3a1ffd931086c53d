/*
 * Serializes a notice made of two 64-bit user ids followed by three strings (title, content and
 * jump URL) as Jce tags 0 to 4, and all three methods walk these fields in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class MakeFriendsAuthNotice : JceStruct {
    public long lPresenterUid {
      get { return this._lPresenterUid; }
      set {
        this._lPresenterUid = value;
      }
    }

    public long lUid {
      get { return this._lUid; }
      set {
        this._lUid = value;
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

    public string sJumpUrl {
      get { return this._sJumpUrl; }
      set {
        this._sJumpUrl = value;
      }
    }

    /// <summary>
    /// The ids occupy tags 0 and 1 and the strings occupy 2 to 4. ReadFrom uses identical tag
    /// numbers for each property, and the two methods must stay paired or values arrive in the
    /// wrong fields.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.lPresenterUid, 0);
      _os.Write(this.lUid, 1);
      _os.Write(this.sTitle, 2, false);
      _os.Write(this.sContent, 3, false);
      _os.Write(this.sJumpUrl, 4, false);
    }

    /// <summary>
    /// Each Read passes the current value and false, so a tag that is absent from the input leaves
    /// that property at its default.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
      this.lUid = _is.Read(this.lUid, 1, false);
      this.sTitle = _is.Read(this.sTitle, 2, false);
      this.sContent = _is.Read(this.sContent, 3, false);
      this.sJumpUrl = _is.Read(this.sJumpUrl, 4, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display(this.lPresenterUid, "lPresenterUid");
      _jd.Display(this.lUid, "lUid");
      _jd.Display(this.sTitle, "sTitle");
      _jd.Display(this.sContent, "sContent");
      _jd.Display(this.sJumpUrl, "sJumpUrl");
    }

    /// <summary>
    /// All five fields start at 0 or "", so a notice built without any setters serializes those
    /// values.
    /// </summary>
    long _lPresenterUid = 0L;

    long _lUid = 0L;

    string _sTitle = "";

    string _sContent = "";

    string _sJumpUrl = "";
  }
}
