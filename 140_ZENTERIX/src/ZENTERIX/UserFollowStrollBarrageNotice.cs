/*
 * Holds the sSessionId string and two StrollItem structs, written and read under Jce tags 0, 1 and
 * 2 in that order.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserFollowStrollBarrageNotice : JceStruct {
    public string sSessionId {
        get {
            return this._sSessionId;
        }
        set {
            this._sSessionId = value;
        }
    }

    /// <summary>
    /// tItemHome and tItemLatest are auto-properties with no initializer, so they are null until
    /// assigned or read, unlike sSessionId, which starts empty.
    /// </summary>
    public StrollItem tItemHome {get; set;}

    public StrollItem tItemLatest {get; set;}

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.sSessionId, 0, true);
        _os.Write(this.tItemHome, 1);
        _os.Write(this.tItemLatest, 2);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.sSessionId = _is.Read(this.sSessionId, 0, false);
        // The cast back to StrollItem is needed because the struct overload of Read does not
        // return that type; the existing value is passed in for an absent tag.
        this.tItemHome = (StrollItem) _is.Read(this.tItemHome, 1, false);
        this.tItemLatest = (StrollItem) _is.Read(this.tItemLatest, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sSessionId, "sSessionId");
        _ds.Display(this.tItemHome, "tItemHome");
        _ds.Display(this.tItemLatest, "tItemLatest");
    }
    private string _sSessionId  = "";
}
} // end of namespace ZENTERIX
