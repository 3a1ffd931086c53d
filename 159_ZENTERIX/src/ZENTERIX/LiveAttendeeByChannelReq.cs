/*
 * Encodes a request that names a UserId plus a channel and sub-channel pair as Jce tags 0, 1 and
 * 2, and WriteTo, ReadFrom and Display each walk the three fields in that fixed order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveAttendeeByChannelReq : JceStruct {
    public UserId tId {
      get; set;
    }

    public long lChannelId {
      get { return this._lChannelId; }
      set {
        this._lChannelId = value;
      }
    }

    public long lSubChannelId {
      get { return this._lSubChannelId; }
      set {
        this._lSubChannelId = value;
      }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.tId, 0);
      _os.Write(this.lChannelId, 1);
      _os.Write(this.lSubChannelId, 2);
    }

    public override void ReadFrom(JceInputStream _is) {
      // tId is an auto-property with no initializer, so on a new instance null is what gets passed
      // here as the current value; the two channel ids start at 0 from their backing fields.
      this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
      this.lChannelId = _is.Read(this.lChannelId, 1, false);
      this.lSubChannelId = _is.Read(this.lSubChannelId, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display<UserId>((UserId)this.tId, "tId");
      _jd.Display(this.lChannelId, "lChannelId");
      _jd.Display(this.lSubChannelId, "lSubChannelId");
    }

    long _lChannelId = 0L;

    long _lSubChannelId = 0L;
  }
}
