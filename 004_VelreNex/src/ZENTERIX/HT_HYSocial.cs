/*
 * Defines two serializable records: a set of four integer ranks, and a badge record with twenty
 * tagged values, three of them nested structs. In each type, WriteTo, ReadFrom and Display visit
 * the same values in the same tag order, so ReadFrom restores each value by the number WriteTo
 * gave it. Every read is optional and passes the current value as the fallback. Absent tags
 * therefore leave the start values in place: 0, an empty string, or null for nested structs.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  /// <summary>
  /// Backing fields are declared together ahead of the properties, and tags 0 to 3 follow that
  /// declaration order. Each value starts at 0.
  /// </summary>
  public sealed class ACEnterBanner : JceStruct {
    private int _iWeekHeartStirRank = 0;

    //   有连击抄本排名
    private int _iWeekHeartBlockRank = 0;

    //   砰砰团大师排名
    private int _iMasterRank = 0;

    //   新的有连击的排名
    private int _iACWeekRank = 0;

    public int iWeekHeartStirRank {
      get {
        return this._iWeekHeartStirRank;
      }

      set {
        this._iWeekHeartStirRank = value;
      }
    }

    public int iWeekHeartBlockRank {
      get {
        return this._iWeekHeartBlockRank;
      }

      set {
        this._iWeekHeartBlockRank = value;
      }
    }

    public int iMasterRank {
      get {
        return this._iMasterRank;
      }

      set {
        this._iMasterRank = value;
      }
    }

    public int iACWeekRank {
      get {
        return this._iACWeekRank;
      }

      set {
        this._iACWeekRank = value;
      }
    }

    /// <summary>
    /// Four two-argument int writes at tags 0 to 3, which must stay in step with the numbers in
    /// ReadFrom.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.iWeekHeartStirRank, 0);
      _os.Write(this.iWeekHeartBlockRank, 1);
      _os.Write(this.iMasterRank, 2);
      _os.Write(this.iACWeekRank, 3);
    }

    /// <summary>
    /// Each read is optional. A message that carries only some ranks leaves the others at their
    /// current values, which are 0 on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.iWeekHeartStirRank = (int)(_is.Read(this.iWeekHeartStirRank, 0, false));
      this.iWeekHeartBlockRank = (int)(_is.Read(this.iWeekHeartBlockRank, 1, false));
      this.iMasterRank = (int)(_is.Read(this.iMasterRank, 2, false));
      this.iACWeekRank = (int)(_is.Read(this.iACWeekRank, 3, false));
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.iWeekHeartStirRank, "iWeekHeartStirRank");
      _ds.Display(this.iWeekHeartBlockRank, "iWeekHeartBlockRank");
      _ds.Display(this.iMasterRank, "iMasterRank");
      _ds.Display(this.iACWeekRank, "iACWeekRank");
    }
  }

  /// <summary>
  /// Tags 0 to 19 follow declaration order. Strings sit at tags 2, 3, 13 and 15, and nested structs
  /// at 14, 18 and 19. The rest are ints or longs that start at 0.
  /// </summary>
  public sealed class BadgeInfo : JceStruct {
    //   用户ID
    private long _lUid = 0L;

    public long lUid {
      get {
        return this._lUid;
      }

      set {
        this._lUid = value;
      }
    }

    //   勋章ID
    private long _lBadgeId = 0L;

    public long lBadgeId {
      get {
        return this._lBadgeId;
      }

      set {
        this._lBadgeId = value;
      }
    }

    private string _sPresenterNickName = "";

    public string sPresenterNickName {
      get {
        return this._sPresenterNickName;
      }

      set {
        this._sPresenterNickName = value;
      }
    }

    private string _sBadgeName = "";

    public string sBadgeName {
      get {
        return this._sBadgeName;
      }

      set {
        this._sBadgeName = value;
      }
    }

    //   灯牌等级
    private int _iBadgeLevel = 0;

    public int iBadgeLevel {
      get {
        return this._iBadgeLevel;
      }

      set {
        this._iBadgeLevel = value;
      }
    }

    private int _iRank = 0;

    public int iRank {
      get {
        return this._iRank;
      }

      set {
        this._iRank = value;
      }
    }

    private int _iScore = 0;

    public int iScore {
      get {
        return this._iScore;
      }

      set {
        this._iScore = value;
      }
    }

    private int _iNextScore = 0;

    public int iNextScore {
      get {
        return this._iNextScore;
      }

      set {
        this._iNextScore = value;
      }
    }

    private int _iQuotaUsed = 0;

    public int iQuotaUsed {
      get {
        return this._iQuotaUsed;
      }

      set {
        this._iQuotaUsed = value;
      }
    }

    private int _iQuota = 0;

    public int iQuota {
      get {
        return this._iQuota;
      }

      set {
        this._iQuota = value;
      }
    }

    private long _lQuotaTS = 0L;

    public long lQuotaTS {
      get {
        return this._lQuotaTS;
      }

      set {
        this._lQuotaTS = value;
      }
    }

    private long _lOpenTS = 0L;

    public long lOpenTS {
      get {
        return this._lOpenTS;
      }

      set {
        this._lOpenTS = value;
      }
    }

    private int _iVFlag = 0;

    public int iVFlag {
      get {
        return this._iVFlag;
      }

      set {
        this._iVFlag = value;
      }
    }

    private string _sVLogo = "";

    public string sVLogo {
      get {
        return this._sVLogo;
      }

      set {
        this._sVLogo = value;
      }
    }

    /// <summary>
    /// This property, tFaithInfo and tSuperFansInfo are auto-properties without initializers. They
    /// stay null until assigned or filled by ReadFrom from tags 14, 18 and 19.
    /// </summary>
    public PresenterChannelInfo tChannelInfo {
      get;

      set;
    }

    //   归属主播的头像
    private string _sPresenterLogo = "";

    public string sPresenterLogo {
      get {
        return this._sPresenterLogo;
      }

      set {
        this._sPresenterLogo = value;
      }
    }

    //   vip过期时间
    private long _lVExpiredTS = 0L;

    public long lVExpiredTS {
      get {
        return this._lVExpiredTS;
      }

      set {
        this._lVExpiredTS = value;
      }
    }

    //   牌子类型
    private int _iBadgeType = 0;

    public int iBadgeType {
      get {
        return this._iBadgeType;
      }

      set {
        this._iBadgeType = value;
      }
    }

    public FaithInfo tFaithInfo {
      get;

      set;
    }

    public SuperFansInfo tSuperFansInfo {
      get;

      set;
    }

    /// <summary>
    /// Writes strictly in tag order 0 to 19. ReadFrom matches by number, so a new value needs an
    /// unused tag rather than a shift of the existing numbers.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.lUid, 0);
      _os.Write(this.lBadgeId, 1);
      _os.Write(this.sPresenterNickName, 2, true);
      _os.Write(this.sBadgeName, 3, true);
      _os.Write(this.iBadgeLevel, 4);
      _os.Write(this.iRank, 5);
      _os.Write(this.iScore, 6);
      _os.Write(this.iNextScore, 7);
      _os.Write(this.iQuotaUsed, 8);
      _os.Write(this.iQuota, 9);
      _os.Write(this.lQuotaTS, 10);
      _os.Write(this.lOpenTS, 11);
      _os.Write(this.iVFlag, 12);
      _os.Write(this.sVLogo, 13, true);
      // Nested structs go straight to the two-argument Write with their tag, unlike the strings,
      // which use the three-argument overload.
      _os.Write(this.tChannelInfo, 14);
      _os.Write(this.sPresenterLogo, 15, true);
      _os.Write(this.lVExpiredTS, 16);
      _os.Write(this.iBadgeType, 17);
      _os.Write(this.tFaithInfo, 18);
      _os.Write(this.tSuperFansInfo, 19);
    }

    /// <summary>
    /// All twenty reads are optional. The nested structs at tags 14, 18 and 19 go through the
    /// generic Read with the current instance as fallback and are then cast back to their concrete
    /// types.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.lUid = (long)(_is.Read(this.lUid, 0, false));
      this.lBadgeId = (long)(_is.Read(this.lBadgeId, 1, false));
      this.sPresenterNickName = (string)(_is.Read(this.sPresenterNickName, 2, false));
      this.sBadgeName = (string)(_is.Read(this.sBadgeName, 3, false));
      this.iBadgeLevel = (int)(_is.Read(this.iBadgeLevel, 4, false));
      this.iRank = (int)(_is.Read(this.iRank, 5, false));
      this.iScore = (int)(_is.Read(this.iScore, 6, false));
      this.iNextScore = (int)(_is.Read(this.iNextScore, 7, false));
      this.iQuotaUsed = (int)(_is.Read(this.iQuotaUsed, 8, false));
      this.iQuota = (int)(_is.Read(this.iQuota, 9, false));
      this.lQuotaTS = (long)(_is.Read(this.lQuotaTS, 10, false));
      this.lOpenTS = (long)(_is.Read(this.lOpenTS, 11, false));
      this.iVFlag = (int)(_is.Read(this.iVFlag, 12, false));
      this.sVLogo = (string)(_is.Read(this.sVLogo, 13, false));
      this.tChannelInfo = (ZENTERIX.PresenterChannelInfo)(_is.Read<ZENTERIX.PresenterChannelInfo>(this.tChannelInfo, 14, false));
      this.sPresenterLogo = (string)(_is.Read(this.sPresenterLogo, 15, false));
      this.lVExpiredTS = (long)(_is.Read(this.lVExpiredTS, 16, false));
      this.iBadgeType = (int)(_is.Read(this.iBadgeType, 17, false));
      this.tFaithInfo = (ZENTERIX.FaithInfo)(_is.Read<ZENTERIX.FaithInfo>(this.tFaithInfo, 18, false));
      this.tSuperFansInfo = (ZENTERIX.SuperFansInfo)(_is.Read<ZENTERIX.SuperFansInfo>(this.tSuperFansInfo, 19, false));
    }

    /// <summary>
    /// Labels are literals that match the property names and appear in tag order. A renamed
    /// property needs its label changed by hand.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.lUid, "lUid");
      _ds.Display(this.lBadgeId, "lBadgeId");
      _ds.Display(this.sPresenterNickName, "sPresenterNickName");
      _ds.Display(this.sBadgeName, "sBadgeName");
      _ds.Display(this.iBadgeLevel, "iBadgeLevel");
      _ds.Display(this.iRank, "iRank");
      _ds.Display(this.iScore, "iScore");
      _ds.Display(this.iNextScore, "iNextScore");
      _ds.Display(this.iQuotaUsed, "iQuotaUsed");
      _ds.Display(this.iQuota, "iQuota");
      _ds.Display(this.lQuotaTS, "lQuotaTS");
      _ds.Display(this.lOpenTS, "lOpenTS");
      _ds.Display(this.iVFlag, "iVFlag");
      _ds.Display(this.sVLogo, "sVLogo");
      _ds.Display(tChannelInfo, "tChannelInfo");
      _ds.Display(this.sPresenterLogo, "sPresenterLogo");
      _ds.Display(this.lVExpiredTS, "lVExpiredTS");
      _ds.Display(this.iBadgeType, "iBadgeType");
      _ds.Display(tFaithInfo, "tFaithInfo");
      _ds.Display(tSuperFansInfo, "tSuperFansInfo");
    }
  }
}
