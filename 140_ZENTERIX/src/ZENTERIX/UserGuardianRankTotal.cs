/*
 * Serializes an int, a long and the sGuardName string under Jce tags 0 to 2 and reads them back
 * from the same tags; Display prints the three in that order.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserGuardianRankTotal : JceStruct {
    public int iGuardType {
        get {
            return this._iGuardType;
        }
        set {
            this._iGuardType = value;
        }
    }

    /// <summary>
    /// lGuardCount is a 64-bit long written under tag 1 with the long overload of Write, and
    /// ReadFrom reads it back into a long.
    /// </summary>
    public long lGuardCount {
        get {
            return this._lGuardCount;
        }
        set {
            this._lGuardCount = value;
        }
    }

    public string sGuardName {
        get {
            return this._sGuardName;
        }
        set {
            this._sGuardName = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.iGuardType, 0);
        _os.Write(this.lGuardCount, 1);
        // sGuardName, the only string, goes through the three-argument string overload under the
        // highest tag.
        _os.Write(this.sGuardName, 2, true);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.iGuardType = _is.Read(this.iGuardType, 0, false);
        this.lGuardCount = _is.Read(this.lGuardCount, 1, false);
        this.sGuardName = _is.Read(this.sGuardName, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iGuardType, "iGuardType");
        _ds.Display(this.lGuardCount, "lGuardCount");
        _ds.Display(this.sGuardName, "sGuardName");
    }
    private int _iGuardType;
    private long _lGuardCount;
    /// <summary>
    /// Initialized to an empty string, so a new instance writes text rather than a null reference
    /// under tag 2.
    /// </summary>
    private string _sGuardName  = "";
}
} // end of namespace ZENTERIX
