/*
 * A response carrying a presenter's level progress, with the same seven fields and Jce tags 0 to 6
 * as PresenterLevelNotice, so the two types share one wire layout. WriteTo writes the nested
 * PresenterLevelBase at tag 0, three experience values at tags 1 to 3, the nested
 * PresenterGrowInfo at tag 4 and two int flags at tags 5 and 6. ReadFrom reads them back in that
 * order, and Display prints them by name.
 */
using System.Text;

namespace ZENTERIX;


public sealed class PresenterLevelProgressRsp : Wup.Jce.JceStruct {
    public PresenterLevelBase tLevelBase {
        get;
        set;
    }
    long _lCurrLevelExp;

    /// <summary>
    /// (当前主播等级的开始经验值)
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

    long _lNext2LevelExp;

    /// <summary>
    /// Like tLevelBase, it stays null until assigned or read. ReadFrom casts the object read from
    /// tag 4 to PresenterGrowInfo.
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

    /// <summary>
    /// Stored and sent as an int rather than a bool, so whatever value arrives at tag 6 is kept as
    /// is.
    /// </summary>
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

    public PresenterLevelProgressRsp() {
    }

    /// <summary>
    /// Changing a tag here without the same change in PresenterLevelNotice breaks their shared
    /// layout, and bytes from one would no longer decode the same way in the other.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os) {
        _os.Write(tLevelBase, 0);
        _os.Write(this._lCurrLevelExp, 1);
        _os.Write(this._lNextLevelExp, 2);
        _os.Write(this._lNext2LevelExp, 3);
        _os.Write(this.tGrowInfo, 4);
        _os.Write(this._iLightUp, 5);
        _os.Write(this._iLevelMax, 6);
    }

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
