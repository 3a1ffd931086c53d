/*
 * Mute query kinds implicitly numbered 0 to 7, starting from EMT_NULL.
 */
namespace ZENTERIX
{
    public enum EMutedType
    {
        EMT_NULL,
        EMT_GLOBAL,
        EMT_PID,
        EMT_BLACKLIST,
        EMT_SPEAKCD,
        EMT_NORAMALNOSEAK,
        EMT_IP, //根据ip查询
        EMT_IGNORE,
    };
}
