/*
 * Stream compatibility flags valued 1 and 2, each a separate bit.
 */
namespace ZENTERIX
{
    public enum ECompatibleFlag
    {
        ECompatibleFlag_PerformanceRequired = 1, //高性能机型使用这种流
        ECompatibleFlag_Disable = 2, //弹出公告禁止使用这种流
    };
}
