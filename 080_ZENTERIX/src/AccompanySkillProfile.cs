/*
 * Describes one skill as a JCE struct: an int id, six strings for name, icon, description, level,
 * unit and game zone, and a list of remark-tag strings, on tags 0 to 7. WriteTo and ReadFrom use
 * the same ascending tag order, and Display prints each field under its property name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class AccompanySkillProfile : JceStruct
{
    public AccompanySkillProfile()
    {
    }

    private int _iId;
    /// <summary>
    /// All six strings start as empty strings, so they are never null unless set to null.
    /// </summary>
    private string _sName = "";
    private string _sIcon = "";
    private string _sDesc = "";
    private string _sLevel = "";
    private string _sUnit = "";
    private string _sGameZone = "";

    public int iId {
        get => _iId;
        set => this._iId = value;
    }

    public string sName {
        get => _sName;
        set => this._sName = value;
    }

    public string sIcon {
        get => _sIcon;
        set => this._sIcon = value;
    }

    public string sDesc {
        get => _sDesc;
        set => this._sDesc = value;
    }

    public string sLevel {
        get => _sLevel;
        set => this._sLevel = value;
    }

    public string sUnit {
        get => _sUnit;
        set => this._sUnit = value;
    }

    public string sGameZone {
        get => _sGameZone;
        set => this._sGameZone = value;
    }

    /// <summary>
    /// vRemarkTags is the only reference-typed property without an initializer and stays null until
    /// set or read.
    /// </summary>
    public List<string> vRemarkTags { get; set; }


    /// <summary>
    /// Each string goes out with an extra true argument; the list uses the (object) overload at tag
    /// 7.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iId, 0);
        _os.Write(sName, 1, true);
        _os.Write(sIcon, 2, true);
        _os.Write(sDesc, 3, true);
        _os.Write(sLevel, 4, true);
        _os.Write(sUnit, 5, true);
        _os.Write(sGameZone, 6, true);
        _os.Write((object)vRemarkTags, 7);
    }

    /// <summary>
    /// Reads are not required, so a missing tag leaves that field at its current value, such as an
    /// empty sIcon on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.iId = _is.Read(this.iId, 0, false);
        this.sName = _is.Read(this.sName, 1, false);
        this.sIcon = _is.Read(this.sIcon, 2, false);
        this.sDesc = _is.Read(this.sDesc, 3, false);
        this.sLevel = _is.Read(this.sLevel, 4, false);
        this.sUnit = _is.Read(this.sUnit, 5, false);
        this.sGameZone = _is.Read(this.sGameZone, 6, false);
        // The list is cast back to List<string>, the type WriteTo sent at tag 7.
        this.vRemarkTags = (List<string>)_is.Read(this.vRemarkTags, 7, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iId, "iId");
        _ds.Display(this.sName, "sName");
        _ds.Display(this.sIcon, "sIcon");
        _ds.Display(this.sDesc, "sDesc");
        _ds.Display(this.sLevel, "sLevel");
        _ds.Display(this.sUnit, "sUnit");
        _ds.Display(this.sGameZone, "sGameZone");
        _ds.Display(this.vRemarkTags, "vRemarkTags");
    }
}
