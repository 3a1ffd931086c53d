/*
 * Carries panel state over the Jce tag stream. It holds two nested PKTeamInfo teams, status and
 * result ints, a remaining-seconds count, a serial number, a mode type, a list of int results, a
 * long, a second seconds value and a round count. WriteTo emits these at tags 0 through 10,
 * ReadFrom reads the same tags back, and Display prints each by name. GetMultiPKPanelInfoRsp
 * carries one of these at its tag 0.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class MultiPKPanelInfo : JceStruct {

    /// <summary>
    /// tLeftTeam and tRightTeam share the PKTeamInfo type and differ only by tag, 0 versus 1, so
    /// swapping the tags swaps the teams when the data is decoded.
    /// </summary>
    public PKTeamInfo tLeftTeam
    { get; set; }

    public PKTeamInfo tRightTeam
    { get; set; }

    private int _iPKStatus = 0;

    public int iPKStatus { 
      get
      {
        return this._iPKStatus;
      }
      set
      {
        _iPKStatus = value;
      }
    }

    private int _iPKResult = 0;

    public int iPKResult { 
      get
      {
        return this._iPKResult;
      }
      set
      {
        _iPKResult = value;
      }
    }

    private int _iRemainSeconds = 0;

    public int iRemainSeconds { 
      get
      {
        return this._iRemainSeconds;
      }
      set
      {
        _iRemainSeconds = value;
      }
    }

    private long _lSerialNum = 0;

    public long lSerialNum { 
      get
      {
        return this._lSerialNum;
      }
      set
      {
        _lSerialNum = value;
      }
    }

    private int _iPKModeType = 0;

    public int iPKModeType { 
      get
      {
        return this._iPKModeType;
      }
      set
      {
        _iPKModeType = value;
      }
    }

    /// <summary>
    /// This list has no initializer, so it is null until it is assigned or read from tag 7, and
    /// code that reads it must allow for null.
    /// </summary>
    public List<int> vPKResults
    { get; set; }

    private long _lFirstBloodPid = 0;

    public long lFirstBloodPid { 
      get
      {
        return this._lFirstBloodPid;
      }
      set
      {
        _lFirstBloodPid = value;
      }
    }

    /// <summary>
    /// This second seconds value sits at tag 9, apart from iRemainSeconds at tag 4; the two are
    /// written and read independently.
    /// </summary>
    private int _iDoubleRemainSeconds = 0;

    public int iDoubleRemainSeconds { 
      get
      {
        return this._iDoubleRemainSeconds;
      }
      set
      {
        _iDoubleRemainSeconds = value;
      }
    }

    private int _iPKRoundCount = 0;

    public int iPKRoundCount { 
      get
      {
        return this._iPKRoundCount;
      }
      set
      {
        _iPKRoundCount = value;
      }
    }


    public override void WriteTo(JceOutputStream _os) {
      _os.Write(tLeftTeam, 0);
      _os.Write(tRightTeam, 1);
      _os.Write(iPKStatus, 2);
      _os.Write(iPKResult, 3);
      _os.Write(iRemainSeconds, 4);
      _os.Write(lSerialNum, 5);
      _os.Write(iPKModeType, 6);
      _os.Write(vPKResults, 7);
      _os.Write(lFirstBloodPid, 8);
      _os.Write(iDoubleRemainSeconds, 9);
      _os.Write(iPKRoundCount, 10);
    }
    
    public override void ReadFrom(JceInputStream _is) {
      this.tLeftTeam = (PKTeamInfo) _is.Read(tLeftTeam, 0, false);
      this.tRightTeam = (PKTeamInfo) _is.Read(tRightTeam, 1, false);
      this.iPKStatus = _is.Read(iPKStatus, 2, false);
      this.iPKResult = _is.Read(iPKResult, 3, false);
      this.iRemainSeconds = _is.Read(iRemainSeconds, 4, false);
      this.lSerialNum = _is.Read(lSerialNum, 5, false);
      this.iPKModeType = _is.Read(iPKModeType, 6, false);
      // The cast restores List<int> from the object the stream returns for tag 7, with the current
      // vPKResults passed in as the default.
      this.vPKResults = (List<int>) _is.Read(vPKResults, 7, false);
      this.lFirstBloodPid = _is.Read(lFirstBloodPid, 8, false);
      this.iDoubleRemainSeconds = _is.Read(iDoubleRemainSeconds, 9, false);
      this.iPKRoundCount = _is.Read(iPKRoundCount, 10, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tLeftTeam, "tLeftTeam");
      _ds.Display(tRightTeam, "tRightTeam");
      _ds.Display(iPKStatus, "iPKStatus");
      _ds.Display(iPKResult, "iPKResult");
      _ds.Display(iRemainSeconds, "iRemainSeconds");
      _ds.Display(lSerialNum, "lSerialNum");
      _ds.Display(iPKModeType, "iPKModeType");
      _ds.Display(vPKResults, "vPKResults");
      _ds.Display(lFirstBloodPid, "lFirstBloodPid");
      _ds.Display(iDoubleRemainSeconds, "iDoubleRemainSeconds");
      _ds.Display(iPKRoundCount, "iPKRoundCount");
    }
  }
}
