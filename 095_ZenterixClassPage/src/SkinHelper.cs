/*
 * Holds a process-wide flag for whether the dark skin is in use, dark by default.
 */
namespace Zenterix.ClassPage
{
    public class SkinHelper
    {
        public static bool bDarkSkin { get; set; } = true;
    }



}
