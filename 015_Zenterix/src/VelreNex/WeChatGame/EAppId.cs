using VelreNex.NORRORIA;
using System.Xml.Serialization;
using VelreNex.DraroRia;

namespace VelreNex.WeChatGame
{
    /// <summary>
    /// 游戏大厅2.0升级， 打开 游戏直播间 和 主播间的 的 tab 类型
    /// </summary>
    public enum EAppId
    {
        /// <summary>
        /// Values 1 and 4 are absent here but used in DraroRia.EAppId.
        /// </summary>
        EAppId_None = 0,
        EAppId_HomePage = 2,  //首页游戏韧带
        EAppId_ClassPage = 3,  //游戏分类游戏韧带
    };
}
