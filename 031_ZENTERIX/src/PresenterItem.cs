/*
 * Holds one presenter entry of eleven values and converts it to and from the Jce tagged binary
 * format. WriteTo emits each backing field under a fixed tag from 0 to 10. ReadFrom reads the same
 * tags back into the same fields. Display prints the fields, labelled by name, into a
 * StringBuilder. The three methods must keep the same field-to-tag pairing, because a field moved
 * to another tag in only one of them would come back in the wrong member or not at all.
 */
using System.Text;

namespace ZENTERIX;


/// <summary>
/// 主播护卫信息结构体
/// </summary>
public sealed class PresenterItem : Wup.Jce.JceStruct {
    /// <summary>
    /// 主播id
    /// </summary>
    private long _lPId;

    public long lPId {
        get {
            return _lPId;
        }

        set {
            _lPId = value;
        }
    }

    private int _iPropsNum;

    /// <summary>
    /// 热度值
    /// </summary>
    public int iPropsNum {
        get {
            return _iPropsNum;
        }

        set {
            _iPropsNum = value;
        }
    }

    /// <summary>
    /// Strings start empty instead of null, so WriteTo has a value to write at tags 2, 3 and 9 even
    /// when the setter was never called, unless a caller assigns null through it.
    /// </summary>
    private string _sNickname = "";

    /// <summary>
    /// 昵称
    /// </summary>
    public string sNickname {
        get {
            return _sNickname;
        }

        set {
            _sNickname = value;
        }
    }

    private string _sFaceURL = "";

    /// <summary>
    /// 头像url
    /// </summary>
    public string sFaceURL {
        get {
            return _sFaceURL;
        }

        set {
            _sFaceURL = value;
        }
    }

    private long _lTid;

    /// <summary>
    /// 频道id
    /// </summary>
    public long lTid {
        get {
            return _lTid;
        }

        set {
            _lTid = value;
        }
    }

    private long _lSid;

    /// <summary>
    /// 子频道id
    /// </summary>
    public long lSid {
        get {
            return _lSid;
        }

        set {
            _lSid = value;
        }
    }

    private long _lImid;

    public long lImid {
        get {
            return _lImid;
        }

        set {
            _lImid = value;
        }
    }

    private int _iNobleLevel;

    /// <summary>
    /// 贵族等级
    /// </summary>
    public int iNobleLevel {
        get {
            return _iNobleLevel;
        }

        set {
            _iNobleLevel = value;
        }
    }

    /// <summary>
    /// Starts at -1 rather than 0. ReadFrom passes the current value as the fallback for tag 8, so
    /// a freshly constructed instance read from a stream without tag 8 keeps iGameID at -1.
    /// </summary>
    private int _iGameID = -1;

    /// <summary>
    /// 游戏id
    /// </summary>
    public int iGameID {
        get {
            return _iGameID;
        }

        set {
            _iGameID = value;
        }
    }

    private string _sPrivateHost = "";

    public string sPrivateHost {
        get {
            return _sPrivateHost;
        }

        set {
            _sPrivateHost = value;
        }
    }

    private int _iRoomId;

    public int iRoomId {
        get {
            return _iRoomId;
        }

        set {
            _iRoomId = value;
        }
    }

    public PresenterItem() {
    }

    /// <summary>
    /// Writes fields in ascending tag order from 0 through 10. The reader on the other side matches
    /// on the tag numbers, not on the field names.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os) {
        _os.Write(this._lPId, 0);
        _os.Write(this._iPropsNum, 1);
        _os.Write(this._sNickname, 2, false);
        _os.Write(this._sFaceURL, 3, false);
        _os.Write(this._lTid, 4);
        _os.Write(this._lSid, 5);
        _os.Write(this._lImid, 6);
        _os.Write(this._iNobleLevel, 7);
        _os.Write(this._iGameID, 8);
        _os.Write(this._sPrivateHost, 9, false);
        _os.Write(this._iRoomId, 10);
    }

    /// <summary>
    /// Every tag is read with the required flag false and the field's current value passed in, so a
    /// missing tag leaves the existing value in place instead of failing the read. Tags are read in
    /// the same order WriteTo writes them.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is) {
        this._lPId = _is.Read(this._lPId, 0, false);
        this._iPropsNum = _is.Read(this._iPropsNum, 1, false);
        this._sNickname = _is.Read(this._sNickname, 2, false);
        this._sFaceURL = _is.Read(this._sFaceURL, 3, false);
        this._lTid = _is.Read(this._lTid, 4, false);
        this._lSid = _is.Read(this._lSid, 5, false);
        this._lImid = _is.Read(this._lImid, 6, false);
        this._iNobleLevel = _is.Read(this._iNobleLevel, 7, false);
        this._iGameID = _is.Read(this._iGameID, 8, false);
        this._sPrivateHost = _is.Read(this._sPrivateHost, 9, false);
        this._iRoomId = _is.Read(this._iRoomId, 10, false);
    }

    /// <summary>
    /// Builds a displayer at the given nesting level and appends each field with its name to the
    /// caller's StringBuilder, in tag order.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(this._lPId, "lPId");
        _ds.Display(this._iPropsNum, "iPropsNum");
        _ds.Display(this._sNickname, "sNickname");
        _ds.Display(this._sFaceURL, "sFaceURL");
        _ds.Display(this._lTid, "lTid");
        _ds.Display(this._lSid, "lSid");
        _ds.Display(this._lImid, "lImid");
        _ds.Display(this._iNobleLevel, "iNobleLevel");
        _ds.Display(this._iGameID, "iGameID");
        _ds.Display(this._sPrivateHost, "sPrivateHost");
        _ds.Display(this._iRoomId, "iRoomId");
    }
}
