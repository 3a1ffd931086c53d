/*
 * Describes the panel for a multi-party PK as a Jce struct. It holds left and right teams as
 * nested PKTeamInfo structs at tags 0 and 1, then status, result, remaining seconds, a serial
 * number and a mode type at tags 2 to 6. WriteTo, ReadFrom and Display all follow this tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class MultiPKPanelInfo: JceStruct {
    private int _iPKStatus = (int)0;
    private int _iPKResult = (int)0;
    private int _iRemainSeconds = (int)0;
    private long _lSerialNum = (long)0;
    private int _iPKModeType = (int)0;

        /// <summary>
        /// The team properties have no initializer, so they are null until assigned or filled by
        /// ReadFrom.
        /// </summary>
        public PKTeamInfo tLeftTeam { get; set; }

        public PKTeamInfo tRightTeam { get; set; }

    public int iPKStatus {
      get { return _iPKStatus; }
      set { _iPKStatus = value; }
    }
    public int iPKResult {
      get { return _iPKResult; }
      set { _iPKResult = value; }
    }
    public int iRemainSeconds {
      get { return _iRemainSeconds; }
      set { _iRemainSeconds = value; }
    }
    public long lSerialNum {
      get { return _lSerialNum; }
      set { _lSerialNum = value; }
    }
    public int iPKModeType {
      get { return _iPKModeType; }
      set { _iPKModeType = value; }
    }

    /// <summary>
    /// The nested teams are written first, under tags 0 and 1, ahead of the five scalar fields.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(tLeftTeam, 0);
      _os.Write(tRightTeam, 1);
      _os.Write(iPKStatus, 2);
      _os.Write(iPKResult, 3);
      _os.Write(iRemainSeconds, 4);
      _os.Write(lSerialNum, 5);
      _os.Write(iPKModeType, 6);
    }
    /// <summary>
    /// Each team is read by handing the current team object to Read and casting the result back to
    /// PKTeamInfo. As with the scalars, the read is optional.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      tLeftTeam = (PKTeamInfo)_is.Read(tLeftTeam, 0, false);
      tRightTeam = (PKTeamInfo)_is.Read(tRightTeam, 1, false);
      iPKStatus = _is.Read(iPKStatus, 2, false);
      iPKResult = _is.Read(iPKResult, 3, false);
      iRemainSeconds = _is.Read(iRemainSeconds, 4, false);
      lSerialNum = _is.Read(lSerialNum, 5, false);
      iPKModeType = _is.Read(iPKModeType, 6, false);
    }
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds=new JceDisplayer(_os, _level);
      _ds.Display(tLeftTeam, "tLeftTeam");
      _ds.Display(tRightTeam, "tRightTeam");
      _ds.Display(iPKStatus, "iPKStatus");
      _ds.Display(iPKResult, "iPKResult");
      _ds.Display(iRemainSeconds, "iRemainSeconds");
      _ds.Display(lSerialNum, "lSerialNum");
      _ds.Display(iPKModeType, "iPKModeType");
    }
  }
}
