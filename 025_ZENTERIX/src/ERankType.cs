/*
 * Ranking kinds implicitly numbered 0 to 2 in declaration order.
 */
namespace ZENTERIX
{
    public enum ERankType
    {
        OVERALL,
        PCU,
        FAMLE,
    }
}
