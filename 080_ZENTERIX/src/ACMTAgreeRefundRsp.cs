/*
 * Returns just the common ACCommRsp result at tag 0, which the three overrides encode, decode and
 * print.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 陪玩师同意退款
/// </summary>
public sealed class ACMTAgreeRefundRsp : JceStruct
{
    /// <summary>
    /// 请求返回码
    /// </summary>
    public ACCommRsp tRet { get; set; } = null;

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tRet, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.tRet = (ACCommRsp) _is.Read(this.tRet, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tRet, "tRet");
    }
}
