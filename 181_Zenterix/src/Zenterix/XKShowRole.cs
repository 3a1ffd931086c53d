/*
 * Show roles: E_Emcee is 1 and E_Normal is 2; 0 has no name.
 */
namespace ZENTERIX
{
    public enum XKShowRole
    {
        E_Emcee = 1,
        E_Normal = 2,
    }
}
