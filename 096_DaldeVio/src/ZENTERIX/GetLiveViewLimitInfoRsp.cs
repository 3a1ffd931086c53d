/*
 * Carries the view limit reply as a single LiveViewLimitInfo under tag 0. It is serialized, read
 * and displayed through Jce.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 观看限制信息和活动一口价
///</summary>
public sealed class GetLiveViewLimitInfoRsp : JceStruct
{
    /// <summary>
    /// 观看限制信息和活动价信息，详情参考结构体描述
    ///</summary>
    public LiveViewLimitInfo tLimitInfo { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct)this.tLimitInfo, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // If tag 0 is missing, tLimitInfo keeps its previous value, which is null on a fresh
        // object.
        this.tLimitInfo = (LiveViewLimitInfo)_is.Read(this.tLimitInfo, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tLimitInfo, "tLimitInfo");
    }
}
