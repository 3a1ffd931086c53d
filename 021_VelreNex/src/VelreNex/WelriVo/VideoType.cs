/*
 * Codes video kinds: Live 1, Vod 2, replays 3 and 4.
 */
namespace VelreNex.WelriVo
{
    public enum VideoType
    {
        Null = 0,
        Live = 1,
        Vod = 2,
        HistoryReplay = 3, // 历史轨迹回看
        RealTimeReplay = 4, // 实时轨迹回看
    }
}
