/*
 * Carries one bet purchase: the betting user, the channel pair, the chosen bet item and its odds,
 * the user's nickname and the number of coins staked. It also has three unused fields. These are
 * sent under tags 0 through 9. WriteTo and ReadFrom use matching tags, and Display dumps every
 * value by name.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
/// <summary>
/// All value fields start at 0 or empty. Only tId has no initializer, so it is null until assigned
/// or read.
/// </summary>
public sealed class BuyBetReq : JceStruct
{
    /// <summary>
    /// 投注用户
    /// </summary>
    public UserId tId
    {
        // A nested struct written first, at tag 0, through its own serializer.
        get; set;
    }

    /// <summary>
    /// 频道ID
    /// </summary>
    private long _lTopSid = 0L;
    /// <summary>
    /// 子频道ID
    /// </summary>
    private long _lSubSid = 0L;
    /// <summary>
    /// 该参数目前无使用
    /// </summary>
    private long _lPid = 0L;
    /// <summary>
    /// 下注项,对应BetUnit的iUnitId
    /// </summary>
    private int _iUnitId = 0;
    /// <summary>
    /// 下注赔率,对应BetUnit的iOdds
    /// </summary>
    private int _iBetOdds = 0;
    /// <summary>
    /// 用户呢称
    /// </summary>
    private string _sUserName = "";
    /// <summary>
    /// 下注币数
    /// </summary>
    private int _iExchangeAmount = 0;
    /// <summary>
    /// 该参数目前无使用
    /// </summary>
    private string _sTokencakey = "";
    /// <summary>
    /// 该参数目前无使用
    /// </summary>
    private string _sOrderId = "";
    /// <summary>
    /// The channel and sub-channel ids sit at tags 1 and 2. Both are 64-bit.
    /// </summary>
    public long lTopSid
    {
        get
        {
            return _lTopSid;
        }
        set
        {
            _lTopSid = value;
        }
    }

    public long lSubSid
    {
        get
        {
            return _lSubSid;
        }
        set
        {
            _lSubSid = value;
        }
    }

    public long lPid
    {
        get
        {
            return _lPid;
        }
        set
        {
            _lPid = value;
        }
    }

    /// <summary>
    /// Neither this value nor iBetOdds is checked here against any list of bet items. The values
    /// are sent exactly as set.
    /// </summary>
    public int iUnitId
    {
        get
        {
            return _iUnitId;
        }
        set
        {
            _iUnitId = value;
        }
    }

    public int iBetOdds
    {
        get
        {
            return _iBetOdds;
        }
        set
        {
            _iBetOdds = value;
        }
    }

    public string sUserName
    {
        get
        {
            return _sUserName;
        }
        set
        {
            _sUserName = value;
        }
    }

    /// <summary>
    /// The stake is a 32-bit int, so it tops out at 2,147,483,647. The setter accepts zero or
    /// negative amounts without complaint.
    /// </summary>
    public int iExchangeAmount
    {
        get
        {
            return _iExchangeAmount;
        }
        set
        {
            _iExchangeAmount = value;
        }
    }

    /// <summary>
    /// Starts as an empty string and is still written at tag 8, as is sOrderId at tag 9.
    /// </summary>
    public string sTokencakey
    {
        get
        {
            return _sTokencakey;
        }
        set
        {
            _sTokencakey = value;
        }
    }

    public string sOrderId
    {
        get
        {
            return _sOrderId;
        }
        set
        {
            _sOrderId = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        // The order of tags 0 through 9 here must match ReadFrom and the peer's definition.
        _os.Write(tId, 0);
        _os.Write(lTopSid, 1);
        _os.Write(lSubSid, 2);
        _os.Write(lPid, 3);
        _os.Write(iUnitId, 4);
        _os.Write(iBetOdds, 5);
        _os.Write(sUserName, 6, false);
        _os.Write(iExchangeAmount, 7);
        _os.Write(sTokencakey, 8, false);
        _os.Write(sOrderId, 9, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Read<UserId> takes the current tId and its result is cast back. The required flag is
        // false, so an absent tag keeps whatever tId held.
        tId = (UserId)_is.Read<UserId>(tId, 0, false);
        lTopSid = _is.Read(lTopSid, 1, false);
        lSubSid = _is.Read(lSubSid, 2, false);
        lPid = _is.Read(lPid, 3, false);
        iUnitId = _is.Read(iUnitId, 4, false);
        iBetOdds = _is.Read(iBetOdds, 5, false);
        sUserName = _is.Read(sUserName, 6, false);
        iExchangeAmount = _is.Read(iExchangeAmount, 7, false);
        sTokencakey = _is.Read(sTokencakey, 8, false);
        sOrderId = _is.Read(sOrderId, 9, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(tId, "tId");
        displayer.Display(lTopSid, "lTopSid");
        displayer.Display(lSubSid, "lSubSid");
        displayer.Display(lPid, "lPid");
        displayer.Display(iUnitId, "iUnitId");
        displayer.Display(iBetOdds, "iBetOdds");
        displayer.Display(sUserName, "sUserName");
        displayer.Display(iExchangeAmount, "iExchangeAmount");
        displayer.Display(sTokencakey, "sTokencakey");
        displayer.Display(sOrderId, "sOrderId");
    }
}
}
