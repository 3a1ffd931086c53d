/*
 * Carries the paging reply: a list of LiveChannelInfo, the cache id, a total count and a trace id,
 * under tags 0 to 3. It is serialized and read in that order, and printed by name.
 */
namespace ZENTERIX;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// 获取翻页信息应答。
///</summary>
public sealed class GetLivePageInfoRsp : JceStruct
{
    /// <summary>
    /// 直播频道信息
    ///</summary>
    public List<LiveChannelInfo> vLiveInfo { get; set; }

    private string _sCacheId = "";
    public string sCacheId { get => _sCacheId; set => _sCacheId = value; }

    /// <summary>
    /// 总量
    ///</summary>
    private int _iTotalNum = 0;
    public int iTotalNum { get => _iTotalNum; set => _iTotalNum = value; }

    /// <summary>
    /// traceId
    ///</summary>
    private string _sTraceId = "";
    public string sTraceId { get => _sTraceId; set => _sTraceId = value; }

    /// <summary>
    /// The sCacheId tag here is 1, while GetLivePageInfoReq uses 2; tag numbers belong to each
    /// struct and do not carry over between them.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((object)this.vLiveInfo, 0);
        _os.Write(this.sCacheId, 1, true);
        _os.Write(this.iTotalNum, 2);
        _os.Write(this.sTraceId, 3, true);
    }

    /// <summary>
    /// A missing tag 0 leaves vLiveInfo as it was, so on a new object it can remain null. Callers
    /// should check it before iterating.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.vLiveInfo = (List<LiveChannelInfo>)_is.Read(this.vLiveInfo, 0, false);
        this.sCacheId = _is.Read(this.sCacheId, 1, false);
        this.iTotalNum = _is.Read(this.iTotalNum, 2, false);
        this.sTraceId = _is.Read(this.sTraceId, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.vLiveInfo, "vLiveInfo");
        _ds.Display(this.sCacheId, "sCacheId");
        _ds.Display(this.iTotalNum, "iTotalNum");
        _ds.Display(this.sTraceId, "sTraceId");
    }
}
