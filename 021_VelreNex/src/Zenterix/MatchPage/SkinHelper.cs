/*
 * Holds a process-wide flag for whether the dark skin is active.
 */
namespace Zenterix.MatchPage
{
    public class SkinHelper
    {
        public static bool bDarkSkin { get; set; } = true;
    }
}
