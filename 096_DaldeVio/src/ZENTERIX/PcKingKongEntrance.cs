/*
 * Holds one entrance entry: title, subtitle, icon, game id, action string and index, encoded under
 * tags 0 to 5. WriteTo, ReadFrom and Display handle the fields in one shared order, with strings
 * going through the three-argument Write and integers through the two-argument one.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PcKingKongEntrance
/// </summary>
public sealed class PcKingKongEntrance : JceStruct {
    private string _sTitle = "";

    public string sTitle {
        get {
            return _sTitle;
        }
        set {
            _sTitle = value;
        }
    }

    private string _sSubTitle = "";

    public string sSubTitle {
        get {
            return _sSubTitle;
        }
        set {
            _sSubTitle = value;
        }
    }

    private string _sIcon = "";

    public string sIcon {
        get {
            return _sIcon;
        }
        set {
            _sIcon = value;
        }
    }

    private int _iGameId = 0;

    public int iGameId {
        get {
            return _iGameId;
        }
        set {
            _iGameId = value;
        }
    }

    private string _sAction = "";

    public string sAction {
        get {
            return _sAction;
        }
        set {
            _sAction = value;
        }
    }

    /// <summary>
    /// Stored as given; this class neither sorts by it nor checks it against other entries.
    /// </summary>
    private int _iIndex = 0;

    public int iIndex {
        get {
            return _iIndex;
        }
        set {
            _iIndex = value;
        }
    }

    /// <summary>
    /// Each tag number here must match the one ReadFrom uses for the same field, or values land in
    /// the wrong properties.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(sTitle, 0, true);
        _os.Write(sSubTitle, 1, true);
        _os.Write(sIcon, 2, true);
        _os.Write(iGameId, 3);
        _os.Write(sAction, 4, true);
        _os.Write(iIndex, 5);
    }

    /// <summary>
    /// Missing tags leave the defaults in place: empty strings and zeros.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        sTitle = _is.Read(sTitle, 0, false);
        sSubTitle = _is.Read(sSubTitle, 1, false);
        sIcon = _is.Read(sIcon, 2, false);
        iGameId = _is.Read(iGameId, 3, false);
        sAction = _is.Read(sAction, 4, false);
        iIndex = _is.Read(iIndex, 5, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(sTitle, "sTitle");
        _ds.Display(sSubTitle, "sSubTitle");
        _ds.Display(sIcon, "sIcon");
        _ds.Display(iGameId, "iGameId");
        _ds.Display(sAction, "sAction");
        _ds.Display(iIndex, "iIndex");
    }
}
