/*
 * Packs six int fields and the sAvatarUrl string into a Jce struct under tags 0 to 6. WriteTo,
 * ReadFrom and Display all visit the fields in the same order, and the tag used for a field in
 * WriteTo is the one ReadFrom expects. Reading leaves a field untouched when its tag is missing,
 * because each read passes the current value as its fallback.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserFansScoreRankInfo : JceStruct {
    public int iFansFlag {
        get {
            return this._iFansFlag;
        }
        set {
            this._iFansFlag = value;
        }
    }

    public int iScore {
        get {
            return this._iScore;
        }
        set {
            this._iScore = value;
        }
    }

    public int iRank {
        get {
            return this._iRank;
        }
        set {
            this._iRank = value;
        }
    }

    public int iBadgeLevel {
        get {
            return this._iBadgeLevel;
        }
        set {
            this._iBadgeLevel = value;
        }
    }

    public int iCustomBadgeFlag {
        get {
            return this._iCustomBadgeFlag;
        }
        set {
            this._iCustomBadgeFlag = value;
        }
    }

    public int iPrevRankingScore {
        get {
            return this._iPrevRankingScore;
        }
        set {
            this._iPrevRankingScore = value;
        }
    }

    public string sAvatarUrl {
        get {
            return this._sAvatarUrl;
        }
        set {
            this._sAvatarUrl = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        // Tag numbers identify the fields on the wire, so renumbering one here without the
        // matching change in ReadFrom would put its value into a different property when decoded.
        _os.Write(this.iFansFlag, 0);
        _os.Write(this.iScore, 1);
        _os.Write(this.iRank, 2);
        _os.Write(this.iBadgeLevel, 3);
        _os.Write(this.iCustomBadgeFlag, 4);
        _os.Write(this.iPrevRankingScore, 5);
        _os.Write(this.sAvatarUrl, 6, true);
    }

    public override void ReadFrom(JceInputStream _is) {
        // Reading into an instance that already holds values keeps those values for any tag the
        // input lacks, so reusing an instance can mix old and new data.
        this.iFansFlag = _is.Read(this.iFansFlag, 0, false);
        this.iScore = _is.Read(this.iScore, 1, false);
        this.iRank = _is.Read(this.iRank, 2, false);
        this.iBadgeLevel = _is.Read(this.iBadgeLevel, 3, false);
        this.iCustomBadgeFlag = _is.Read(this.iCustomBadgeFlag, 4, false);
        this.iPrevRankingScore = _is.Read(this.iPrevRankingScore, 5, false);
        this.sAvatarUrl = _is.Read(this.sAvatarUrl, 6, false);
    }

    /// <summary>
    /// Display forwards each field with its label to JceDisplayer at the given indent level, in the
    /// same order as the tags.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iFansFlag, "iFansFlag");
        _ds.Display(this.iScore, "iScore");
        _ds.Display(this.iRank, "iRank");
        _ds.Display(this.iBadgeLevel, "iBadgeLevel");
        _ds.Display(this.iCustomBadgeFlag, "iCustomBadgeFlag");
        _ds.Display(this.iPrevRankingScore, "iPrevRankingScore");
        _ds.Display(this.sAvatarUrl, "sAvatarUrl");
    }
    private int _iFansFlag;
    private int _iScore;
    private int _iRank;
    private int _iBadgeLevel;
    private int _iCustomBadgeFlag;
    private int _iPrevRankingScore;
    /// <summary>
    /// Starts as an empty string, so WriteTo and Display see a non-null value on a new instance.
    /// </summary>
    private string _sAvatarUrl  = "";
}
} // end of namespace ZENTERIX
