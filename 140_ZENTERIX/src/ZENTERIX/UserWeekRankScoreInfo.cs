/*
 * Carries two longs, a nested WeekRankItem, the sRankDesc string and two more longs as a Jce
 * struct under tags 0 to 5. WriteTo and ReadFrom share that tag order, and Display lists the
 * fields the same way. Unlike every other numeric field, lScoreScalingFactor starts at 1 instead
 * of 0.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserWeekRankScoreInfo : JceStruct {
    public long lUid {
        get {
            return this._lUid;
        }
        set {
            this._lUid = value;
        }
    }

    public long lPid {
        get {
            return this._lPid;
        }
        set {
            this._lPid = value;
        }
    }

    public WeekRankItem tRankInfo {get; set;}

    public string sRankDesc {
        get {
            return this._sRankDesc;
        }
        set {
            this._sRankDesc = value;
        }
    }

    public long lPreRankScore {
        get {
            return this._lPreRankScore;
        }
        set {
            this._lPreRankScore = value;
        }
    }

    /// <summary>
    /// Starts at 1 rather than 0, so a new instance writes 1 under tag 5, and ReadFrom on such an
    /// instance keeps 1 when the input has no tag 5.
    /// </summary>
    public long lScoreScalingFactor {
        get {
            return this._lScoreScalingFactor;
        }
        set {
            this._lScoreScalingFactor = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.lUid, 0);
        _os.Write(this.lPid, 1);
        _os.Write(this.tRankInfo, 2);
        _os.Write(this.sRankDesc, 3, true);
        _os.Write(this.lPreRankScore, 4);
        _os.Write(this.lScoreScalingFactor, 5);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.lUid = _is.Read(this.lUid, 0, false);
        this.lPid = _is.Read(this.lPid, 1, false);
        // Cast back to WeekRankItem because the struct overload of Read returns a wider type;
        // tRankInfo itself starts null.
        this.tRankInfo = (WeekRankItem) _is.Read(this.tRankInfo, 2, false);
        this.sRankDesc = _is.Read(this.sRankDesc, 3, false);
        this.lPreRankScore = _is.Read(this.lPreRankScore, 4, false);
        this.lScoreScalingFactor = _is.Read(this.lScoreScalingFactor, 5, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lUid, "lUid");
        _ds.Display(this.lPid, "lPid");
        _ds.Display(this.tRankInfo, "tRankInfo");
        _ds.Display(this.sRankDesc, "sRankDesc");
        _ds.Display(this.lPreRankScore, "lPreRankScore");
        _ds.Display(this.lScoreScalingFactor, "lScoreScalingFactor");
    }
    private long _lUid;
    private long _lPid;
    private string _sRankDesc  = "";
    private long _lPreRankScore;
    /// <summary>
    /// The 1L initializer is what gives lScoreScalingFactor its non-zero default; without it the
    /// default would be 0 like the other longs.
    /// </summary>
    private long _lScoreScalingFactor  = 1L;
}
} // end of namespace ZENTERIX
