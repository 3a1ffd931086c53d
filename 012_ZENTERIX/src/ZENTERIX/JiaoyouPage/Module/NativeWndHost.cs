extern alias anchor;

namespace Zenterix.JiaoyouPage.Module
{
    // The presenter's video host: the native child window of the anchor page (138), whose handle the
    // player draws in.
    public class NativeWndHost : anchor::Zenterix.AnchorPage.NativeWndHost
    {
    }
}
