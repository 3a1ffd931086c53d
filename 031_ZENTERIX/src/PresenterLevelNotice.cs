/*
 * Describes a presenter level-up notice: a nested PresenterLevelBase, three experience thresholds,
 * a nested PresenterGrowInfo and two int flags, serialised under Jce tags 0 to 6. Its tag layout
 * and field types are identical to PresenterLevelProgressRsp, so bytes written by one can be read
 * by the other. ReadFrom fills the two nested structs by casting the object returned from the
 * stream. WriteTo and Display visit the fields in the same tag order.
 */
using System.Text;

namespace ZENTERIX;


/// <summary>
/// 主播成长体系升级通知
/// </summary>
public sealed class PresenterLevelNotice : Wup.Jce.JceStruct {
    /// <summary>
    /// Has no initial value, so it is null on a new instance until a caller assigns it or ReadFrom
    /// fills it from tag 0.
    /// </summary>
    public PresenterLevelBase tLevelBase {
        get;
        set;
    }
    long _lCurrLevelExp;

    /// <summary>
    /// (当前主播等级的开始经验值)保留字段
    /// </summary>
    public long lCurrLevelExp {
        get {
            return _lCurrLevelExp;
        }

        set {
            _lCurrLevelExp = value;
        }
    }

    long _lNextLevelExp;

    /// <summary>
    /// (下一等级主播的开始经验值)
    /// </summary>
    public long lNextLevelExp {
        get {
            return _lNextLevelExp;
        }

        set {
            _lNextLevelExp = value;
        }
    }

    public long lNext2LevelExp {
        get {
            return _lNext2LevelExp;
        }

        set {
            _lNext2LevelExp = value;
        }
    }

    /// <summary>
    /// Backing field for lNext2LevelExp, declared after its property. It is serialised at tag 3,
    /// between the next-level value and tGrowInfo.
    /// </summary>
    long _lNext2LevelExp;

    /// <summary>
    /// Null on a new instance, like tLevelBase, until it is assigned or read from tag 4.
    /// </summary>
    public PresenterGrowInfo tGrowInfo {
        get;
        set;
    }
    int _iLightUp;

    /// <summary>
    /// 是否点亮主播特权
    /// </summary>
    public int iLightUp {
        get {
            return _iLightUp;
        }

        set {
            _iLightUp = value;
        }
    }

    int _iLevelMax;

    /// <summary>
    /// 是否满级 1 是
    /// </summary>
    public int iLevelMax {
        get {
            return _iLevelMax;
        }

        set {
            _iLevelMax = value;
        }
    }

    public PresenterLevelNotice() {
    }

    public override void WriteTo(Wup.Jce.JceOutputStream _os) {
        _os.Write(tLevelBase, 0);
        _os.Write(this._lCurrLevelExp, 1);
        _os.Write(this._lNextLevelExp, 2);
        _os.Write(this._lNext2LevelExp, 3);
        _os.Write(this.tGrowInfo, 4);
        _os.Write(this._iLightUp, 5);
        _os.Write(this._iLevelMax, 6);
    }

    /// <summary>
    /// The nested structs are passed in as the fallback for tags 0 and 4, and the returned object
    /// is cast back to their own types. The long and int reads return their type directly and need
    /// no cast.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is) {
        tLevelBase = (PresenterLevelBase)_is.Read(tLevelBase, 0, false);
        this._lCurrLevelExp = _is.Read(this._lCurrLevelExp, 1, false);
        this._lNextLevelExp = _is.Read(this._lNextLevelExp, 2, false);
        this._lNext2LevelExp = _is.Read(this._lNext2LevelExp, 3, false);
        this.tGrowInfo = (PresenterGrowInfo)_is.Read(this.tGrowInfo, 4, false);
        this._iLightUp = _is.Read(this._iLightUp, 5, false);
        this._iLevelMax = _is.Read(this._iLevelMax, 6, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tLevelBase, "tLevelBase");
        _ds.Display(this._lCurrLevelExp, "lCurrLevelExp");
        _ds.Display(this._lNextLevelExp, "lNextLevelExp");
        _ds.Display(this._lNext2LevelExp, "lNext2LevelExp");
        _ds.Display(this.tGrowInfo, "tGrowInfo");
        _ds.Display(this._iLightUp, "iLightUp");
        _ds.Display(this._iLevelMax, "iLevelMax");
    }
}
