/*
 * Carries a notice of fifteen fields over the Jce tag stream: a notice type, the sender and
 * receiver ids, nicks and avatar URLs, an invite op type, and a nested MultiPKUserContext. After
 * these come mode, side, winning and duration ints and one more long. WriteTo emits the fields at
 * tags 0 through 14 in declaration order, and ReadFrom reads the same tags back. Display prints
 * each field by name.
 */
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class MultiPKNotice : JceStruct {

    private int _iNoticeType = 0;

    public int iNoticeType { 
      get
      {
        return this._iNoticeType;
      }
      set
      {
        _iNoticeType = value;
      }
    }

    /// <summary>
    /// Sender and receiver values come in adjacent pairs: ids at tags 1 and 2, nicks at 3 and 4,
    /// and avatar URLs at 5 and 6.
    /// </summary>
    private long _lSenderPid = 0;

    public long lSenderPid { 
      get
      {
        return this._lSenderPid;
      }
      set
      {
        _lSenderPid = value;
      }
    }

    private long _lRecverPid = 0;

    public long lRecverPid { 
      get
      {
        return this._lRecverPid;
      }
      set
      {
        _lRecverPid = value;
      }
    }

    /// <summary>
    /// The string fields start as empty strings, so unset nicks and URLs are written as empty text
    /// rather than null.
    /// </summary>
    private string _sSenderNick = "";

    public string sSenderNick { 
      get
      {
        return this._sSenderNick;
      }
      set
      {
        _sSenderNick = value;
      }
    }

    private string _sRecverNick = "";

    public string sRecverNick { 
      get
      {
        return this._sRecverNick;
      }
      set
      {
        _sRecverNick = value;
      }
    }

    private string _sSenderAvatarUrl = "";

    public string sSenderAvatarUrl { 
      get
      {
        return this._sSenderAvatarUrl;
      }
      set
      {
        _sSenderAvatarUrl = value;
      }
    }

    private string _sRecverAvatarUrl = "";

    public string sRecverAvatarUrl { 
      get
      {
        return this._sRecverAvatarUrl;
      }
      set
      {
        _sRecverAvatarUrl = value;
      }
    }

    private int _iInviteOpType = 0;

    public int iInviteOpType { 
      get
      {
        return this._iInviteOpType;
      }
      set
      {
        _iInviteOpType = value;
      }
    }

    /// <summary>
    /// Unlike the fields around it, this has no initializer, so it is null until it is assigned or
    /// read from tag 8.
    /// </summary>
    public MultiPKUserContext tContext
    { get; set; }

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

    private int _iMatchGameSide = 0;

    public int iMatchGameSide { 
      get
      {
        return this._iMatchGameSide;
      }
      set
      {
        _iMatchGameSide = value;
      }
    }

    /// <summary>
    /// iLWinning and iRWinning are two separate ints at tags 11 and 12. Nothing in this class ties
    /// them to each other or to iMatchGameSide.
    /// </summary>
    private int _iLWinning = 0;

    public int iLWinning { 
      get
      {
        return this._iLWinning;
      }
      set
      {
        _iLWinning = value;
      }
    }

    private int _iRWinning = 0;

    public int iRWinning { 
      get
      {
        return this._iRWinning;
      }
      set
      {
        _iRWinning = value;
      }
    }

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

    private int _iDoubleDuration = 0;

    public int iDoubleDuration { 
      get
      {
        return this._iDoubleDuration;
      }
      set
      {
        _iDoubleDuration = value;
      }
    }


    /// <summary>
    /// Each tag number here must match the one used in ReadFrom. Reordering or reusing a tag puts
    /// values into the wrong properties when the data is decoded.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(iNoticeType, 0);
      _os.Write(lSenderPid, 1);
      _os.Write(lRecverPid, 2);
      _os.Write(sSenderNick, 3);
      _os.Write(sRecverNick, 4);
      _os.Write(sSenderAvatarUrl, 5);
      _os.Write(sRecverAvatarUrl, 6);
      _os.Write(iInviteOpType, 7);
      _os.Write(tContext, 8);
      _os.Write(iPKModeType, 9);
      _os.Write(iMatchGameSide, 10);
      _os.Write(iLWinning, 11);
      _os.Write(iRWinning, 12);
      _os.Write(lFirstBloodPid, 13);
      _os.Write(iDoubleDuration, 14);
    }
    
    /// <summary>
    /// Reads each tag as not required and passes the property's current value as the default for a
    /// tag that is absent. For example, data that lacks tags 13 and 14 falls back on the current
    /// lFirstBloodPid and iDoubleDuration.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.iNoticeType = _is.Read(iNoticeType, 0, false);
      this.lSenderPid = _is.Read(lSenderPid, 1, false);
      this.lRecverPid = _is.Read(lRecverPid, 2, false);
      this.sSenderNick = _is.Read(sSenderNick, 3, false);
      this.sRecverNick = _is.Read(sRecverNick, 4, false);
      this.sSenderAvatarUrl = _is.Read(sSenderAvatarUrl, 5, false);
      this.sRecverAvatarUrl = _is.Read(sRecverAvatarUrl, 6, false);
      this.iInviteOpType = _is.Read(iInviteOpType, 7, false);
      // The cast restores MultiPKUserContext from the object the stream returns for tag 8.
      this.tContext = (MultiPKUserContext) _is.Read(tContext, 8, false);
      this.iPKModeType = _is.Read(iPKModeType, 9, false);
      this.iMatchGameSide = _is.Read(iMatchGameSide, 10, false);
      this.iLWinning = _is.Read(iLWinning, 11, false);
      this.iRWinning = _is.Read(iRWinning, 12, false);
      this.lFirstBloodPid = _is.Read(lFirstBloodPid, 13, false);
      this.iDoubleDuration = _is.Read(iDoubleDuration, 14, false);
    }

    /// <summary>
    /// Prints the fields in the same order as WriteTo, each value labelled with its property name,
    /// at the nesting level passed in.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(iNoticeType, "iNoticeType");
      _ds.Display(lSenderPid, "lSenderPid");
      _ds.Display(lRecverPid, "lRecverPid");
      _ds.Display(sSenderNick, "sSenderNick");
      _ds.Display(sRecverNick, "sRecverNick");
      _ds.Display(sSenderAvatarUrl, "sSenderAvatarUrl");
      _ds.Display(sRecverAvatarUrl, "sRecverAvatarUrl");
      _ds.Display(iInviteOpType, "iInviteOpType");
      _ds.Display(tContext, "tContext");
      _ds.Display(iPKModeType, "iPKModeType");
      _ds.Display(iMatchGameSide, "iMatchGameSide");
      _ds.Display(iLWinning, "iLWinning");
      _ds.Display(iRWinning, "iRWinning");
      _ds.Display(lFirstBloodPid, "lFirstBloodPid");
      _ds.Display(iDoubleDuration, "iDoubleDuration");
    }
  }
}
