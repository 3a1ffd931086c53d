/*
 * Holds one attendee count as a 32-bit int under Jce tag 0, which is written, read back from the
 * same tag and printed by Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveAttendeeByChannelRsp : JceStruct {
    public int iAttendeeCount {
      get { return this._iAttendeeCount; }
      set {
        this._iAttendeeCount = value;
      }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.iAttendeeCount, 0);
    }

    public override void ReadFrom(JceInputStream _is) {
      this.iAttendeeCount = _is.Read(this.iAttendeeCount, 0, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display(this.iAttendeeCount, "iAttendeeCount");
    }

    /// <summary>
    /// Defaults to 0, which is what a fresh response reports before any assignment or ReadFrom.
    /// </summary>
    int _iAttendeeCount = 0;
  }
}
