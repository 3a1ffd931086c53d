/*
 * Carries a UserId struct and a long badge id as a Jce struct, writing them under tags 0 and 1 and
 * reading them back from the same tags, while Display prints both with their property names as
 * labels.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UseTrialFansBadgeReq : JceStruct {
    public UserId tUserId {get; set;}

    public long lBadgeId {
        get {
            return this._lBadgeId;
        }
        set {
            this._lBadgeId = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.tUserId, 0);
        _os.Write(this.lBadgeId, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
        // The cast is needed because the struct overload of Read returns a wider type than UserId;
        // the current tUserId is what gets passed in.
        this.tUserId = (UserId) _is.Read(this.tUserId, 0, false);
        this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tUserId, "tUserId");
        _ds.Display(this.lBadgeId, "lBadgeId");
    }
    private long _lBadgeId;
}
} // end of namespace ZENTERIX
