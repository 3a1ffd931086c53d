/*
 * One switch entry: an open flag that starts as true, an expiry time and a date string. They are
 * written and read at Jce tags 0, 1 and 2. Each one is read as an optional field, with its current
 * value passed to ins.Read.
 */
using Wup.Jce;

namespace Zenterix.Advertise.PatFace.Model;

/// <summary>
/// 开关状态管理模块
/// </summary>
public class FaceAdvItem : JceStruct
{
    public bool IsOpen { get; set; } = true;

    public long ExpireTime { get; set; }

    public string CurDate = "";

    public override void ReadFrom(JceInputStream ins)
    {
        IsOpen = ins.Read(IsOpen, 0, false);
        ExpireTime = ins.Read(ExpireTime, 1, false);
        CurDate = ins.Read(CurDate, 2, false);
    }

    public override void WriteTo(JceOutputStream ous)
    {
        ous.Write(IsOpen, 0);
        ous.Write(ExpireTime, 1);
        ous.Write(CurDate, 2, true);
    }
}
