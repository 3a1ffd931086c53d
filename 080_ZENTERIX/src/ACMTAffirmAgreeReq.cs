/*
 * Sends the caller's UserId at tag 0 and the string sId at tag 1. sId is written with the extra
 * true flag, and when tag 1 is missing on read it keeps its current value, which starts as an
 * empty string.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 回应客户投诉
/// </summary>
public sealed class ACMTAffirmAgreeReq : JceStruct
{
    /// <summary>
    /// 认证信息
    /// </summary>
    public UserId tId { get; set; } = null;

    /// <summary>
    /// 仅做申诉回复为空
    /// </summary>
    public string sId { get; set; } = "";

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tId, 0);
        _os.Write(this.sId, 1, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId) _is.Read(this.tId, 0, false);
        this.sId = _is.Read(this.sId, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tId, "tId");
        _d.Display(this.sId, "sId");
    }
}
