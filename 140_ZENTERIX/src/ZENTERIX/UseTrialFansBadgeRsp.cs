/*
 * Holds an int return code and a long badge id as a Jce struct: WriteTo emits iRetCode under tag 0
 * and lBadgeId under tag 1, and ReadFrom reads those same tags, so each value returns to the
 * property it came from.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UseTrialFansBadgeRsp : JceStruct {
    public int iRetCode {
        get {
            return this._iRetCode;
        }
        set {
            this._iRetCode = value;
        }
    }

    public long lBadgeId {
        get {
            return this._lBadgeId;
        }
        set {
            this._lBadgeId = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.iRetCode, 0);
        _os.Write(this.lBadgeId, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
        // Each read passes the property's current value with false, which marks the tag as
        // optional in Jce, so the existing value is kept when the tag is absent.
        this.iRetCode = _is.Read(this.iRetCode, 0, false);
        this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iRetCode, "iRetCode");
        _ds.Display(this.lBadgeId, "lBadgeId");
    }
    private int _iRetCode;
    private long _lBadgeId;
}
} // end of namespace ZENTERIX
