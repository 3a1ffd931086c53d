/*
 * Numbers two show roles, 1 and 2, and the zero default has no name.
 */
namespace ZENTERIX
{
    public enum XKShowRole : int
    {
        E_Emcee = 1,
        E_Normal = 2,
    }
}
