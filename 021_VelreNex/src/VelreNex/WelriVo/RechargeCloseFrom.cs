/*
 * Codes where a recharge close came from; LivingRoom is 1.
 */
namespace VelreNex.WelriVo
{
    public enum RechargeCloseFrom
    {
        None = 0,
        LivingRoom,
    }
}
