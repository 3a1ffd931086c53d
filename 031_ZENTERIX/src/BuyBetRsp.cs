/*
 * Holds the result of a bet purchase: an outcome code, a purchase type, the odds, the succeeded
 * and failed amounts, and a second odds value. These six ints are sent under tags 0 through 5.
 * WriteTo and ReadFrom map each property to the same tag, and Display prints them by name.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
public sealed partial class BuyBetRsp : JceStruct
{
    /// <summary>
    /// 下注成功或者失败
    /// </summary>
    private int _iCode = 0;
    /// <summary>
    /// 0购买一次,1购买十次和购买全部,2修改下注金额
    /// </summary>
    private int _iBetType = 0;
    /// <summary>
    /// 赔率
    /// </summary>
    private int _iBetOdds = 0;
    /// <summary>
    /// 成功金额
    /// </summary>
    private int _iSuccessExchangeAmount = 0;
    /// <summary>
    /// 失败金额
    /// </summary>
    private int _iFailedExchangeAmount = 0;
    /// <summary>
    /// 次优赔率
    /// </summary>
    private int _iNestBestOdds = 0;
    public int iCode
    {
        get
        {
            return _iCode;
        }
        set
        {
            _iCode = value;
        }
    }

    /// <summary>
    /// The documented values are 0, 1 and 2, but any int is stored.
    /// </summary>
    public int iBetType
    {
        get
        {
            return _iBetType;
        }
        set
        {
            _iBetType = value;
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

    /// <summary>
    /// Nothing in the class relates the success and failure amounts to each other or to a request
    /// stake. Each is carried as its own 32-bit int.
    /// </summary>
    public int iSuccessExchangeAmount
    {
        get
        {
            return _iSuccessExchangeAmount;
        }
        set
        {
            _iSuccessExchangeAmount = value;
        }
    }

    public int iFailedExchangeAmount
    {
        get
        {
            return _iFailedExchangeAmount;
        }
        set
        {
            _iFailedExchangeAmount = value;
        }
    }

    /// <summary>
    /// Sent under tag 5, after the two amounts.
    /// </summary>
    public int iNestBestOdds
    {
        get
        {
            return _iNestBestOdds;
        }
        set
        {
            _iNestBestOdds = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iCode, 0);
        _os.Write(iBetType, 1);
        _os.Write(iBetOdds, 2);
        _os.Write(iSuccessExchangeAmount, 3);
        _os.Write(iFailedExchangeAmount, 4);
        _os.Write(iNestBestOdds, 5);
    }

    /// <summary>
    /// Each read uses the current value as the fallback with required set to false, so a reply
    /// missing a tag keeps that property at 0 on a fresh instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iCode = _is.Read(iCode, 0, false);
        iBetType = _is.Read(iBetType, 1, false);
        iBetOdds = _is.Read(iBetOdds, 2, false);
        iSuccessExchangeAmount = _is.Read(iSuccessExchangeAmount, 3, false);
        iFailedExchangeAmount = _is.Read(iFailedExchangeAmount, 4, false);
        iNestBestOdds = _is.Read(iNestBestOdds, 5, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(iCode, "iCode");
        displayer.Display(iBetType, "iBetType");
        displayer.Display(iBetOdds, "iBetOdds");
        displayer.Display(iSuccessExchangeAmount, "iSuccessExchangeAmount");
        displayer.Display(iFailedExchangeAmount, "iFailedExchangeAmount");
        displayer.Display(iNestBestOdds, "iNestBestOdds");
    }
}
}
