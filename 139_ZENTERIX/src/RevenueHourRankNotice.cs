/*
 * Carries a ranking notice over the Jce tag stream. It holds three lists of RevenueHourRankItem
 * and one single item, plus a long, a game id, a ranking with its change, and two hour ints, at
 * tags 0 through 9. WriteTo and ReadFrom use those tags in declaration order, and Display prints
 * each by name, nested items included.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class RevenueHourRankNotice : JceStruct {

    /// <summary>
    /// The three lists vRankItem, vPreRankTop and vCurRankItem all hold RevenueHourRankItem and
    /// differ only by tag, 0, 4 and 5. None has an initializer, so each is null until it is
    /// assigned or read.
    /// </summary>
    public List<RevenueHourRankItem> vRankItem
    { get; set; }

    /// <summary>
    /// tCurRankItem at tag 1 is a single item, distinct from the list vCurRankItem at tag 5 despite
    /// the similar name.
    /// </summary>
    public RevenueHourRankItem tCurRankItem
    { get; set; }

    private long _lLessValue = 0;

    public long lLessValue { 
      get
      {
        return this._lLessValue;
      }
      set
      {
        _lLessValue = value;
      }
    }

    private int _iGameId = 0;

    public int iGameId { 
      get
      {
        return this._iGameId;
      }
      set
      {
        _iGameId = value;
      }
    }

    public List<RevenueHourRankItem> vPreRankTop
    { get; set; }

    public List<RevenueHourRankItem> vCurRankItem
    { get; set; }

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

    private int _iRankingChange = 0;

    public int iRankingChange { 
      get
      {
        return this._iRankingChange;
      }
      set
      {
        _iRankingChange = value;
      }
    }

    /// <summary>
    /// iPreHour and iCurHour are plain ints at tags 8 and 9, and nothing in this class checks their
    /// range.
    /// </summary>
    private int _iPreHour = 0;

    public int iPreHour { 
      get
      {
        return this._iPreHour;
      }
      set
      {
        _iPreHour = value;
      }
    }

    private int _iCurHour = 0;

    public int iCurHour { 
      get
      {
        return this._iCurHour;
      }
      set
      {
        _iCurHour = value;
      }
    }


    public override void WriteTo(JceOutputStream _os) {
      _os.Write(vRankItem, 0);
      _os.Write(tCurRankItem, 1);
      _os.Write(lLessValue, 2);
      _os.Write(iGameId, 3);
      _os.Write(vPreRankTop, 4);
      _os.Write(vCurRankItem, 5);
      _os.Write(iRanking, 6);
      _os.Write(iRankingChange, 7);
      _os.Write(iPreHour, 8);
      _os.Write(iCurHour, 9);
    }
    
    /// <summary>
    /// Each list is cast back from the object the stream returns, and the current property value is
    /// passed in as the default for a missing tag.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.vRankItem = (List<RevenueHourRankItem>) _is.Read(vRankItem, 0, false);
      this.tCurRankItem = (RevenueHourRankItem) _is.Read(tCurRankItem, 1, false);
      this.lLessValue = _is.Read(lLessValue, 2, false);
      this.iGameId = _is.Read(iGameId, 3, false);
      this.vPreRankTop = (List<RevenueHourRankItem>) _is.Read(vPreRankTop, 4, false);
      this.vCurRankItem = (List<RevenueHourRankItem>) _is.Read(vCurRankItem, 5, false);
      this.iRanking = _is.Read(iRanking, 6, false);
      this.iRankingChange = _is.Read(iRankingChange, 7, false);
      this.iPreHour = _is.Read(iPreHour, 8, false);
      this.iCurHour = _is.Read(iCurHour, 9, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(vRankItem, "vRankItem");
      _ds.Display(tCurRankItem, "tCurRankItem");
      _ds.Display(lLessValue, "lLessValue");
      _ds.Display(iGameId, "iGameId");
      _ds.Display(vPreRankTop, "vPreRankTop");
      _ds.Display(vCurRankItem, "vCurRankItem");
      _ds.Display(iRanking, "iRanking");
      _ds.Display(iRankingChange, "iRankingChange");
      _ds.Display(iPreHour, "iPreHour");
      _ds.Display(iCurHour, "iCurHour");
    }
  }
}
