/*
 * Carries a single message string under Jce tag 0, which WriteTo and ReadFrom must keep in step
 * and Display prints by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveAnnouncementSettingRsp : JceStruct {
    public string sMessage {
      get { return this._sMessage; }
      set {
        this._sMessage = value;
      }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.sMessage, 0, false);
    }

    public override void ReadFrom(JceInputStream _is) {
      this.sMessage = _is.Read(this.sMessage, 0, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display(this.sMessage, "sMessage");
    }

    /// <summary>
    /// Starts as the empty string, so a fresh response holds "" rather than null until a value is
    /// assigned or read.
    /// </summary>
    string _sMessage = "";
  }
}
