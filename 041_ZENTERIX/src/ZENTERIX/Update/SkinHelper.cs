/*
 * Holds a static dark-skin flag shared across the module; it is true until UpdateSkin sets it.
 */
namespace Zenterix.Update
{
    public class SkinHelper
    {
        public static bool bDarkSkin { get; set; } = true;
    }
}
