/*
 * Implicit numbering from 0, so UnKnow is 0 and Crash is 4.
 */
namespace SharedGameProtocal
{
    // 应用生命周期类型
    public enum AndroidAppLifecycleType
    {
        UnKnow,
        Start,
        Heartbeat,
        End,
        Crash,
    }
}
