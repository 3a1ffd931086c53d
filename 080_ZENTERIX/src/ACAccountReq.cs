/*
 * Carries a withdrawal or balance-query request as a JCE struct. WriteTo emits the caller's
 * UserId, the amount and the option under tags 0, 1 and 2, ReadFrom restores them from the same
 * tags, and Display prints them for logging.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 结算余额提现Req
/// </summary>
public sealed class ACAccountReq : JceStruct
{
    /// <summary>
    /// Backing store for iOption. The property adds no checks, so any int value, not only the two
    /// listed, is written at tag 2.
    /// </summary>
    private int _iOption;

    /// <summary>
    /// 认证信息
    /// </summary>
    public UserId tId { get; set; } = null;

    /// <summary>
    /// 提现金额
    /// </summary>
    public int iAmount;

    /// <summary>
    /// 操作 0:提现 1:查余额
    /// </summary>
    public int iOption
    {
        get
        {
            return _iOption;
        }
        set
        {
            _iOption = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tId, 0);
        _os.Write(this.iAmount, 1);
        _os.Write(this.iOption, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId) _is.Read(this.tId, 0, false);
        this.iAmount = _is.Read(this.iAmount, 1, false);
        this.iOption = _is.Read(this.iOption, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tId, "tId");
        _d.Display(this.iAmount, "iAmount");
        _d.Display(this.iOption, "iOption");
    }
}
