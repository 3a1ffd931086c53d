using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  /// <summary>
  /// Seat snapshot for a group room. It holds the overall state (tag 0), the seat list (tag 1), a
  /// version number (tag 2) and a message (tag 3).
  /// </summary>
  public sealed class LiveMeetingSyncNotice : JceStruct {
    public MeetingStat tStat {
      get; set;
    }

    /// <summary>
    /// Null until assigned or read. WriteTo and Display receive it exactly as it stands.
    /// </summary>
    public List<MeetingSeat> vSeats {
      get; set;
    }

    public int iVersion {
      get { return this._iVersion; }
      set {
        this._iVersion = value;
      }
    }

    public string sMessage {
      get { return this._sMessage; }
      set {
        this._sMessage = value;
      }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.tStat, 0);
      _os.Write(this.vSeats, 1);
      _os.Write(this.iVersion, 2);
      _os.Write(this.sMessage, 3, false);
    }

    public override void ReadFrom(JceInputStream _is) {
      this.tStat = (MeetingStat)_is.Read<MeetingStat>(this.tStat, 0, false);
      this.vSeats = (List<MeetingSeat>)_is.Read<List<MeetingSeat>>(this.vSeats, 1, false);
      this.iVersion = _is.Read(this.iVersion, 2, false);
      this.sMessage = _is.Read(this.sMessage, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display<MeetingStat>((MeetingStat)this.tStat, "tStat");
      _jd.Display<MeetingSeat>(this.vSeats, "vSeats");
      _jd.Display(this.iVersion, "iVersion");
      _jd.Display(this.sMessage, "sMessage");
    }

    int _iVersion = 0;

    string _sMessage = "";
  }
}
