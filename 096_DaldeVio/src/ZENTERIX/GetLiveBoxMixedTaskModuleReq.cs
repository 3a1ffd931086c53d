/*
 * Carries one request as a login identity, a source id, lPid, ad SDK text and a string-to-string
 * map of extras, and moves it to and from a Jce stream. WriteTo puts the five fields under tags 0
 * to 4. ReadFrom takes the same tags back into the same members. Display lists them by name into a
 * StringBuilder.
 */
namespace ZENTERIX;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// 获取内容化与我相关_SPT整合接口定义请求。
///</summary>
public sealed class GetLiveBoxMixedTaskModuleReq : JceStruct
{
    /// <summary>
    /// 标准请求机制中登录态参数
    ///</summary>
    public UserId tId { get; set; }

    /// <summary>
    /// 业务来源ID
    ///</summary>
    private int _iFromType = 0;
    public int iFromType { get => _iFromType; set => _iFromType = value; }

    private long _lPid = 0;
    public long lPid { get => _lPid; set => _lPid = value; }

    /// <summary>
    /// 上报对应的广告sdk信息
    ///</summary>
    private string _sAdSdkInfo = "";
    public string sAdSdkInfo { get => _sAdSdkInfo; set => _sAdSdkInfo = value; }

    /// <summary>
    /// 扩展字段
    ///</summary>
    public Dictionary<string, string> mpExtend { get; set; }

    /// <summary>
    /// Each field's tag number is what ties it to a value on the other side. Renumbering or
    /// swapping tags sends the value into a different field of the peer's struct.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct)this.tId, 0);
        _os.Write(this.iFromType, 1);
        _os.Write(this.lPid, 2);
        _os.Write(this.sAdSdkInfo, 3, true);
        _os.Write((IDictionary)this.mpExtend, 4);
    }

    /// <summary>
    /// Every Read passes the current value as the default and false as not required. A tag missing
    /// from the stream therefore leaves its field as it was: a new object keeps iFromType 0, lPid 0
    /// and an empty sAdSdkInfo.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId)_is.Read(this.tId, 0, false);
        this.iFromType = _is.Read(this.iFromType, 1, false);
        this.lPid = _is.Read(this.lPid, 2, false);
        this.sAdSdkInfo = _is.Read(this.sAdSdkInfo, 3, false);
        this.mpExtend = (Dictionary<string, string>)_is.Read(this.mpExtend, 4, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tId, "tId");
        _ds.Display(this.iFromType, "iFromType");
        _ds.Display(this.lPid, "lPid");
        _ds.Display(this.sAdSdkInfo, "sAdSdkInfo");
        _ds.Display(this.mpExtend, "mpExtend");
    }
}
