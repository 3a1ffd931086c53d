/*
 * Wraps a GuardianScoreRankItem and an int field in a Jce struct, with the nested struct under tag
 * 0 and the int under tag 1, read back from the same tags.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserGuardianRankInfo : JceStruct {
    /// <summary>
    /// There is no initializer, so tRankInfo is null on a new instance until it is set or read.
    /// </summary>
    public GuardianScoreRankItem tRankInfo {get; set;}

    public int iPrevRankingScore {
        get {
            return this._iPrevRankingScore;
        }
        set {
            this._iPrevRankingScore = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.tRankInfo, 0);
        _os.Write(this.iPrevRankingScore, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
        // Casts the read result back to GuardianScoreRankItem; tag 0 here must match the tag used
        // in WriteTo.
        this.tRankInfo = (GuardianScoreRankItem) _is.Read(this.tRankInfo, 0, false);
        this.iPrevRankingScore = _is.Read(this.iPrevRankingScore, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tRankInfo, "tRankInfo");
        _ds.Display(this.iPrevRankingScore, "iPrevRankingScore");
    }
    private int _iPrevRankingScore;
}
} // end of namespace ZENTERIX
