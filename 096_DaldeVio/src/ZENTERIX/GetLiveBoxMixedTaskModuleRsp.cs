/*
 * Carries the reply to the mixed task module request as a message string under tag 0 and one
 * LiveBoxMixedTaskModule under tag 1. It is written and read with the same tags, and printed by
 * name through JceDisplayer.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 获取游戏直播整合接口定义应答。
///</summary>
public sealed class GetLiveBoxMixedTaskModuleRsp : JceStruct
{
    /// <summary>
    /// 提示信息
    ///</summary>
    private string _sMessage = "";
    public string sMessage { get => _sMessage; set => _sMessage = value; }

    public LiveBoxMixedTaskModule tModule { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sMessage, 0, true);
        _os.Write((JceStruct)this.tModule, 1);
    }

    /// <summary>
    /// A missing tag 1 leaves tModule as it was, which on a new object is null.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.sMessage = _is.Read(this.sMessage, 0, false);
        this.tModule = (LiveBoxMixedTaskModule)_is.Read(this.tModule, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.sMessage, "sMessage");
        _ds.Display(this.tModule, "tModule");
    }
}
