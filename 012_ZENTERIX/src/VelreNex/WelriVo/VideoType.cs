/*
 * Video source kinds with explicit values 0 to 4; Null = 0 is the default value.
 */
namespace VelreNex.WelriVo {
    public enum VideoType {
        Null = 0,
        Live = 1,
        Vod = 2,
        HistoryReplay = 3,
        RealTimeReplay = 4,
    }
}
