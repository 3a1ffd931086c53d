/*
 * Order-detail display commands with explicit values: hide 0, show 1, update 2.
 */
namespace VelreNex.DraroRia {
    public enum ShowOrderDetailEnum {
        hide = 0,
        show = 1,
        update = 2,
    }
}
