/*
 * Holds the reply to a withdrawal or balance request: a shared ACCommRsp result at tag 0, followed
 * by five int amounts at tags 1 to 5, serialized, parsed and printed in that same tag order.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 结算余额提现Rsp
/// </summary>
public sealed class ACAccountRsp : JceStruct
{
    /// <summary>
    /// 请求返回码
    /// </summary>
    public ACCommRsp tRet { get; set; } = null;

    /// <summary>
    /// 当前余额
    /// </summary>
    public int iBalance
    {
        get;
        set;
    }

    /// <summary>
    /// 日提现最大限额
    /// </summary>
    public int iMaxDays
    {
        get;
        set;
    }

    /// <summary>
    /// 最大提现金额
    /// </summary>
    public int iMaxBalance
    {
        get;
        set;
    }

    /// <summary>
    /// 剩余提现额度
    /// </summary>
    public int iRemain
    {
        get;
        set;
    }

    /// <summary>
    /// 最小提现金额
    /// </summary>
    public int iMinCash
    {
        get;
        set;
    }

    /// <summary>
    /// Tag numbers, not call order, identify each value on the wire, so WriteTo and ReadFrom must
    /// keep the same tag for each field or a peer will misplace values.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tRet, 0);
        _os.Write(this.iBalance, 1);
        _os.Write(this.iMaxDays, 2);
        _os.Write(this.iMaxBalance, 3);
        _os.Write(this.iRemain, 4);
        _os.Write(this.iMinCash, 5);
    }

    /// <summary>
    /// Every field is read as optional with its current value as the fallback. A reply lacking a
    /// tag therefore leaves that property as it was, which on a fresh instance is null for tRet and
    /// 0 for the amounts.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.tRet = (ACCommRsp) _is.Read(this.tRet, 0, false);
        this.iBalance = _is.Read(this.iBalance, 1, false);
        this.iMaxDays = _is.Read(this.iMaxDays, 2, false);
        this.iMaxBalance = _is.Read(this.iMaxBalance, 3, false);
        this.iRemain = _is.Read(this.iRemain, 4, false);
        this.iMinCash = _is.Read(this.iMinCash, 5, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tRet, "tRet");
        _d.Display(this.iBalance, "iBalance");
        _d.Display(this.iMaxDays, "iMaxDays");
        _d.Display(this.iMaxBalance, "iMaxBalance");
        _d.Display(this.iRemain, "iRemain");
        _d.Display(this.iMinCash, "iMinCash");
    }
}
