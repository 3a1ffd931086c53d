/*
 * A request carrying a UserId at Jce tag 0 and a presenter id at tag 1. WriteTo, ReadFrom and
 * Display handle the two fields in that order.
 */
using System.Text;

namespace ZENTERIX;


/// <summary>
/// h5请求主播等级进度
/// </summary>
public sealed class PresenterLevelProgressReq : Wup.Jce.JceStruct {
    /// <summary>
    /// Null on a new instance until it is assigned. ReadFrom replaces it with the object read from
    /// tag 0, cast to UserId.
    /// </summary>
    public UserId tId {
        get;
        set;
    }
    long _lPid;

    /// <summary>
    /// 主播id
    /// </summary>
    public long lPid {
        get {
            return _lPid;
        }

        set {
            _lPid = value;
        }
    }

    public PresenterLevelProgressReq() {
    }

    public override void WriteTo(Wup.Jce.JceOutputStream _os) {
        _os.Write(tId, 0);
        _os.Write(this._lPid, 1);
    }

    public override void ReadFrom(Wup.Jce.JceInputStream _is) {
        tId = (UserId)_is.Read(tId, 0, false);
        this._lPid = _is.Read(this._lPid, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tId, "tId");
        _ds.Display(this._lPid, "lPid");
    }
}
