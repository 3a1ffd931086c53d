/*
 * Order detail display action: hide is 0, show 1, update 2.
 */
namespace VelreNex.DraroRia
{
    public enum ShowOrderDetailEnum
    {
        hide,
        show,
        update,
    }
}
