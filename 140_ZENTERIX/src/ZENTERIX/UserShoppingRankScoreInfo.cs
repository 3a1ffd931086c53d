/*
 * Carries two longs, a nested ShoppingRankItem and another long as a Jce struct under tags 0 to 3.
 * The fields are read back from the same tags and displayed in the same order.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserShoppingRankScoreInfo : JceStruct {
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

    /// <summary>
    /// The nested struct is an auto-property without an initializer, so it stays null until it is
    /// set or read, while the three longs start at 0.
    /// </summary>
    public ShoppingRankItem tScoreRank {get; set;}

    public long lPreRankScore {
        get {
            return this._lPreRankScore;
        }
        set {
            this._lPreRankScore = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.lUid, 0);
        _os.Write(this.lPid, 1);
        // The nested struct sits at tag 2, between lPid and lPreRankScore, and the whole
        // ShoppingRankItem is written as one field under that tag.
        _os.Write(this.tScoreRank, 2);
        _os.Write(this.lPreRankScore, 3);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.lUid = _is.Read(this.lUid, 0, false);
        this.lPid = _is.Read(this.lPid, 1, false);
        // Cast back to ShoppingRankItem, since the struct overload of Read does not return that
        // type.
        this.tScoreRank = (ShoppingRankItem) _is.Read(this.tScoreRank, 2, false);
        this.lPreRankScore = _is.Read(this.lPreRankScore, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lUid, "lUid");
        _ds.Display(this.lPid, "lPid");
        _ds.Display(this.tScoreRank, "tScoreRank");
        _ds.Display(this.lPreRankScore, "lPreRankScore");
    }
    private long _lUid;
    private long _lPid;
    private long _lPreRankScore;
}
} // end of namespace ZENTERIX
