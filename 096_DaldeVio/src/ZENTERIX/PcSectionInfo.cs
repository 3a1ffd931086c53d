/*
 * Describes a section with id, type, style, name, icon, action, effect type, a start and end time,
 * a game id and a game name. The numeric backing fields are declared together at the top, while
 * the string fields sit beside their properties. The serialized order is set only by tags 0 to 10
 * in WriteTo and ReadFrom, and Display prints the fields in that same tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PcSectionInfo
/// </summary>
public sealed class PcSectionInfo : JceStruct {
    /// <summary>
    /// Each numeric field starts at 0, which is what ReadFrom keeps when its tag is missing.
    /// </summary>
    private int _iId = 0;
    private int _iType = 0;
    private int _iStyle = 0;
    private int _iEffectType = 0;
    /// <summary>
    /// The two time fields are 64-bit, unlike the other numeric fields, and no unit is fixed in
    /// this class.
    /// </summary>
    private long _lStartTime = 0L;
    private long _lEndTime = 0L;
    private int _iGameId = 0;

    public int iId {
        get {
            return _iId;
        }
        set {
            _iId = value;
        }
    }

    public int iType {
        get {
            return _iType;
        }
        set {
            _iType = value;
        }
    }

    public int iStyle {
        get {
            return _iStyle;
        }
        set {
            _iStyle = value;
        }
    }

    /// <summary>
    /// String fields start empty rather than null.
    /// </summary>
    private string _sName = "";

    public string sName {
        get {
            return _sName;
        }
        set {
            _sName = value;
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

    private string _sAction = "";

    public string sAction {
        get {
            return _sAction;
        }
        set {
            _sAction = value;
        }
    }

    public int iEffectType {
        get {
            return _iEffectType;
        }
        set {
            _iEffectType = value;
        }
    }

    /// <summary>
    /// 类型(每日精选等)生命周期
    /// </summary>
    public long lStartTime {
        get {
            return _lStartTime;
        }
        set {
            _lStartTime = value;
        }
    }

    /// <summary>
    /// 类型(每日精选等)生命周期
    /// </summary>
    public long lEndTime {
        get {
            return _lEndTime;
        }
        set {
            _lEndTime = value;
        }
    }

    public int iGameId {
        get {
            return _iGameId;
        }
        set {
            _iGameId = value;
        }
    }

    private string _sGameName = "";

    public string sGameName {
        get {
            return _sGameName;
        }
        set {
            _sGameName = value;
        }
    }

    /// <summary>
    /// Tags 3 to 5 and 10 are strings written with the three-argument overload, and the rest are
    /// numbers. Keep these tags equal to those in ReadFrom.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iId, 0);
        _os.Write(iType, 1);
        _os.Write(iStyle, 2);
        _os.Write(sName, 3, true);
        _os.Write(sIcon, 4, true);
        _os.Write(sAction, 5, true);
        _os.Write(iEffectType, 6);
        _os.Write(lStartTime, 7);
        _os.Write(lEndTime, 8);
        _os.Write(iGameId, 9);
        _os.Write(sGameName, 10, true);
    }

    /// <summary>
    /// Each field is optional on input, so a partial message fills only the tags it carries. For
    /// example, input with just tags 0 and 9 sets iId and iGameId and leaves the rest at their
    /// current values.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        iId = _is.Read(iId, 0, false);
        iType = _is.Read(iType, 1, false);
        iStyle = _is.Read(iStyle, 2, false);
        sName = _is.Read(sName, 3, false);
        sIcon = _is.Read(sIcon, 4, false);
        sAction = _is.Read(sAction, 5, false);
        iEffectType = _is.Read(iEffectType, 6, false);
        lStartTime = _is.Read(lStartTime, 7, false);
        lEndTime = _is.Read(lEndTime, 8, false);
        iGameId = _is.Read(iGameId, 9, false);
        sGameName = _is.Read(sGameName, 10, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iId, "iId");
        _ds.Display(iType, "iType");
        _ds.Display(iStyle, "iStyle");
        _ds.Display(sName, "sName");
        _ds.Display(sIcon, "sIcon");
        _ds.Display(sAction, "sAction");
        _ds.Display(iEffectType, "iEffectType");
        _ds.Display(lStartTime, "lStartTime");
        _ds.Display(lEndTime, "lEndTime");
        _ds.Display(iGameId, "iGameId");
        _ds.Display(sGameName, "sGameName");
    }
}
