using BelvaTra.Logging;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// Light is 0 and Dark is 1 by default order, so inserting a new style before Dark shifts any
    /// stored value.
    /// </summary>
    public enum SkinStyle
    {
        Light,
        Dark,
        // 142's match list names the dark skin so; the same skin as Dark.
        ZenterixDarkSkin = Dark,
        // 085's converters name the dark (black) skin and the light one so.
        HeiSe = Dark,
        iSkinStyleLight = Light,
    }
}
