/*
 * Holds the current skin flag, dark by default, which PluginImpl updates.
 */
namespace Zenterix.LivesPage
{
    public class SkinHelper
    {
        public static bool bDarkSkin { get; set; } = true;
    }
}
