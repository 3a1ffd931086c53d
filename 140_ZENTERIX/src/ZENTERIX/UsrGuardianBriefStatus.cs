/*
 * Holds a single int under Jce tag 0, which is written, read and displayed as the only field.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UsrGuardianBriefStatus : JceStruct {
    public int iNowGuardianType {
        get {
            return this._iNowGuardianType;
        }
        set {
            this._iNowGuardianType = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.iNowGuardianType, 0);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.iNowGuardianType = _is.Read(this.iNowGuardianType, 0, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        // With only one field, Display creates the JceDisplayer inline instead of keeping it in a
        // local, and the label matches the property name.
        new JceDisplayer(_os, _level).Display(this.iNowGuardianType, "iNowGuardianType");
    }
    private int _iNowGuardianType;
}
} // end of namespace ZENTERIX
