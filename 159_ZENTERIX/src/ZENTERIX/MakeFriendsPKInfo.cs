/*
 * Serializes one session record made of a session id, another id, a status code, start and end
 * times, a remaining-seconds count and two nested MakeFriendsPKTeam entries. WriteTo, ReadFrom and
 * Display visit tags 0 to 7 in that order. The team entries carry their own inner tags, defined by
 * MakeFriendsPKTeam.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class MakeFriendsPKInfo : JceStruct {
    public long lPKSessionId {
      get { return this._lPKSessionId; }
      set {
        this._lPKSessionId = value;
      }
    }

    public long lPid {
      get { return this._lPid; }
      set {
        this._lPid = value;
      }
    }

    public int iStatus {
      get { return this._iStatus; }
      set {
        this._iStatus = value;
      }
    }

    public long lStartTime {
      get { return this._lStartTime; }
      set {
        this._lStartTime = value;
      }
    }

    public long lEndTime {
      get { return this._lEndTime; }
      set {
        this._lEndTime = value;
      }
    }

    /// <summary>
    /// lRemainingSecond is stored as its own field; nothing in this class derives it from
    /// lStartTime or lEndTime.
    /// </summary>
    public long lRemainingSecond {
      get { return this._lRemainingSecond; }
      set {
        this._lRemainingSecond = value;
      }
    }

    /// <summary>
    /// tTeam1 and tTeam2 have no initializer, so they are null until assigned or read; each one
    /// holds a team name and score at inner tags 0 and 1.
    /// </summary>
    public MakeFriendsPKTeam tTeam1 {
      get; set;
    }

    public MakeFriendsPKTeam tTeam2 {
      get; set;
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.lPKSessionId, 0);
      _os.Write(this.lPid, 1);
      _os.Write(this.iStatus, 2);
      _os.Write(this.lStartTime, 3);
      _os.Write(this.lEndTime, 4);
      _os.Write(this.lRemainingSecond, 5);
      // The two teams are written last, at tags 6 and 7, after all six scalar fields.
      _os.Write(this.tTeam1, 6);
      _os.Write(this.tTeam2, 7);
    }

    /// <summary>
    /// Scalars come back with their current values as fallbacks. The two team reads return values
    /// that are cast back to MakeFriendsPKTeam, with null passed in on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.lPKSessionId = _is.Read(this.lPKSessionId, 0, false);
      this.lPid = _is.Read(this.lPid, 1, false);
      this.iStatus = _is.Read(this.iStatus, 2, false);
      this.lStartTime = _is.Read(this.lStartTime, 3, false);
      this.lEndTime = _is.Read(this.lEndTime, 4, false);
      this.lRemainingSecond = _is.Read(this.lRemainingSecond, 5, false);
      this.tTeam1 = (MakeFriendsPKTeam)_is.Read<MakeFriendsPKTeam>(this.tTeam1, 6, false);
      this.tTeam2 = (MakeFriendsPKTeam)_is.Read<MakeFriendsPKTeam>(this.tTeam2, 7, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display(this.lPKSessionId, "lPKSessionId");
      _jd.Display(this.lPid, "lPid");
      _jd.Display(this.iStatus, "iStatus");
      _jd.Display(this.lStartTime, "lStartTime");
      _jd.Display(this.lEndTime, "lEndTime");
      _jd.Display(this.lRemainingSecond, "lRemainingSecond");
      _jd.Display<MakeFriendsPKTeam>((MakeFriendsPKTeam)this.tTeam1, "tTeam1");
      _jd.Display<MakeFriendsPKTeam>((MakeFriendsPKTeam)this.tTeam2, "tTeam2");
    }

    /// <summary>
    /// Every scalar default is 0, so a fresh record reads as status 0 with zero start, end and
    /// remaining values.
    /// </summary>
    long _lPKSessionId = 0L;

    long _lPid = 0L;

    int _iStatus = 0;

    long _lStartTime = 0L;

    long _lEndTime = 0L;

    long _lRemainingSecond = 0L;
  }
}
