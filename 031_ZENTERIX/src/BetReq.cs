/*
 * A request carrying a UserId, two sid values, an lPid, a banker name, bet amount, odds, game unit
 * id, bet type, an sTokencakey string and an order id. WriteTo, ReadFrom and Display handle all
 * eleven properties under tags 0 to 10 in the same order.
 */
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class BetReq : JceStruct
  {
    /// <summary>
    /// tId is the only reference-type property without an initializer, so it is null until set or
    /// read, while the strings start empty.
    /// </summary>
    public UserId tId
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

    private long _lPid = 0;
    public long lPid
    {
      get => _lPid;
      set => _lPid = value;
    }

    private string _sBankerName = "";
    public string sBankerName
    {
      get => _sBankerName;
      set => _sBankerName = value;
    }

    /// <summary>
    /// iBetAmount and iBetOdds are plain ints with no range checks here, so any bounds, including
    /// on negatives or zero, are left to whoever fills or consumes this struct.
    /// </summary>
    private int _iBetAmount = 0;
    public int iBetAmount
    {
      get => _iBetAmount;
      set => _iBetAmount = value;
    }

    private int _iBetOdds = 0;
    public int iBetOdds
    {
      get => _iBetOdds;
      set => _iBetOdds = value;
    }

    private int _iGameUnitId = 0;
    public int iGameUnitId
    {
      get => _iGameUnitId;
      set => _iGameUnitId = value;
    }

    private int _iBetType = 0;
    public int iBetType
    {
      get => _iBetType;
      set => _iBetType = value;
    }

    private string _sTokencakey = "";
    public string sTokencakey
    {
      get => _sTokencakey;
      set => _sTokencakey = value;
    }

    private string _sOrderId = "";
    public string sOrderId
    {
      get => _sOrderId;
      set => _sOrderId = value;
    }

    /// <summary>
    /// The strings at tags 4, 9 and 10 go through the three-argument Write with false, while the
    /// numbers and tId use the two-argument form.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(tId, 0);
      _os.Write(lTopSid, 1);
      _os.Write(lSubSid, 2);
      _os.Write(lPid, 3);
      _os.Write(sBankerName, 4, false);
      _os.Write(iBetAmount, 5);
      _os.Write(iBetOdds, 6);
      _os.Write(iGameUnitId, 7);
      _os.Write(iBetType, 8);
      _os.Write(sTokencakey, 9, false);
      _os.Write(sOrderId, 10, false);
    }

    /// <summary>
    /// The tags here must match WriteTo one for one. Reading tag 9 into sOrderId, for example,
    /// would swap the two values silently, because both fields are strings and the cast still
    /// succeeds.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      tId = (UserId)_is.Read(tId, 0, false);
      lTopSid = (long)_is.Read(lTopSid, 1, false);
      lSubSid = (long)_is.Read(lSubSid, 2, false);
      lPid = (long)_is.Read(lPid, 3, false);
      sBankerName = (string)_is.Read(sBankerName, 4, false);
      iBetAmount = (int)_is.Read(iBetAmount, 5, false);
      iBetOdds = (int)_is.Read(iBetOdds, 6, false);
      iGameUnitId = (int)_is.Read(iGameUnitId, 7, false);
      iBetType = (int)_is.Read(iBetType, 8, false);
      sTokencakey = (string)_is.Read(sTokencakey, 9, false);
      sOrderId = (string)_is.Read(sOrderId, 10, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tId, "tId");
      _ds.Display(lTopSid, "lTopSid");
      _ds.Display(lSubSid, "lSubSid");
      _ds.Display(lPid, "lPid");
      _ds.Display(sBankerName, "sBankerName");
      _ds.Display(iBetAmount, "iBetAmount");
      _ds.Display(iBetOdds, "iBetOdds");
      _ds.Display(iGameUnitId, "iGameUnitId");
      _ds.Display(iBetType, "iBetType");
      _ds.Display(sTokencakey, "sTokencakey");
      _ds.Display(sOrderId, "sOrderId");
    }
  }
}
