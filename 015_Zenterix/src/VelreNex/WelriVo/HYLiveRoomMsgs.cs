/*
 * Small option enums for the live room: subscribe add or delete, media play mode, extra box kind,
 * tab type and video type, each with a 0 member.
 */
using VelreNex.NORRORIA;

/*
  * 如需更新dll包,打开VelreNex项目,修改MsgType.cs代码,不要改变消息类型顺序并生成模块打包dll,将新的dll拷贝到 HYPIPE目录下的SFBin目录中,
  * 同时也需要更新C#、CEF的协议解析代码
*/

namespace VelreNex.WelriVo
{
    public enum SubscribeType
    {
        AddSubscribe = 0,
        /// <summary>
        /// Takes 1 implicitly, after AddSubscribe at 0.
        /// </summary>
        DelSubscribe
    }

    internal enum MediaPlayMode
    {
        Default = 0,
        LAVFilters = 1,
        FFmpeg = 2
    }

    public enum ExtraBoxType
    {
        KExtraBoxUnknown = 0,
        KExtraBoxTreasureBox = 1,
        KExtraBoxGambleView = 2,
        KExtraBoxTvView = 3,
        KExtraBoxJYOrder = 4,
        KextraBoxJYRecption = 5,
    }

    public enum TabTypeEnum
    {
        None = 0,
        Reviews = 1,
    }

    public enum VideoType
    {
        Null = 0,
        Live = 1,
        Vod = 2,
        HistoryReplay = 3,
        RealTimeReplay = 4,
    }
}
