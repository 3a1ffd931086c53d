/*
 * Holds one team's name and 64-bit score as Jce tags 0 and 1; MakeFriendsPKInfo embeds two of
 * these at its tags 6 and 7.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class MakeFriendsPKTeam : JceStruct {
    public string sTeamName {
      get { return this._sTeamName; }
      set {
        this._sTeamName = value;
      }
    }

    public long lScore {
      get { return this._lScore; }
      set {
        this._lScore = value;
      }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.sTeamName, 0, false);
      _os.Write(this.lScore, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
      this.sTeamName = _is.Read(this.sTeamName, 0, false);
      this.lScore = _is.Read(this.lScore, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display(this.sTeamName, "sTeamName");
      _jd.Display(this.lScore, "lScore");
    }

    /// <summary>
    /// The name starts as "" and the score as 0, so an unset team serializes as an empty name with
    /// zero score.
    /// </summary>
    string _sTeamName = "";

    long _lScore = 0L;
  }
}
