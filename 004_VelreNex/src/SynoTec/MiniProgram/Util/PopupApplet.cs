/*
 * Popup applet types starting at one, so the default zero is not a member.
 */
using Newtonsoft.Json;

namespace SynoTec.MiniProgram.Util
{
    internal enum PopupApplet
    {
        Type_ChatView = 1,
        Type_VideoArea = 2,
    }
}
