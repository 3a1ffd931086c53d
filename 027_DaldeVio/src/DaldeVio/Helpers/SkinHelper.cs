/*
 * Holds a global flag that records whether the dark skin is active; it starts as true.
 */
using BelvaTra;

namespace DaldeVio.Helpers
{
    public class SkinHelper
    {
        public static bool bDarkSkin { set; get; } = true;
    }
}
