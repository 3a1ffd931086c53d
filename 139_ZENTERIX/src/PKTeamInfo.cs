/*
 * Carries one team's state over the Jce tag stream: a list of PKUserInfo members, a name, a score
 * with its level and next-level score, an iIsReady int, and several popularity values. WriteTo
 * emits the eleven fields at tags 0 through 10, ReadFrom reads the same tags back, and Display
 * prints each by name. MultiPKPanelInfo holds two of these as its left and right teams.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class PKTeamInfo : JceStruct {

    /// <summary>
    /// The member list has no initializer, so it is null until it is assigned or read from tag 0.
    /// </summary>
    public List<PKUserInfo> vMemberInfo
    { get; set; }

    private string _sTeamName = "";

    public string sTeamName { 
      get
      {
        return this._sTeamName;
      }
      set
      {
        _sTeamName = value;
      }
    }

    private long _lTeamScore = 0;

    public long lTeamScore { 
      get
      {
        return this._lTeamScore;
      }
      set
      {
        _lTeamScore = value;
      }
    }

    /// <summary>
    /// lScoreLevel is an int, not a long, so it goes through the int overloads of Write and Read.
    /// </summary>
    private int _lScoreLevel = 0;

    public int lScoreLevel { 
      get
      {
        return this._lScoreLevel;
      }
      set
      {
        _lScoreLevel = value;
      }
    }

    private long _lNextLevelScore = 0;

    public long lNextLevelScore { 
      get
      {
        return this._lNextLevelScore;
      }
      set
      {
        _lNextLevelScore = value;
      }
    }

    /// <summary>
    /// iIsReady is a plain int at tag 5; the class puts no limit on its values, so any int is
    /// written and read back unchanged.
    /// </summary>
    private int _iIsReady = 0;

    public int iIsReady { 
      get
      {
        return this._iIsReady;
      }
      set
      {
        _iIsReady = value;
      }
    }

    private long _lTeamPopularity = 0;

    public long lTeamPopularity { 
      get
      {
        return this._lTeamPopularity;
      }
      set
      {
        _lTeamPopularity = value;
      }
    }

    private int _iPopularityLevel = 0;

    public int iPopularityLevel { 
      get
      {
        return this._iPopularityLevel;
      }
      set
      {
        _iPopularityLevel = value;
      }
    }

    /// <summary>
    /// lCurrentLevelPopularity, lNextLevelPopularity and lCurrentLevelPopularityScore take tags 8,
    /// 9 and 10. The class keeps no rule linking them to lTeamPopularity or to each other, so any
    /// consistency among them depends on whoever fills them in.
    /// </summary>
    private long _lCurrentLevelPopularity = 0;

    public long lCurrentLevelPopularity { 
      get
      {
        return this._lCurrentLevelPopularity;
      }
      set
      {
        _lCurrentLevelPopularity = value;
      }
    }

    private long _lNextLevelPopularity = 0;

    public long lNextLevelPopularity { 
      get
      {
        return this._lNextLevelPopularity;
      }
      set
      {
        _lNextLevelPopularity = value;
      }
    }

    private long _lCurrentLevelPopularityScore = 0;

    public long lCurrentLevelPopularityScore { 
      get
      {
        return this._lCurrentLevelPopularityScore;
      }
      set
      {
        _lCurrentLevelPopularityScore = value;
      }
    }


    /// <summary>
    /// Tags run from 0 to 10 in declaration order and must stay aligned with ReadFrom. A new field
    /// needs a fresh tag, 11 or above here, in both methods.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(vMemberInfo, 0);
      _os.Write(sTeamName, 1);
      _os.Write(lTeamScore, 2);
      _os.Write(lScoreLevel, 3);
      _os.Write(lNextLevelScore, 4);
      _os.Write(iIsReady, 5);
      _os.Write(lTeamPopularity, 6);
      _os.Write(iPopularityLevel, 7);
      _os.Write(lCurrentLevelPopularity, 8);
      _os.Write(lNextLevelPopularity, 9);
      _os.Write(lCurrentLevelPopularityScore, 10);
    }
    
    public override void ReadFrom(JceInputStream _is) {
      // The cast restores List<PKUserInfo> from the object the stream returns for tag 0.
      this.vMemberInfo = (List<PKUserInfo>) _is.Read(vMemberInfo, 0, false);
      this.sTeamName = _is.Read(sTeamName, 1, false);
      this.lTeamScore = _is.Read(lTeamScore, 2, false);
      this.lScoreLevel = _is.Read(lScoreLevel, 3, false);
      this.lNextLevelScore = _is.Read(lNextLevelScore, 4, false);
      this.iIsReady = _is.Read(iIsReady, 5, false);
      this.lTeamPopularity = _is.Read(lTeamPopularity, 6, false);
      this.iPopularityLevel = _is.Read(iPopularityLevel, 7, false);
      this.lCurrentLevelPopularity = _is.Read(lCurrentLevelPopularity, 8, false);
      this.lNextLevelPopularity = _is.Read(lNextLevelPopularity, 9, false);
      this.lCurrentLevelPopularityScore = _is.Read(lCurrentLevelPopularityScore, 10, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(vMemberInfo, "vMemberInfo");
      _ds.Display(sTeamName, "sTeamName");
      _ds.Display(lTeamScore, "lTeamScore");
      _ds.Display(lScoreLevel, "lScoreLevel");
      _ds.Display(lNextLevelScore, "lNextLevelScore");
      _ds.Display(iIsReady, "iIsReady");
      _ds.Display(lTeamPopularity, "lTeamPopularity");
      _ds.Display(iPopularityLevel, "iPopularityLevel");
      _ds.Display(lCurrentLevelPopularity, "lCurrentLevelPopularity");
      _ds.Display(lNextLevelPopularity, "lNextLevelPopularity");
      _ds.Display(lCurrentLevelPopularityScore, "lCurrentLevelPopularityScore");
    }
  }
}
