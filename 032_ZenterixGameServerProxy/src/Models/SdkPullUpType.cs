/*
 * Four pull-up modes, numbered from None at zero to Silent at three.
 */
namespace Zenterix.GameServerProxy.Models
{
    // support sdk mode
    public enum SdkPullUpType
    {
        None,
        Normal,
        TaskbarTray,
        Silent
    }
}
