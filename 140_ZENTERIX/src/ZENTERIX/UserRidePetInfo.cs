/*
 * Encodes a record of eleven fields, mixing longs, ints, two strings and a string-to-string
 * dictionary, as a Jce struct under tags 0 to 10. WriteTo writes every field in tag order,
 * ReadFrom reads each tag back into the same property with the current value as its fallback, and
 * Display prints them in that order with their names. The strings start empty, while mPetDetail
 * starts null because it is an auto-property without an initializer.
 */
namespace ZENTERIX {
using System.Text;
using System.Collections.Generic;


using Wup.Jce;

public sealed class UserRidePetInfo : JceStruct {
    public long lPetId {
        get {
            return this._lPetId;
        }
        set {
            this._lPetId = value;
        }
    }

    public string sPetName {
        get {
            return this._sPetName;
        }
        set {
            this._sPetName = value;
        }
    }

    public string sPetAction {
        get {
            return this._sPetAction;
        }
        set {
            this._sPetAction = value;
        }
    }

    public int iPetFlag {
        get {
            return this._iPetFlag;
        }
        set {
            this._iPetFlag = value;
        }
    }

    public int iWeight {
        get {
            return this._iWeight;
        }
        set {
            this._iWeight = value;
        }
    }

    public int iRideFlag {
        get {
            return this._iRideFlag;
        }
        set {
            this._iRideFlag = value;
        }
    }

    /// <summary>
    /// lBeginTs and lEndTs are plain longs copied to and from tags 6 and 7; no code here compares
    /// them or checks their order.
    /// </summary>
    public long lBeginTs {
        get {
            return this._lBeginTs;
        }
        set {
            this._lBeginTs = value;
        }
    }

    public long lEndTs {
        get {
            return this._lEndTs;
        }
        set {
            this._lEndTs = value;
        }
    }

    public int iSourceType {
        get {
            return this._iSourceType;
        }
        set {
            this._iSourceType = value;
        }
    }

    public int iPetType {
        get {
            return this._iPetType;
        }
        set {
            this._iPetType = value;
        }
    }

    /// <summary>
    /// Keys and values are both strings, and the whole dictionary is written as one field under tag
    /// 10.
    /// </summary>
    public Dictionary<string, string> mPetDetail {get; set;}

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.lPetId, 0);
        _os.Write(this.sPetName, 1, true);
        _os.Write(this.sPetAction, 2, true);
        _os.Write(this.iPetFlag, 3);
        _os.Write(this.iWeight, 4);
        _os.Write(this.iRideFlag, 5);
        _os.Write(this.lBeginTs, 6);
        _os.Write(this.lEndTs, 7);
        _os.Write(this.iSourceType, 8);
        _os.Write(this.iPetType, 9);
        // The dictionary is written last under tag 10, after the ten scalar and string fields,
        // which use tags 0 to 9 in declaration order.
        _os.Write(this.mPetDetail, 10);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.lPetId = _is.Read(this.lPetId, 0, false);
        this.sPetName = _is.Read(this.sPetName, 1, false);
        this.sPetAction = _is.Read(this.sPetAction, 2, false);
        this.iPetFlag = _is.Read(this.iPetFlag, 3, false);
        this.iWeight = _is.Read(this.iWeight, 4, false);
        this.iRideFlag = _is.Read(this.iRideFlag, 5, false);
        this.lBeginTs = _is.Read(this.lBeginTs, 6, false);
        this.lEndTs = _is.Read(this.lEndTs, 7, false);
        this.iSourceType = _is.Read(this.iSourceType, 8, false);
        this.iPetType = _is.Read(this.iPetType, 9, false);
        // The cast back to Dictionary<string, string> is needed because the map overload of Read
        // returns a general type.
        this.mPetDetail = ( Dictionary<string, string>) _is.Read(this.mPetDetail, 10, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lPetId, "lPetId");
        _ds.Display(this.sPetName, "sPetName");
        _ds.Display(this.sPetAction, "sPetAction");
        _ds.Display(this.iPetFlag, "iPetFlag");
        _ds.Display(this.iWeight, "iWeight");
        _ds.Display(this.iRideFlag, "iRideFlag");
        _ds.Display(this.lBeginTs, "lBeginTs");
        _ds.Display(this.lEndTs, "lEndTs");
        _ds.Display(this.iSourceType, "iSourceType");
        _ds.Display(this.iPetType, "iPetType");
        _ds.Display(this.mPetDetail, "mPetDetail");
    }
    /// <summary>
    /// The numeric fields default to 0 and the two strings to empty, so a new instance read from
    /// input that lacks some tags keeps those defaults.
    /// </summary>
    private long _lPetId;
    private string _sPetName  = "";
    private string _sPetAction  = "";
    private int _iPetFlag;
    private int _iWeight;
    private int _iRideFlag;
    private long _lBeginTs;
    private long _lEndTs;
    private int _iSourceType;
    private int _iPetType;
}
} // end of namespace ZENTERIX
