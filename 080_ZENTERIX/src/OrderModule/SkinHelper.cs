/*
 * Process-wide skin flag, dark by default, readable and settable anywhere.
 */
namespace Zenterix.OrderModule
{
    public class SkinHelper
    {
        public static bool bDarkSkin { get; set; } = true;
    }
}
