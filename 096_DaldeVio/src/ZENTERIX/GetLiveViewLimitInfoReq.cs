/*
 * Carries a request for view limit information: a login identity under tag 0 and the room lPid
 * under tag 1. Both are written, read back and displayed.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 观看限制信息和活动一口价
///</summary>
public sealed class GetLiveViewLimitInfoReq : JceStruct
{
    /// <summary>
    /// 请求公共结构体,userid，token等
    ///</summary>
    public UserId tId { get; set; }

    /// <summary>
    /// 要检测的房间Pid
    ///</summary>
    private long _lPid = 0;
    public long lPid { get => _lPid; set => _lPid = value; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct)this.tId, 0);
        _os.Write(this.lPid, 1);
    }

    /// <summary>
    /// A missing tag keeps the current value, so lPid stays 0 on a new object.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId)_is.Read(this.tId, 0, false);
        this.lPid = _is.Read(this.lPid, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tId, "tId");
        _ds.Display(this.lPid, "lPid");
    }
}
