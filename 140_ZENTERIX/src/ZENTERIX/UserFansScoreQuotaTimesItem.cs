/*
 * Serializes an entry of two ints, two floats, two longs and a string under Jce tags 0 to 6.
 * WriteTo and ReadFrom walk the fields in the same ascending tag order, and Display prints them in
 * that order with their names. lBeginTS and lEndTS are written and read as plain longs, and
 * nothing here checks how they relate to each other.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserFansScoreQuotaTimesItem : JceStruct {
    public int iTimesType {
        get {
            return this._iTimesType;
        }
        set {
            this._iTimesType = value;
        }
    }

    /// <summary>
    /// Despite the i prefix, this property is a float, as is iQuotaTimes, so the prefix does not
    /// tell the type here; it is written with the float overload under tag 1.
    /// </summary>
    public float iScoreTimes {
        get {
            return this._iScoreTimes;
        }
        set {
            this._iScoreTimes = value;
        }
    }

    public float iQuotaTimes {
        get {
            return this._iQuotaTimes;
        }
        set {
            this._iQuotaTimes = value;
        }
    }

    public long lBeginTS {
        get {
            return this._lBeginTS;
        }
        set {
            this._lBeginTS = value;
        }
    }

    public long lEndTS {
        get {
            return this._lEndTS;
        }
        set {
            this._lEndTS = value;
        }
    }

    public int iType {
        get {
            return this._iType;
        }
        set {
            this._iType = value;
        }
    }

    public string sLogo {
        get {
            return this._sLogo;
        }
        set {
            this._sLogo = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.iTimesType, 0);
        _os.Write(this.iScoreTimes, 1);
        _os.Write(this.iQuotaTimes, 2);
        _os.Write(this.lBeginTS, 3);
        _os.Write(this.lEndTS, 4);
        _os.Write(this.iType, 5);
        // sLogo is the only string and takes the last tag, so it uses the three-argument Write
        // overload like the other string fields in this namespace.
        _os.Write(this.sLogo, 6, true);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.iTimesType = _is.Read(this.iTimesType, 0, false);
        // The float casts convert what Read returns for tags 1 and 2 back to float before storing
        // it; the current value is passed in as the fallback for an absent tag.
        this.iScoreTimes = (float) _is.Read(this.iScoreTimes, 1, false);
        this.iQuotaTimes = (float) _is.Read(this.iQuotaTimes, 2, false);
        this.lBeginTS = _is.Read(this.lBeginTS, 3, false);
        this.lEndTS = _is.Read(this.lEndTS, 4, false);
        this.iType = _is.Read(this.iType, 5, false);
        this.sLogo = _is.Read(this.sLogo, 6, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iTimesType, "iTimesType");
        _ds.Display(this.iScoreTimes, "iScoreTimes");
        _ds.Display(this.iQuotaTimes, "iQuotaTimes");
        _ds.Display(this.lBeginTS, "lBeginTS");
        _ds.Display(this.lEndTS, "lEndTS");
        _ds.Display(this.iType, "iType");
        _ds.Display(this.sLogo, "sLogo");
    }
    private int _iTimesType;
    private float _iScoreTimes;
    private float _iQuotaTimes;
    private long _lBeginTS;
    private long _lEndTS;
    private int _iType;
    /// <summary>
    /// Only the string field has an initializer; the ints, floats and longs start at 0 as C#
    /// defaults.
    /// </summary>
    private string _sLogo  = "";
}
} // end of namespace ZENTERIX
