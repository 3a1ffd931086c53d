/*
 * Encodes the caller's UserId at tag 0 and a string id at tag 1 using the true flag. It decodes
 * both optionally from the same tags and prints them through JceDisplayer.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 请求客服协助
/// </summary>
public sealed class ACMTAskServeReq : JceStruct
{
    /// <summary>
    /// 认证信息
    /// </summary>
    public UserId tId { get; set; } = null;

    /// <summary>
    /// 仅申诉回复为空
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
