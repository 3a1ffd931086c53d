/*
 * Pairs the caller's UserId at tag 0 with an ACUserComplainInfo at tag 1. Both are nested structs
 * encoded through their own WriteTo, and either stays null after ReadFrom if its tag is missing.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 回应客户投诉
/// </summary>
public sealed class ACMTResponseComplainReq : JceStruct
{
    /// <summary>
    /// 认证信息
    /// </summary>
    public UserId tId { get; set; } = null;

    /// <summary>
    /// 投诉详情
    /// </summary>
    public ACUserComplainInfo tInfo { get; set; } = null;

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tId, 0);
        _os.Write(this.tInfo, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId) _is.Read(this.tId, 0, false);
        this.tInfo = (ACUserComplainInfo) _is.Read(this.tInfo, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tId, "tId");
        _d.Display(this.tInfo, "tInfo");
    }
}
