/*
 * Speed-up status: off is -1 and on is 0, so an unset value reads as on.
 */
namespace ZENTERIX {
    public enum ESpeedUpStatus
    {
        SUS_OFF = -1,
        SUS_ON = 0
    }
}
