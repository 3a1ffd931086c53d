/*
 * Numbers two show roles, E_Emcee as 1 and E_Normal as 2; zero names neither.
 */
using ZENTERIX;

namespace ZENTERIX
{
    public enum XKShowRole
    {
        E_Emcee = 1,
        E_Normal = 2
    }
}
