/*
 * Codes order-detail display commands: hide 0, show 1, update 2.
 */
namespace VelreNex.DraroRia
{
    public enum ShowOrderDetailEnum
    {
        hide = 0,
        show = 1,
        update = 2,
    }
}
