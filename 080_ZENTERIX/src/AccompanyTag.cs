/*
 * Stores one tag as a JCE struct: an int id, a name string and an icon URL string on tags 0 to 2,
 * which WriteTo, ReadFrom and Display handle in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class AccompanyTag : JceStruct
{
    public AccompanyTag()
    {
    }

    private int _iTagId;
    /// <summary>
    /// Both strings start as empty strings rather than null.
    /// </summary>
    private string _sName = "";
    private string _sIconUrl = "";

    public int iTagId {
        get => _iTagId;
        set => this._iTagId = value;
    }

    public string sName {
        get => _sName;
        set => this._sName = value;
    }

    public string sIconUrl {
        get => _sIconUrl;
        set => this._sIconUrl = value;
    }


    /// <summary>
    /// Each string is written with an extra true argument, like the other string fields in these
    /// structs.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iTagId, 0);
        _os.Write(sName, 1, true);
        _os.Write(sIconUrl, 2, true);
    }

    /// <summary>
    /// Reads are not required, so a missing tag leaves that field at its current value.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.iTagId = _is.Read(this.iTagId, 0, false);
        this.sName = _is.Read(this.sName, 1, false);
        this.sIconUrl = _is.Read(this.sIconUrl, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iTagId, "iTagId");
        _ds.Display(this.sName, "sName");
        _ds.Display(this.sIconUrl, "sIconUrl");
    }
}
