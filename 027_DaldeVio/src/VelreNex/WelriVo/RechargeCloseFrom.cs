/*
 * Source of a recharge close, None being zero.
 */
namespace VelreNex.WelriVo
{
    public enum RechargeCloseFrom
    {
        None = 0,
        LivingRoom = 1,
    }
}
