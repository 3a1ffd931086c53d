/*
 * Bundles four strings, sLogo and three jump strings, into a Jce struct. WriteTo writes them in
 * tag order 0 to 3, ReadFrom reads the same tags back into the same properties, and Display lists
 * them under their property names.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserFansGroupBannerInfo : JceStruct {
    public string sLogo {
        get {
            return this._sLogo;
        }
        set {
            this._sLogo = value;
        }
    }

    public string sJump {
        get {
            return this._sJump;
        }
        set {
            this._sJump = value;
        }
    }

    public string sPCJump {
        get {
            return this._sPCJump;
        }
        set {
            this._sPCJump = value;
        }
    }

    public string sWEBJump {
        get {
            return this._sWEBJump;
        }
        set {
            this._sWEBJump = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        // Every string here goes through the three-argument Write overload; the tag numbers 0 to 3
        // identify each field on the wire and must stay identical to those in ReadFrom.
        _os.Write(this.sLogo, 0, true);
        _os.Write(this.sJump, 1, true);
        _os.Write(this.sPCJump, 2, true);
        _os.Write(this.sWEBJump, 3, true);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.sLogo = _is.Read(this.sLogo, 0, false);
        this.sJump = _is.Read(this.sJump, 1, false);
        this.sPCJump = _is.Read(this.sPCJump, 2, false);
        this.sWEBJump = _is.Read(this.sWEBJump, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sLogo, "sLogo");
        _ds.Display(this.sJump, "sJump");
        _ds.Display(this.sPCJump, "sPCJump");
        _ds.Display(this.sWEBJump, "sWEBJump");
    }
    /// <summary>
    /// The backing fields start as empty strings, so a freshly built instance hands Write no null
    /// strings unless a setter stores one.
    /// </summary>
    private string _sLogo  = "";
    private string _sJump  = "";
    private string _sPCJump  = "";
    private string _sWEBJump  = "";
}
} // end of namespace ZENTERIX
