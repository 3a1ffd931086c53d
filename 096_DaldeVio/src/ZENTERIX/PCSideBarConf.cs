/*
 * Describes a side-bar entry with an integer type, a resource URL and a second integer, encoded
 * under tags 0 to 2. WriteTo and ReadFrom follow the same tag order, and Display lists the three
 * fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PCSideBarConf
/// </summary>
public sealed class PCSideBarConf : JceStruct {
    private int _iType = 0;

    public int iType {
        get {
            return _iType;
        }
        set {
            _iType = value;
        }
    }

    /// <summary>
    /// Starts as an empty string rather than null, so a new or partly read instance still has a
    /// string here.
    /// </summary>
    private string _sResourceUrl = "";

    public string sResourceUrl {
        get {
            return _sResourceUrl;
        }
        set {
            _sResourceUrl = value;
        }
    }

    private int _iAlienationType = 0;

    public int iAlienationType {
        get {
            return _iAlienationType;
        }
        set {
            _iAlienationType = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iType, 0);
        // The string goes out under tag 1, between the two integers, and its tag must equal the
        // one ReadFrom uses.
        _os.Write(sResourceUrl, 1, true);
        _os.Write(iAlienationType, 2);
    }

    public override void ReadFrom(JceInputStream _is) {
        iType = _is.Read(iType, 0, false);
        sResourceUrl = _is.Read(sResourceUrl, 1, false);
        iAlienationType = _is.Read(iAlienationType, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iType, "iType");
        _ds.Display(sResourceUrl, "sResourceUrl");
        _ds.Display(iAlienationType, "iAlienationType");
    }
}
