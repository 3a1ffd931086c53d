/*
 * Declares a four-value tick marker; None = 0 is its default value.
 */
namespace Zenterix.Jiaoyou.MediaModule
{
    public enum TickTimeType
    {
        None = 0,
        Begin = 1,
        Continue = 2,
        End = 3,
    }
}
