/*
 * Holds switch states keyed by configuration item id and serializes them as one Jce map at tag 0.
 * ReadFrom passes the current dictionary to ins.Read as the template for an optional field and
 * replaces it with the decoded map.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.Advertise.PatFace.Model;

/// <summary>
/// 开关配置表-拍脸保存的开关信息
/// </summary>
public class FaceAdvConfig : JceStruct
{
    // 开关状态记录 配置项Id -> 开关状态
    public Dictionary<int, FaceAdvItem> FaceAdvShowConfig { get; set; } = new Dictionary<int, FaceAdvItem>();

    public override void ReadFrom(JceInputStream ins)
    {
        FaceAdvShowConfig = (Dictionary<int, FaceAdvItem>) ins.Read(FaceAdvShowConfig, 0, false);
    }

    public override void WriteTo(JceOutputStream ous)
    {
        ous.Write(FaceAdvShowConfig, 0);
    }
}
