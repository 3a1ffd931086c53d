/*
 * Groups a list of GameNoticeInfoList entries with two long sid values and a commission int.
 * WriteTo, ReadFrom and Display walk them in the same order under tags 0 to 3.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BatchGameInfoNotice : JceStruct
  {
    /// <summary>
    /// Null until assigned or read, since it has no initializer, unlike the value fields below it.
    /// </summary>
    public List<GameNoticeInfoList> vGameNoticeInfoList
    {
      get;
      set;
    }

    private long _lTopSid = 0;
    public long lTopSid
    {
      get => _lTopSid;
      set => _lTopSid = value;
    }

    private long _lSubSid = 0;
    public long lSubSid
    {
      get => _lSubSid;
      set => _lSubSid = value;
    }

    private int _iCommission = 0;
    public int iCommission
    {
      get => _iCommission;
      set => _iCommission = value;
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(vGameNoticeInfoList, 0);
      _os.Write(lTopSid, 1);
      _os.Write(lSubSid, 2);
      _os.Write(iCommission, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      // The list cast only succeeds if Read hands back a List<GameNoticeInfoList>, so the element
      // type must match what the writer used.
      vGameNoticeInfoList = (List<GameNoticeInfoList>)_is.Read(vGameNoticeInfoList, 0, false);
      lTopSid = (long)_is.Read(lTopSid, 1, false);
      lSubSid = (long)_is.Read(lSubSid, 2, false);
      iCommission = (int)_is.Read(iCommission, 3, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(vGameNoticeInfoList, "vGameNoticeInfoList");
      _ds.Display(lTopSid, "lTopSid");
      _ds.Display(lSubSid, "lSubSid");
      _ds.Display(iCommission, "iCommission");
    }
  }
}
