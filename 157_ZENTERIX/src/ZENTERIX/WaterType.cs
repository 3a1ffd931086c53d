/*
 * Numbers the two water types, with recharge as 1 and consume as 2.
 */
namespace ZENTERIX
{
    public enum WaterType : int
    {
        kRecharge = 1,
        kConsume = 2,
    }
}
