/*
 * Carries the V8 feed request in exactly the same layout as GetPcHomePageFlowReq: login identity
 * at 0, vContext at 2, extra info map at 3 and exposure id list at 4. Tag 1 is unused. WriteTo and
 * ReadFrom keep those tags paired field by field.
 */
namespace ZENTERIX;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// PC端首页信息流接口 V8
///</summary>
public sealed class GetPcHomePageFlowV8Req : JceStruct
{
    public UserId tId { get; set; }

    /// <summary>
    /// 翻页标志位
    ///</summary>
    public List<byte> vContext { get; set; }

    /// <summary>
    /// 额外附加的信息
    ///</summary>
    public Dictionary<string, string> mpExtInfo { get; set; }

    /// <summary>
    /// 有曝光的房间类型和业务唯一id
    ///</summary>
    public List<Dictionary<int, long>> vExposureId { get; set; }

    /// <summary>
    /// The list of maps goes to the stream as a plain object, and the stream handles its nested
    /// element types.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct)this.tId, 0);
        _os.Write(this.vContext, 2);
        _os.Write((IDictionary)this.mpExtInfo, 3);
        _os.Write((object)this.vExposureId, 4);
    }

    /// <summary>
    /// Missing tags leave members as they were, so unset collections stay null rather than empty.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId)_is.Read(this.tId, 0, false);
        this.vContext = (List<byte>)_is.Read(this.vContext, 2, false);
        this.mpExtInfo = (Dictionary<string, string>)_is.Read(this.mpExtInfo, 3, false);
        this.vExposureId = (List<Dictionary<int, long>>)_is.Read(this.vExposureId, 4, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tId, "tId");
        _ds.Display(this.vContext, "vContext");
        _ds.Display(this.mpExtInfo, "mpExtInfo");
        _ds.Display(this.vExposureId, "vExposureId");
    }
}
