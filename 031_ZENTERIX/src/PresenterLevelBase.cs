/*
 * Carries three numbers for one presenter's growth level and moves them through the Jce format.
 * WriteTo puts lPid, iLevel and lExp under tags 0, 1 and 2, ReadFrom reads the same tags back, and
 * Display prints them by name. PresenterLevelNotice and PresenterLevelProgressRsp embed this type
 * as a nested struct at their tag 0.
 */
using System.Text;

namespace ZENTERIX;


/// <summary>
/// 主播成长体系基本信息
/// </summary>
public sealed class PresenterLevelBase : Wup.Jce.JceStruct {
    /// <summary>
    /// 主播id
    /// </summary>
    private long _lPid;

    public long lPid {
        get {
            return _lPid;
        }

        set {
            _lPid = value;
        }
    }

    private int _iLevel;

    /// <summary>
    /// 主播等级
    /// </summary>
    public int iLevel {
        get {
            return _iLevel;
        }

        set {
            _iLevel = value;
        }
    }

    private long _lExp;

    /// <summary>
    /// 当前主播等级的经验值
    /// </summary>
    public long lExp {
        get {
            return _lExp;
        }

        set {
            _lExp = value;
        }
    }

    public PresenterLevelBase() {
    }

    public override void WriteTo(Wup.Jce.JceOutputStream _os) {
        _os.Write(this._lPid, 0);
        _os.Write(this._iLevel, 1);
        _os.Write(this._lExp, 2);
    }

    /// <summary>
    /// All three tags are optional, so a missing one keeps whatever the field already held, which
    /// is 0 on a fresh instance.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is) {
        this._lPid = _is.Read(this._lPid, 0, false);
        this._iLevel = _is.Read(this._iLevel, 1, false);
        this._lExp = _is.Read(this._lExp, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(this._lPid, "lPid");
        _ds.Display(this._iLevel, "iLevel");
        _ds.Display(this._lExp, "lExp");
    }
}
