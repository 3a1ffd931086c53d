/*
 * Serializes nine fields, mostly ints and longs plus the sAvatarUrl string, as a Jce struct under
 * tags 0 to 8. WriteTo writes them in tag order, ReadFrom reads the same tags into the same
 * properties, and Display prints them with their names in that order. Each read passes the
 * property's current value, so tags absent from the input leave those values as they were.
 */
namespace ZENTERIX {
using System.Text;


using Wup.Jce;

public sealed class UserSuperFansRankInfo : JceStruct {
    public int iSFFlag {
        get {
            return this._iSFFlag;
        }
        set {
            this._iSFFlag = value;
        }
    }

    /// <summary>
    /// lScore is a long, while iRank and iPrevRankingScore are ints; each field goes through the
    /// Write and Read overload of its own type, so changing a property's type changes which
    /// overload handles its tag.
    /// </summary>
    public long lScore {
        get {
            return this._lScore;
        }
        set {
            this._lScore = value;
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

    public int iPrevRankingScore {
        get {
            return this._iPrevRankingScore;
        }
        set {
            this._iPrevRankingScore = value;
        }
    }

    /// <summary>
    /// Stored as a raw long and copied unchanged to and from tag 4; nothing here interprets its
    /// value.
    /// </summary>
    public long lSuperFansExpireTime {
        get {
            return this._lSuperFansExpireTime;
        }
        set {
            this._lSuperFansExpireTime = value;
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

    /// <summary>
    /// sAvatarUrl sits at tag 7, before iSFVariety at tag 8, so the one string is not the last
    /// field in this struct.
    /// </summary>
    public string sAvatarUrl {
        get {
            return this._sAvatarUrl;
        }
        set {
            this._sAvatarUrl = value;
        }
    }

    public int iSFVariety {
        get {
            return this._iSFVariety;
        }
        set {
            this._iSFVariety = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(this.iSFFlag, 0);
        _os.Write(this.lScore, 1);
        _os.Write(this.iRank, 2);
        _os.Write(this.iPrevRankingScore, 3);
        _os.Write(this.lSuperFansExpireTime, 4);
        _os.Write(this.iBadgeLevel, 5);
        _os.Write(this.iCustomBadgeFlag, 6);
        // The string uses the three-argument overload, and iSFVariety after it takes tag 8, the
        // highest tag here.
        _os.Write(this.sAvatarUrl, 7, true);
        _os.Write(this.iSFVariety, 8);
    }

    public override void ReadFrom(JceInputStream _is) {
        this.iSFFlag = _is.Read(this.iSFFlag, 0, false);
        this.lScore = _is.Read(this.lScore, 1, false);
        this.iRank = _is.Read(this.iRank, 2, false);
        this.iPrevRankingScore = _is.Read(this.iPrevRankingScore, 3, false);
        this.lSuperFansExpireTime = _is.Read(this.lSuperFansExpireTime, 4, false);
        this.iBadgeLevel = _is.Read(this.iBadgeLevel, 5, false);
        this.iCustomBadgeFlag = _is.Read(this.iCustomBadgeFlag, 6, false);
        this.sAvatarUrl = _is.Read(this.sAvatarUrl, 7, false);
        // Tag 8 is read last, which keeps the ascending tag order used in WriteTo.
        this.iSFVariety = _is.Read(this.iSFVariety, 8, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iSFFlag, "iSFFlag");
        _ds.Display(this.lScore, "lScore");
        _ds.Display(this.iRank, "iRank");
        _ds.Display(this.iPrevRankingScore, "iPrevRankingScore");
        _ds.Display(this.lSuperFansExpireTime, "lSuperFansExpireTime");
        _ds.Display(this.iBadgeLevel, "iBadgeLevel");
        _ds.Display(this.iCustomBadgeFlag, "iCustomBadgeFlag");
        _ds.Display(this.sAvatarUrl, "sAvatarUrl");
        _ds.Display(this.iSFVariety, "iSFVariety");
    }
    private int _iSFFlag;
    private long _lScore;
    private int _iRank;
    private int _iPrevRankingScore;
    private long _lSuperFansExpireTime;
    private int _iBadgeLevel;
    private int _iCustomBadgeFlag;
    /// <summary>
    /// This is the only initialized backing field; the ints and longs start at 0.
    /// </summary>
    private string _sAvatarUrl  = "";
    private int _iSFVariety;
}
} // end of namespace ZENTERIX
