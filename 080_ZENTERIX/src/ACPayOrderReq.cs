/*
 * Sends the caller's UserId at tag 0, an order id string at tag 1 and an int type at tag 2, and
 * reads them back from the same tags as optional.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 玩家选择投诉
/// </summary>
public sealed class ACPayOrderReq : JceStruct
{
    /// <summary>
    /// Starts as "" so an unset order id is written as an empty string rather than null.
    /// </summary>
    private string _sId = "";

    /// <summary>
    /// Only value 0 is described in the property note, and other values pass through unchecked to
    /// tag 2.
    /// </summary>
    private int _iType;

    /// <summary>
    /// 认证信息
    /// </summary>
    public UserId tId { get; set; } = null;

    /// <summary>
    /// 订单ID
    /// </summary>
    public string sId
    {
        get
        {
            return _sId;
        }
        set
        {
            _sId = value;
        }
    }

    /// <summary>
    /// 0:老流程服务中（已废弃）
    /// </summary>
    public int iType
    {
        get
        {
            return _iType;
        }
        set
        {
            _iType = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tId, 0);
        _os.Write(this.sId, 1, true);
        _os.Write(this.iType, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId) _is.Read(this.tId, 0, false);
        this.sId = _is.Read(this.sId, 1, false);
        this.iType = _is.Read(this.iType, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tId, "tId");
        _d.Display(this.sId, "sId");
        _d.Display(this.iType, "iType");
    }
}
