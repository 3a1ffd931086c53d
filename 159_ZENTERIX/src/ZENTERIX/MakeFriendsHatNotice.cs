/*
 * Serializes a notice made of two 64-bit user ids followed by a nickname and a content string as
 * Jce tags 0 to 3. Its layout matches MakeFriendsAuthNotice's first four tags, except that tag 2
 * carries sNickName here instead of a title.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class MakeFriendsHatNotice : JceStruct {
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

    public string sNickName {
      get { return this._sNickName; }
      set {
        this._sNickName = value;
      }
    }

    public string sContent {
      get { return this._sContent; }
      set {
        this._sContent = value;
      }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.lPresenterUid, 0);
      _os.Write(this.lUid, 1);
      _os.Write(this.sNickName, 2, false);
      _os.Write(this.sContent, 3, false);
    }

    /// <summary>
    /// Worked case: data holding only tags 1 and 3 sets lUid and sContent, while lPresenterUid
    /// stays 0 and sNickName stays "".
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
      this.lUid = _is.Read(this.lUid, 1, false);
      this.sNickName = _is.Read(this.sNickName, 2, false);
      this.sContent = _is.Read(this.sContent, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display(this.lPresenterUid, "lPresenterUid");
      _jd.Display(this.lUid, "lUid");
      _jd.Display(this.sNickName, "sNickName");
      _jd.Display(this.sContent, "sContent");
    }

    /// <summary>
    /// Backing fields start at 0 or the empty string, so no scalar property here is null on a fresh
    /// instance.
    /// </summary>
    long _lPresenterUid = 0L;

    long _lUid = 0L;

    string _sNickName = "";

    string _sContent = "";
  }
}
