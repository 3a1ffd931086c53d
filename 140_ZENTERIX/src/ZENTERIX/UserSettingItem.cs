/*
 * Serializes the sKey and sValue strings under Jce tags 0 and 1, reads them back from the same
 * tags and displays them in that order.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserSettingItem : JceStruct {
    public string sKey {
        get {
            return this._sKey;
        }
        set {
            this._sKey = value;
        }
    }

    public string sValue {
        get {
            return this._sValue;
        }
        set {
            this._sValue = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        // Both strings use the three-argument overload; tag 0 carries sKey and tag 1 carries
        // sValue, and ReadFrom must keep that pairing.
        _os.Write(this.sKey, 0, true);
        _os.Write(this.sValue, 1, true);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.sKey = _is.Read(this.sKey, 0, false);
        this.sValue = _is.Read(this.sValue, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sKey, "sKey");
        _ds.Display(this.sValue, "sValue");
    }
    /// <summary>
    /// Both strings start empty, so a new item holds no null strings.
    /// </summary>
    private string _sKey  = "";
    private string _sValue  = "";
}
} // end of namespace ZENTERIX
