
/*
 * A process-wide dark-skin flag; it starts true and any code may change it.
 */
namespace Zenterix.NotifyPopup
{
    public class SkinHelper
    {
        public static bool bDarkSkin
        {
            get;
            set;
        } = true;
    }
}
