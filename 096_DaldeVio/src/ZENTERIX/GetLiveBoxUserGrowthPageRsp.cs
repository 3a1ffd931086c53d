/*
 * Carries the growth page reply as a message string under tag 0 and a list of LiveBoxPageModule
 * under tag 1. It serializes both through Jce and prints them by name.
 */
namespace ZENTERIX;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// 用户成长任务-新首页模块化
///</summary>
public sealed class GetLiveBoxUserGrowthPageRsp : JceStruct
{
    /// <summary>
    /// 提示信息
    ///</summary>
    private string _sMessage = "";
    public string sMessage { get => _sMessage; set => _sMessage = value; }

    /// <summary>
    /// 用于box渲染的模块内容
    ///</summary>
    public List<LiveBoxPageModule> vModule { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sMessage, 0, true);
        // The list is handed to the stream as a plain object, so the stream works out its element
        // type itself.
        _os.Write((object)this.vModule, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.sMessage = _is.Read(this.sMessage, 0, false);
        // If tag 1 is absent, vModule keeps its previous reference; on a new object that is null,
        // not an empty list.
        this.vModule = (List<LiveBoxPageModule>)_is.Read(this.vModule, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sMessage, "sMessage");
        _ds.Display(this.vModule, "vModule");
    }
}
