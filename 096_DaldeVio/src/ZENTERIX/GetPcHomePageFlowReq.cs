/*
 * Carries the PC home page feed request: a login identity, a byte list vContext, a string map of
 * extra info and a list of int-to-long maps for exposed rooms. Tags 0, 2, 3 and 4 are used. Tag 1
 * is neither written nor read, so a value sent there by a peer is not stored in any field.
 */
namespace ZENTERIX;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// PC端首页信息流接口
///</summary>
public sealed class GetPcHomePageFlowReq : JceStruct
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
    /// vContext goes to tag 2, matching the tag of vContext in GetPcHomePageFlowRsp.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct)this.tId, 0);
        _os.Write(this.vContext, 2);
        _os.Write((IDictionary)this.mpExtInfo, 3);
        _os.Write((object)this.vExposureId, 4);
    }

    /// <summary>
    /// Each tag is read as not required, so missing parts keep their prior values. The list and map
    /// members have no initializer and stay null on a new object if absent.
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
