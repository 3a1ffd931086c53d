/*
 * Outcomes of a PC game install check, 0 to 6: none, three failure kinds, not installed, or
 * installed by one of two query kinds.
 */
namespace Zenterix.GameService.GameService.Models
{
    public enum PCGameDetectResult
    {
        kNone = 0x0,
        kNullError,
        kParamError,
        kCmdRunTimeOut,
        kNotInstalled,
        kInstalledByRegQuery,
        kInstalledByScriptQuery,
    }
}
