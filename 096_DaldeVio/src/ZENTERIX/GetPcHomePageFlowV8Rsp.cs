/*
 * Carries the V8 feed reply with three fields: recommended items at tag 0, the byte list vContext
 * at 1 and iHasMore at 2.
 */
namespace ZENTERIX;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// PC端首页信息流应答 V8
///</summary>
public sealed class GetPcHomePageFlowV8Rsp : JceStruct
{
    /// <summary>
    /// 直播频道信息
    ///</summary>
    public List<PcRecItem> vRcmdLive { get; set; }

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
    /// The tags here differ from GetPcHomePageFlowRsp from tag 1 on, so the two reply classes
    /// cannot decode each other's bytes field for field.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((object)this.vRcmdLive, 0);
        _os.Write(this.vContext, 1);
        _os.Write(this.iHasMore, 2);
    }

    /// <summary>
    /// Every Read is not required. An absent tag 2 keeps iHasMore at 0 on a fresh object.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.vRcmdLive = (List<PcRecItem>)_is.Read(this.vRcmdLive, 0, false);
        this.vContext = (List<byte>)_is.Read(this.vContext, 1, false);
        this.iHasMore = _is.Read(this.iHasMore, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.vRcmdLive, "vRcmdLive");
        _ds.Display(this.vContext, "vContext");
        _ds.Display(this.iHasMore, "iHasMore");
    }
}
