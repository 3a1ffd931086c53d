/*
 * Carries one ranking entry over the Jce tag stream: a long id, a long score, an int ranking, nick
 * and avatar strings, an iIsLive int, an action string and an int score change, at tags 0 through
 * 7. WriteTo and ReadFrom use the same tags in declaration order, and Display prints each by name.
 * RevenueHourRankNotice carries these both singly and in lists.
 */
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class RevenueHourRankItem : JceStruct {

    private long _lPid = 0;

    public long lPid { 
      get
      {
        return this._lPid;
      }
      set
      {
        _lPid = value;
      }
    }

    /// <summary>
    /// lScore is a long while iScoreChange at tag 7 is an int, so this struct cannot carry a change
    /// outside the int range.
    /// </summary>
    private long _lScore = 0;

    public long lScore { 
      get
      {
        return this._lScore;
      }
      set
      {
        _lScore = value;
      }
    }

    /// <summary>
    /// RevenueHourRankNotice has its own iRanking at tag 6, which is distinct from this one at tag
    /// 2.
    /// </summary>
    private int _iRanking = 0;

    public int iRanking { 
      get
      {
        return this._iRanking;
      }
      set
      {
        _iRanking = value;
      }
    }

    private string _sNick = "";

    public string sNick { 
      get
      {
        return this._sNick;
      }
      set
      {
        _sNick = value;
      }
    }

    private string _sAvatarUrl = "";

    public string sAvatarUrl { 
      get
      {
        return this._sAvatarUrl;
      }
      set
      {
        _sAvatarUrl = value;
      }
    }

    private int _iIsLive = 0;

    public int iIsLive { 
      get
      {
        return this._iIsLive;
      }
      set
      {
        _iIsLive = value;
      }
    }

    private string _sAction = "";

    public string sAction { 
      get
      {
        return this._sAction;
      }
      set
      {
        _sAction = value;
      }
    }

    private int _iScoreChange = 0;

    public int iScoreChange { 
      get
      {
        return this._iScoreChange;
      }
      set
      {
        _iScoreChange = value;
      }
    }


    /// <summary>
    /// Every field here is a scalar or a string with a non-null default, so none of the eight
    /// values is null when it is written.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(lPid, 0);
      _os.Write(lScore, 1);
      _os.Write(iRanking, 2);
      _os.Write(sNick, 3);
      _os.Write(sAvatarUrl, 4);
      _os.Write(iIsLive, 5);
      _os.Write(sAction, 6);
      _os.Write(iScoreChange, 7);
    }
    
    public override void ReadFrom(JceInputStream _is) {
      this.lPid = _is.Read(lPid, 0, false);
      this.lScore = _is.Read(lScore, 1, false);
      this.iRanking = _is.Read(iRanking, 2, false);
      this.sNick = _is.Read(sNick, 3, false);
      this.sAvatarUrl = _is.Read(sAvatarUrl, 4, false);
      this.iIsLive = _is.Read(iIsLive, 5, false);
      this.sAction = _is.Read(sAction, 6, false);
      this.iScoreChange = _is.Read(iScoreChange, 7, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lPid, "lPid");
      _ds.Display(lScore, "lScore");
      _ds.Display(iRanking, "iRanking");
      _ds.Display(sNick, "sNick");
      _ds.Display(sAvatarUrl, "sAvatarUrl");
      _ds.Display(iIsLive, "iIsLive");
      _ds.Display(sAction, "sAction");
      _ds.Display(iScoreChange, "iScoreChange");
    }
  }
}
