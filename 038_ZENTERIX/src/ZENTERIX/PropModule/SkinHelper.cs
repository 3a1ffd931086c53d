/*
 * Holds a static dark-skin flag, set to true unless code changes it.
 */
using System.Windows;

namespace Zenterix.PropModule
{
    public class SkinHelper
    {
        public SkinHelper()
        {
        }

        public static bool bDarkSkin { get; set; } = true;
    }
}
