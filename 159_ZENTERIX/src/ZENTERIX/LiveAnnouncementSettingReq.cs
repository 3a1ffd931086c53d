/*
 * Serializes a request that pairs a UserId with an announcement string under Jce tags 0 and 1;
 * WriteTo, ReadFrom and Display all visit the two fields in that tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveAnnouncementSettingReq : JceStruct {
    public UserId tId {
      get; set;
    }

    public string sLiveAnnouncement {
      get { return this._sLiveAnnouncement; }
      set {
        this._sLiveAnnouncement = value;
      }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.tId, 0);
      _os.Write(this.sLiveAnnouncement, 1, false);
    }

    public override void ReadFrom(JceInputStream _is) {
      // Each Read receives the property's current value and false as its third argument, so the
      // tag numbers here have to match WriteTo exactly for a round trip to put each value back
      // into the same property.
      this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
      this.sLiveAnnouncement = _is.Read(this.sLiveAnnouncement, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display<UserId>((UserId)this.tId, "tId");
      _jd.Display(this.sLiveAnnouncement, "sLiveAnnouncement");
    }

    string _sLiveAnnouncement = "";
  }
}
