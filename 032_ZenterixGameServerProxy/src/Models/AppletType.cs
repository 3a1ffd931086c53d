/*
 * Two applet kinds, where MiniGame is 0 and MiniApp is 1.
 */
namespace Zenterix.GameServerProxy.Models
{
    public enum AppletType
    {
        MiniGame,
        MiniApp
    }
}
