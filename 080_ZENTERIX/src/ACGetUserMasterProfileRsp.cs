/*
 * Wraps a single AccompanyMasterProfile at tag 0. Because the read is optional, a reply without
 * that tag leaves data null on a new instance, so check it before use.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 陪玩师Profile回包
/// </summary>
public sealed class ACGetUserMasterProfileRsp : JceStruct
{
    /// <summary>
    /// 陪玩师详细profile
    /// </summary>
    public AccompanyMasterProfile data { get; set; } = null;

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.data, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.data = (AccompanyMasterProfile) _is.Read(this.data, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.data, "data");
    }
}
