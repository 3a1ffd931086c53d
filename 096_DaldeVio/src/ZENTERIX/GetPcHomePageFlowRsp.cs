/*
 * Carries the PC home page feed reply: recommended items under tag 0, a byte list vACMasterList
 * under 1, a byte list vContext under 2 and an int iHasMore under 3. The struct is written, read
 * and displayed in that order.
 */
namespace ZENTERIX;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// PC端首页信息流应答
///</summary>
public sealed class GetPcHomePageFlowRsp : JceStruct
{
    /// <summary>
    /// 直播频道信息
    ///</summary>
    public List<PcRecItem> vRcmdLive { get; set; }

    public List<byte> vACMasterList { get; set; }

    /// <summary>
    /// 翻页标志位
    ///</summary>
    public List<byte> vContext { get; set; }

    /// <summary>
    /// 是否有更多
    ///</summary>
    private int _iHasMore = 0;
    public int iHasMore { get => _iHasMore; set => _iHasMore = value; }

    /// <summary>
    /// GetPcHomePageFlowV8Rsp has no vACMasterList and puts vContext at tag 1. Bytes from one reply
    /// type read with the other would place the context bytes in a different member.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((object)this.vRcmdLive, 0);
        _os.Write(this.vACMasterList, 1);
        _os.Write(this.vContext, 2);
        _os.Write(this.iHasMore, 3);
    }

    /// <summary>
    /// Absent tags keep current values. iHasMore stays 0 on a new object when tag 3 is missing.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.vRcmdLive = (List<PcRecItem>)_is.Read(this.vRcmdLive, 0, false);
        this.vACMasterList = (List<byte>)_is.Read(this.vACMasterList, 1, false);
        this.vContext = (List<byte>)_is.Read(this.vContext, 2, false);
        this.iHasMore = _is.Read(this.iHasMore, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.vRcmdLive, "vRcmdLive");
        _ds.Display(this.vACMasterList, "vACMasterList");
        _ds.Display(this.vContext, "vContext");
        _ds.Display(this.iHasMore, "iHasMore");
    }
}
