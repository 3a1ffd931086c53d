/*
 * Numbers where a recharge window is closed from, with None as the zero default.
 */
namespace VelreNex.WelriVo
{
    public enum RechargeCloseFrom : int
    {
        None = 0,
        LivingRoom = 1,
    }
}
